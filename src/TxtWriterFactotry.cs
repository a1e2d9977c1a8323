/*
 * Picks an ITxtWriter from its argument: a Прайс gives the price writer, the string "efarmaBill"
 * gives TxtBillWriterEfarma, other strings give BillWriter, and anything else gives null.
 */
namespace InternetOrder
{
    public class TxtWriterFactotry
    {
        public static ITxtWriter Create(object obj)
        {
            var price = obj as ru.lannovan_omsk.server1c.Прайс;
            if (price != null) return new TxtPriceWriter();


            var format = obj as string;
            if (format!= null)
            {
                if (format == "efarmaBill") return new TxtBillWriterEfarma();
                return new BillWriter();
            }

            return null;
        }
    }
}
