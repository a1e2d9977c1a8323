/*
 * Exposes the date of a defectura record under a Russian display name for component-model based
 * viewers; PropShow does nothing.
 */
namespace InternetOrder
{
    #region

    using System.ComponentModel;

    using InternetOrder.Utils;

    #endregion

    internal class DefecturaPropetriesShow : IPropertiesShow
    {
        #region Fields

        private ru.lannovan_omsk.server1c.Дефектура _rejection;

        #endregion

        #region Constructors and Destructors

        public DefecturaPropetriesShow(ru.lannovan_omsk.server1c.Дефектура vDef)
        {
            _rejection = vDef;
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

        #region Properties

        [DisplayName("Дата дефектуры")]
        public System.DateTime defDate
        {
            // Read from the wrapped record on each access; throws if the record given to the
            // constructor was null.
            get { return _rejection.Дата; }
        }

        #endregion
    }
}
