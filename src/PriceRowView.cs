/*
 * Presents one price-list row, joined with its reference entry, as a bindable grid row:
 * DisplayName attributes give the column captions and most properties read straight from the price
 * or reference object. Order is the editable column; reading it asks the shared OrderRelation for
 * the claim's quantity, and writing it passes both rows to OrderRelation.SetQuantity, which does
 * the pack rounding and stock capping. The status image is built on first read and then reused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public sealed class PriceRowView : IPriceRowView
    {
        private readonly OrderRelation _orderRelation;
        private readonly СтрокаПрайса _price;
        private readonly СтрокаСправочника _glossary;
        private Image _statusImage;

        /// <summary>
        /// All three arguments are required and are kept for the life of the row.
        /// </summary>
        public PriceRowView(OrderRelation orderRelation, СтрокаСправочника glossary, СтрокаПрайса price)
        {
            if (orderRelation == null) throw new ArgumentNullException("orderRelation");
            if (price == null) throw new ArgumentNullException("price");
            if (glossary == null) throw new ArgumentNullException("glossary");
            _orderRelation = orderRelation;
            _price = price;
            _glossary = glossary;
        }

        [DisplayName("Код")]
        public int Article
        {
            get { return _price.КодТовара; }
        }

        [DisplayName("Наименование")]
        public string Name
        {
            get
            {
                if (_glossary == null)
                    return string.Empty;
                return _glossary.Наименование;
            }
        }

        [DisplayName("Производитель")]
        public string Producer
        {
            get
            {
                if (_glossary == null)
                    return string.Empty;
                return _glossary.Производитель;
            }
        }

        [DisplayName("Категория номенклатуры")]
        public string Category
        {
            get
            {
                if (_glossary == null)
                    return string.Empty;
                return _glossary.КатегорияНоменклатуры;
            }
        }

        [DisplayName("Вид номенклатуры")]
        public string Type
        {
            get
            {
                if (_glossary == null)
                    return string.Empty;
                return _glossary.ВидНоменклатуры;
            }
        }

        [DisplayName("ЖВ")]
        public bool Vital
        {
            get
            {
                if (_glossary == null)
                    return false;
                return _glossary.ЖВ;
            }
        }

        [DisplayName("НТВ")]
        public bool NonMarketable
        {
            get
            {
                if (_glossary == null)
                    return false;
                return _glossary.НТВ;
            }
        }

        [DisplayName("ОСГ")]
        public bool Expiring
        {
            get
            {
                if (_glossary == null)
                    return false;
                return _glossary.ОСГ;
            }
        }

        [DisplayName("ВПути")]
        public bool Delivery
        {
            // An item counts as in delivery only when stock is zero and a positive amount is on
            // the way: 0 in stock with 5 coming gives true, 1 in stock with 5 coming gives false.
            get { return _price.КоличествоВПути > 0 && _price.Количество == 0; }
        }

        [DisplayName("ДатаОжидания")]
        public string DeliveryDate
        {
            get
            {
                // Delivery date and count are empty strings unless Delivery holds, so rows with
                // stock show blank cells in these columns.
                if (!Delivery)
                    return "";
                return _price.ОжидаемаяДатаПоступления.ToString();
            }
        }

        [DisplayName("КоличествоВПути")]
        public string DeliveryCount
        {
            get
            {
                if (!Delivery)
                    return "";
                return _price.КоличествоВПути.ToString();
            }
        }


        [DisplayName("Сильнодействующие")]
        public bool Strong
        {
            get
            {
                if (_glossary == null)
                    return false;
                return _glossary.СД;
            }
        }

        [DisplayName("Новинка")]
        public bool New
        {
            get
            {
                if (_glossary == null)
                    return false;
                return _glossary.Новинка;
            }
        }

        [DisplayName("Срок годности")]
        public DateTime ExpirationDate
        {
            // Date drops the time part so the column shows only the day.
            get { return _price.СрокГодности.Date; }
        }

        [DisplayName("Количество")]
        public int Quantity
        {
            get { return _price.Количество; }
        }

        [DisplayName("Цена")]
        public decimal Price
        {
            get { return _price.Цена; }
        }

        [DisplayName("Цена с наценкой")]
        public decimal PriceWithPersents
        {
            get 
            {
                // Marks the price up by the configured percentage: a price of 200 with PercentSale
                // 15 gives 200 + 200 × 15 / 100 = 230.
                return _price.Цена + _price.Цена * (decimal) Config.Instance.PercentSale / 100;
            }
        }

        [DisplayName("Цена госреестра")]
        public decimal PriceGR
        {
            get { return _price.ЦенаГР; }
        }

        [DisplayName("Фасовка")]
        public string Repack
        {
            get 
            {
                // A pack size of zero is shown as an empty cell rather than 0.
                if (_glossary.Фасовка != 0)
                {
                    return _glossary.Фасовка.ToString();
                }
                return "";
            }
        }

        [DisplayName("Статус")]
        public Image StatusImage
        {
            // Caches the first non-null image from ImageHelper; later reads reuse it, so changes
            // to the rows after that are not reflected in the status.
            get { return _statusImage ?? (_statusImage = ImageHelper.CreateImage(_glossary, _price)); }
        }

        /// <summary>
        /// Writing null or zero removes the item from the claim, a negative value is used as its
        /// absolute value, and other values are rounded to packs and capped by stock, so reading
        /// back can return a different number than was written.
        /// </summary>
        public int? Order
        {
            get { return _orderRelation.GetQuantity(_price.КодТовара); }
            set { _orderRelation.SetQuantity(_price, _glossary, value); }
        }
    }
}
