namespace InternetOrder
{
    #region

    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// Фабрика объектов печати
    /// </summary>
    public class DocPrinterFactory
    {
        #region Constructors and Destructors

        /// <summary>
        /// All members are static, so no instance is needed.
        /// </summary>
        public DocPrinterFactory()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Создание объекта печати документа форматируя его в соответствии с разметкой
        /// </summary>
        /// <param name="claim">
        /// Заявка.
        /// </param>
        /// <param name="reference">
        /// Набор данных
        /// </param>
        /// <returns>
        /// Экземпляр класса ClaimPrinter
        /// </returns>
        public static IPrinter Create(ru.lannovan_omsk.server1c.Заявка claim, ru.lannovan_omsk.server1c.Справочник reference)
        {
            // ClaimPrinter throws on a null claim or reference.
            return new ClaimPrinter(claim, reference);
        }

        /// <summary>
        /// Печать графических файлов
        /// </summary>
        /// <param name="images">
        /// Графический файл для печати
        /// </param>
        /// <param name="printerSettings">
        /// Параметры печати.
        /// </param>
        /// <returns>
        /// Экземпляр класса  ImagePrinter
        /// </returns>
        public static IPrinter Create(IList<Bitmap> images, PrinterSettings printerSettings)
        {
            // Prints the given bitmaps with the given printer settings.
            return new ImagePrinter(images, printerSettings);
        }

        /// <summary>
        /// Печать данных накладных
        /// </summary>
        /// <param name="bill">Данные накладной</param>
        /// <returns>Экземпляр класса BillPrinter</returns>
        public static IPrinter Create(ru.lannovan_omsk.server1c.ДанныеНакладной bill)
        {
            // Prints one delivery note.
            return new BillPrinter(bill);
        }

        #endregion
    }
}
