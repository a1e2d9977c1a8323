/*
 * Wraps one ДанныеНакладной as a single-property object for report data.
 */
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder.Utils
{
    public class ReportDataBill
    {
        public ДанныеНакладной ДанныеНакладной { get; set; }
    }
}
