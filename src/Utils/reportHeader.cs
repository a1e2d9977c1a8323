/*
 * Header fields for a claim report, each held as a preformatted string, the total Сумма included.
 */
namespace InternetOrder.Utils
{
    public class ReportHeader
    {
        public string ДатаСоздания { get; set; }
        public string ДатаДоставки { get; set; }
        public string ДатаПрайса { get; set; }
        public string Сумма { get; set; }
        public string Комментарий { get; set; }
        public string НомерЗаявки { get; set; }
    }
}
