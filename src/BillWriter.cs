/*
 * Exports every bill held by ArchiveController to its own semicolon-separated CSV file in the
 * windows-1251 code page, one text line per document row. TxtWriteFile fetches the bills, builds
 * each file name from the document number and the configured client ID, and writes 28 fields per
 * row in a fixed order; only the last field has no trailing separator. Any exception ends the
 * whole export and is only logged, so files written before the failure stay on disk and later
 * bills get none.
 */
namespace InternetOrder
{
    #region

    using System;
    using System.Globalization;
    using System.IO;
    using System.Text;

    using InternetOrder.ru.lannovan_omsk.server1c;

    #endregion

    /// <summary>
    /// Класс для записи данных накладных в файл
    /// </summary>
    internal class BillWriter : ITxtWriter
    {
        #region Fields

        /// <summary>
        /// Набор накладных
        /// </summary>
        private ДанныеНакладной[] _bills;

        /// <summary>
        /// Logger that receives the message of a failed export; taken from the shared Logger
        /// instance when the writer is created.
        /// </summary>
        private ILogger _loger = Logger.Instance;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public BillWriter()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Запись данных накладных в файл
        /// </summary>
        /// <param name="WriterPath">Путь, куда сохранить файл</param>
        public void TxtWriteFile(string WriterPath)
        {
            try
            {
                // The bills are read again on each call, so the export reflects whatever the
                // archive holds at that moment.
                _bills = ArchiveController.Instance.GetLoadedBills();
                // With an empty array nothing is written and no file is created.
                if (_bills.Length > 0)
                {
                    NumberFormatInfo invariant = NumberFormatInfo.InvariantInfo;
                    foreach (ДанныеНакладной item in _bills)
                    {
                        // The name is number, underscore, client ID: number 105 and client ID 42
                        // give 105_42.csv in WriterPath. The false argument overwrites an existing
                        // file of that name instead of appending, and the using block closes each
                        // file before the next bill starts.
                        using (StreamWriter file = new StreamWriter(Path.Combine(WriterPath, item.ДокументНомер + "_" + Config.Instance.ClientID + ".csv"), false, Encoding.GetEncoding(1251)))
                        {
                            foreach (СтрокаТаблицыДанныхНакладной line in item.СтрокиДокумента)
                            {
                                // Document number and date repeat on every row, so each line
                                // stands on its own.
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, item.ДокументНомер, ";"));
                                file.Write(StringUtils.FormatStr("{0:dd.MM.yyyy}{1}", item.ДокументДата, ";"));
                                // The third column is always written empty, which keeps the later
                                // columns at fixed positions.
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, string.Empty, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.Артикул, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.НоменклатураНаименование, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.ПроизводительНаименование, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.Количество, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.СуммаСНДС, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.СуммаНДСВсего, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.ЦенаБезНДС, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.СуммаБезНДС, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.СерийныйНомер, ";"));
                                file.Write(StringUtils.FormatStr("{0:dd.MM.yyyy}{1}", line.ГоденДо, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.ЦенаГР_USD_БезНДС, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.ЦенаГР_RUB_БезНДС, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.ЦенаЗИ_БезНДС, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.СтранаИзготовитель, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.НомерСертификата, ";"));
                                file.Write(StringUtils.FormatStr("{0:dd.MM.yyyy}{1}", line.СрокДействияСертификата, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.ДанныеРеестра, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.ОрганСертификации, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.СтавкаНДС, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.ЕдиницаИзмерения, ";"));
                                // The boolean becomes "1" when true and an empty field when false.
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.Жизненноважный ? "1" : string.Empty, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", line.НомерГТД, ";"));
                                // A second column that is always empty, placed after
                                // line.НомерГТД.
                                file.Write(StringUtils.FormatStr("{0}{1}", string.Empty, ";"));
                                file.Write(StringUtils.FormatStr("{0}{1}", invariant, line.Наценка, ";"));
                                // The last field gets no separator; the WriteLine below then ends
                                // the row with the platform newline.
                                file.Write(StringUtils.FormatStr("{0}", invariant, line.ЦенаЗакупочнаяСНДС));
                                file.WriteLine(string.Empty);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the exception message is logged, and the caller receives no signal that the
                // export stopped.
                LogHelper.LogError(_loger, StringUtils.FormatStr("При получении накладных возникли ошибки{0} ", e.Message));
            }
        }

        #endregion
    }
}
