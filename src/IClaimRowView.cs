/*
 * Row view of one claim line for grid binding; DisplayName attributes supply the column headers,
 * and Quantity is the only settable member.
 */
using System.ComponentModel;
using System.Drawing;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder {
    public interface IClaimRowView {
        СтрокаТаблицы ClaimItem { get; }
        [DisplayName("Код")]
        int Article { get; }
        [DisplayName("Наименование")]
        string Name { get; }
        [DisplayName("Производитель")]
        string Producer { get; }
        /// <summary>
        /// Nullable, so a line can exist with no quantity entered.
        /// </summary>
        [DisplayName("Количество")]
        int? Quantity { get; set; }
        [DisplayName("Цена")]
        decimal Price { get; }
        [DisplayName("Сумма")]
        decimal Sum { get; }
        [DisplayName("Статус")]
        Image StatusImage { get; }
    }
}
