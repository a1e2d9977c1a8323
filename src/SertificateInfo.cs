/*
 * Certificate details for one catalog item and serial number. Code, name and producer are read
 * from the catalog item on each access, the serial is fixed at construction, and the status
 * picture is built on first use and then cached.
 */
using System.Drawing;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public class SertificateInfo : ISertificateInfo
    {
        /// <summary>
        /// Not null-checked, so Article, Name and Producer need a non-null item.
        /// </summary>
        private СтрокаСправочника _referenceItem;
        private string _serial;
        private Image _statusImage;

        public SertificateInfo(СтрокаСправочника referenceItem, string serial)
        {
            _referenceItem = referenceItem;
            _serial = serial;
        }

        [System.ComponentModel.DisplayName("Код")]
        public int Article
        {
            get { return _referenceItem.Код; }
        }

        [System.ComponentModel.DisplayName("Код")]
        public string Name
        {
            get { return _referenceItem.Наименование; }
        }

        [System.ComponentModel.DisplayName("Серия")]
        public string Serial
        {
            get { return _serial; }
        }

        [System.ComponentModel.DisplayName("Производитель")]
        public string Producer
        {
            get { return _referenceItem.Производитель; }
        }

        public Image StatusImage
        {
            get { return _statusImage ?? (_statusImage = ImageHelper.CreateImage(_referenceItem)); }
        }
    }
}
