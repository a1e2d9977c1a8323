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
                return new ClaimPropertiesShow(
                    (ru.lannovan_omsk.server1c.Заявка)obj);
            }

            if (obj is ru.lannovan_omsk.server1c.Отгрузка)
            {
                return new ShippingPropetriesShow(
                    (ru.lannovan_omsk.server1c.Отгрузка)obj);
            }

            if (obj is ru.lannovan_omsk.server1c.Дефектура)
            {
                return new DefecturaPropetriesShow(
                    (ru.lannovan_omsk.server1c.Дефектура)obj);
            }

            if (obj is ru.lannovan_omsk.server1c.ДанныеНакладной)
            {
                return new BillPropertiesShow(
                    (ru.lannovan_omsk.server1c.ДанныеНакладной)obj);
            }

            return null;
        }

        #endregion
    }
}
