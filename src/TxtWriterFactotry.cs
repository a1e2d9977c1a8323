namespace InternetOrder
{
    public class TxtWriterFactotry
    {
        /// <summary>
        /// A price-list object gets the price writer and any string gets a bill writer. Any other
        /// input returns null.
        /// </summary>
        public static ITxtWriter Create(object obj)
        {
            var claims = obj as ru.lannovan_omsk.server1c.Прайс;
            if (claims != null) return new TxtPriceWriter();


            var path = obj as string;
            if (path!= null)
            {
                if (path == "efarmaBill") return new TxtBillWriterEfarma();
                return new BillWriter();
            }

            return null;
        }
    }
}
