/*
 * Presents one line of an archived bill as a read-only grid row. Article, names, quantity, price
 * with VAT and serial number are read straight from the bill line, and the status picture is built
 * from the matching catalog item. Both source objects are required at construction and kept for
 * the object's lifetime, and only the selection flag can change afterwards.
 */
using System;
using InternetOrder.ru.lannovan_omsk.server1c;
using System.Drawing;

namespace InternetOrder
{
    /// <summary>
    /// Класс для отображения строк в накладных документов
    /// </summary>
    public class ArchiveBillRowView : IArchiveRowView, ISertificateInfo
    {
        private readonly InternetOrder.ru.lannovan_omsk.server1c.СтрокаСправочника _referenceItem;
        private readonly InternetOrder.ru.lannovan_omsk.server1c.СтрокаТаблицыДанныхНакладной _billItem;
        private Image _statusImage;
        private bool _selected;

        /// <summary>
        /// Cоздать экземпляр класса
        /// </summary>
        /// <param name="billItem">Строка из накладной</param>
        /// <param name="referenceItem">Строка товара</param>
        public ArchiveBillRowView(InternetOrder.ru.lannovan_omsk.server1c.СтрокаТаблицыДанныхНакладной billItem, 
                                  InternetOrder.ru.lannovan_omsk.server1c.СтрокаСправочника referenceItem)
        {
            // Rejecting nulls here lets getters such as Article and Quantity read both fields
            // without further checks.
            if (billItem == null) throw new ArgumentNullException("billItem");
            if (referenceItem == null) throw new ArgumentNullException("referenceItem");
            _billItem = billItem;
            _referenceItem = referenceItem;
        }

        /// <summary>
        /// DisplayName supplies the Russian column header that a property grid or data-bound grid
        /// shows for this property.
        /// </summary>
        [System.ComponentModel.DisplayName("Код")]
        public Int32 Article
        {
            get { return _billItem.Артикул; }
        }

        [System.ComponentModel.DisplayName("Наименование")]
        public String Name
        {
            get
            {
                if (_billItem == null) return string.Empty;
                return _billItem.НоменклатураНаименование;
            }
        }

        [System.ComponentModel.DisplayName("Производитель")]
        public String Producer
        {
            get
            {
                if (_billItem == null) return string.Empty;
                return _billItem.ПроизводительНаименование;
            }
        }

        [System.ComponentModel.DisplayName("Количество")]
        public int Quantity
        {
            get { return _billItem.Количество; }
        }

        [System.ComponentModel.DisplayName("Цена")]
        public decimal Price
        {
            get { return _billItem.ЦенаСНДС; }
        }

        [System.ComponentModel.DisplayName("Статус")]
        public Image StatusImage
        {
            // Built on first read and cached, so the helper runs once per row however often the
            // grid repaints; a null result is not cached, so the helper is called again on the
            // next read.
            get { return _statusImage ?? (_statusImage = ImageHelper.CreateImage(_referenceItem)); }
        }

        /// <summary>
        /// Selection flag with no display name, held only in this object and not written back to
        /// the bill line.
        /// </summary>
        public bool Select
        {
            get { return _selected; }
            set { _selected = value; }
        }

        [System.ComponentModel.DisplayName("Серия")]
        public string Serial
        {
            get { return _billItem.СерийныйНомер; }
        }
    }
}
