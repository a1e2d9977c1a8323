/*
 * Row view of one price-list line for grid binding: DisplayName attributes set the column headers,
 * the flag columns are bools, and Order is the only settable member.
 */
using System.ComponentModel;
using System.Drawing;

namespace InternetOrder
{
    public interface IPriceRowView
    {
        [DisplayName("Код")]
        int Article { get; }
        [DisplayName("Наименование")]
        string Name { get; }
        [DisplayName("Производитель")]
        string Producer { get; }
        [DisplayName("Категория номенклатуры")]
        string Category { get; }
        [DisplayName("Вид номенклатуры")]
        string Type { get; }
        [DisplayName("ЖВ")]
        bool Vital { get; }
        [DisplayName("НТВ")]
        bool NonMarketable { get; }
        [DisplayName("ОСГ")]
        bool Expiring { get; }
        [DisplayName("ВПути")]
        bool Delivery { get; }
        /// <summary>
        /// Text rather than DateTime, so a grid shows and sorts it as a string.
        /// </summary>
        [DisplayName("ДатаОжидания")]
        string DeliveryDate { get; }
        /// <summary>
        /// A string, not a number, unlike Quantity.
        /// </summary>
        [DisplayName("КоличествоВПути")]
		string DeliveryCount { get; }
        [DisplayName("Сильнодействующие")]
        bool Strong { get; }
        [DisplayName("Количество")]
        int Quantity { get; }
        [DisplayName("Фасовка")]
        string Repack { get; }
        [DisplayName("Новинка")]
        bool New { get; }
        [DisplayName("Цена")]
        decimal Price { get; }
        [DisplayName("Статус")]
        Image StatusImage { get; }
        /// <summary>
        /// The only writable member and the only one without DisplayName; being nullable, it can be
        /// cleared back to null.
        /// </summary>
        int? Order { get; set; }
        [DisplayName("Цена с наценкой")]
        decimal PriceWithPersents { get; }
    }
}
