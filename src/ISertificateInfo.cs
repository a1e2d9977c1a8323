/*
 * Read-only row view tying an article, name, serial and producer to a status image, with
 * DisplayName attributes as grid headers.
 */
using System.ComponentModel;
using System.Drawing;

namespace InternetOrder
{
    public interface ISertificateInfo
    {
        [DisplayName( "Код" )]
        int Article { get; }
        [DisplayName( "Наименование" )]
        string Name { get; }
        [DisplayName( "Серия" )]
        string Serial { get; }
        [DisplayName( "Производитель" )]
        string Producer { get; }
        [DisplayName("Статус")]
        Image StatusImage { get; }
    }
}
