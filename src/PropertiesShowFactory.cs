namespace InternetOrder
{
    /// <summary>
    /// Сlass for generate implementation IPropertiesShow interface
    /// </summary>
    internal class PropertiesShowFactory
    {
        #region Public Methods

        /// <summary>
        /// Passes the specified object and returns the IPropertiesShow implementation
        /// </summary>
        /// <param name="obj">
        /// passes on object
        /// </param>
        /// <returns>
        /// returns the IPropertiesShow implementation
        /// </returns>
        public static IPropertiesShow Create(object obj)
        {
            // Picks the wrapper by runtime type. A null or unrecognised object returns null, so
            // callers must check.
            if (obj is ru.lannovan_omsk.server1c.Заявка)
            {
                ClaimPropertiesShow cl = new ClaimPropertiesShow(
                    (ru.lannovan_omsk.server1c.Заявка)obj);
                return cl;
            }

            if (obj is ru.lannovan_omsk.server1c.Отгрузка)
            {
                ShippingPropetriesShow ship = new ShippingPropetriesShow(
                    (ru.lannovan_omsk.server1c.Отгрузка)obj);
                return ship;
            }

            if (obj is ru.lannovan_omsk.server1c.Дефектура)
            {
                DefecturaPropetriesShow def = new DefecturaPropetriesShow(
                    (ru.lannovan_omsk.server1c.Дефектура)obj);
                return def;
            }

            if (obj is ru.lannovan_omsk.server1c.ДанныеНакладной)
            {
                BillPropertiesShow bill = new BillPropertiesShow(
                    (ru.lannovan_omsk.server1c.ДанныеНакладной)obj);
                return bill;
            }

            return null;
        }

        #endregion
    }
}
