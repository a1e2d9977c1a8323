/*
 * Exposes a shipment's date, document number and latest status name under Russian display names
 * for component-model based viewers. Each property reads the wrapped shipment on every access.
 * PropShow does nothing.
 */
namespace InternetOrder
{
    using System.ComponentModel;

    using InternetOrder.ru.lannovan_omsk.server1c;

    internal class ShippingPropetriesShow : IPropertiesShow
    {
        #region Fields

        private Отгрузка _shipping;

        #endregion

        #region Properties

        /// <summary>
        /// Дата документа
        /// </summary>
        [DisplayName("Дата документа")]
        public System.DateTime shippingDate
        {
            get { return _shipping.Дата; }
        }

        /// <summary>
        /// Номер документа
        /// </summary>
        [DisplayName("Номер документа")]
        public string docNumber
        {
            get { return _shipping.НомерДокумента; }
        }

        /// <summary>
        /// Статус
        /// </summary>
        [DisplayName("Статус")]
        public string Status
        {
            get
            {
                try
                {
                    // The status list is taken as ordered, and its last entry is reported: with
                    // three statuses, index 2 is read.
                    int cnt = _shipping.Статусы.СписокСтатусов.Length;
                    return this._shipping.Статусы.СписокСтатусов[cnt - 1].Наименование;
                }
                catch (System.Exception)
                {
                    // Any failure, such as a null status collection or an empty list giving index
                    // -1, shows as no status instead of an exception.
                    return null;
                }
            }
        }

        #endregion

        #region Constructors and Destructors

        public ShippingPropetriesShow(Отгрузка vShip)
        {
            _shipping = vShip;
        }

        #endregion

        #region Implementation of IPropertiesShow

        /// <summary>
        /// Virtual method for show properties object
        /// </summary>
        /// <param name="vOblect">properties dispalys object</param>
        public void PropShow(object vOblect)
        {
        }

        #endregion
    }
}
