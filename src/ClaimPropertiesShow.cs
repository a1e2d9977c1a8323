/*
 * Wraps a claim as a read-only object whose properties carry Russian display names for
 * component-model based viewers. Each property reads straight from the claim on every access, so
 * later changes to the claim show up. PropShow does nothing.
 */
namespace InternetOrder
{
    #region

    using System.ComponentModel;

    using InternetOrder.Utils;

    #endregion

    /// <summary>
    /// Класс отображения свойств заявки
    /// </summary>
    [DisplayName("Сотрудник")]
    [Description("Информация о сотруднике")]
    [Category("Информация")]
    internal class ClaimPropertiesShow : IPropertiesShow
    {
        #region Fields

        /// <summary>
        /// Set only by the constructor and not checked for null; with a null claim every getter
        /// throws.
        /// </summary>
        private ru.lannovan_omsk.server1c.Заявка _claim;

        #endregion

        #region Properties

        [DisplayName("Код заявки")]
        public string Code
        {
            get { return _claim.КодЗаявки; }
        }

        [DisplayName("Дата создания заявки")]
        public System.DateTime DateCreate
        {
            get { return _claim.ДатаЗаявки; }
        }

        [DisplayName("Дата отправки")]
        public System.DateTime SendClaimDate
        {
            get { return _claim.ДатаОтправки; }
        }

        [DisplayName("Дата прайса")]
        public System.DateTime DatePrice
        {
            get { return _claim.ДатаПрайса; }
        }

        [DisplayName("Комментарий")]
        public string Comment
        {
            get { return _claim.Комментарий; }
        }

        [DisplayName("Сумма")]
        public decimal Cost
        {
            // Returned as stored in the claim, not recalculated from its rows.
            get { return _claim.Сумма; }
        }

        #endregion

        public ClaimPropertiesShow(ru.lannovan_omsk.server1c.Заявка vClaim)
        {
            _claim = vClaim;
        }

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
