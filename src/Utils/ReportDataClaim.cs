/*
 * One claim line for a report: name, code, quantity and price.
 */
namespace InternetOrder.Utils
{
    public class ReportDataClaim
    {
        public string Наименование { get; set; }
        public string Код { get; set; }
        public int Количество { get; set; }
        public decimal Цена { get; set; }
    }
}
