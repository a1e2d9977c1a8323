/*
 * Wraps one bill record so its number, a status label, its total and its date can be shown as
 * named, read-only properties. Each property reads straight from the wrapped record, and PropShow
 * does nothing.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using InternetOrder.ru.lannovan_omsk.server1c;
namespace InternetOrder
{
    class BillPropertiesShow : IPropertiesShow
    {
        ДанныеНакладной _bill;

        public BillPropertiesShow(ДанныеНакладной bill)
        {
            _bill = bill;
        }

        #region Свойства
        [DisplayName("Номер накладной")]
        public string Number
        {
            get { return _bill.ДокументНомер; }
        }
        [DisplayName("Статус")]
        public string Status
        {
            // Completion is checked first, so a bill not marked complete reads "Не завершено"
            // whatever its cancel flag. Only a completed bill can read "Отменено".
            get {
                if (!_bill.Статусы.Завершено)
                    return "Не завершено";
                else
                    if(_bill.Статусы.Отменено)
                        return "Отменено";
                    else
                        return "Завершено";
            }
        }
        [DisplayName("Сумма")]
        public decimal Sum
        {
            get { return _bill.СуммаДокумента; }
        }
        [DisplayName("Дата накладной")]
        public DateTime Data
        {
            get { return _bill.ДокументДата; }
        }

        #endregion
        public void PropShow(object vOblect)
        {
        }
    }
}
