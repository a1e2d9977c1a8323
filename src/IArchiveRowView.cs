/*
 * Read-only row shape for archive display; the DisplayName attributes give the column captions
 * that property-descriptor-based binding shows.
 */
using System.ComponentModel;
using System.Drawing;

namespace InternetOrder
{
    public interface IArchiveRowView
    {
        [DisplayName("Код")]
        int Article { get; }
        [DisplayName("Наименование")]
        string Name { get; }
        [DisplayName( "Производитель")]
        string Producer { get; }
        [DisplayName("Количество")]
        int Quantity { get; }
        [DisplayName("Цена")]
        decimal Price { get; }
        [DisplayName("Статус")]
        Image StatusImage { get; }
        /// <summary>
        /// Select is the only settable property and has an empty caption.
        /// </summary>
        [DisplayName("")]
        bool Select { get; set; }
    }
}
