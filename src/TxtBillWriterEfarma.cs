/*
 * Exports every bill currently loaded in the archive controller to text files, one per bill, in a
 * semicolon-separated layout with a header section and a body section. Each file is named from the
 * bill number and the configured client ID and is written in Windows-1251. Any error is logged
 * rather than thrown, which ends the export at the failing bill.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using InternetOrder.ru.lannovan_omsk.server1c;
using System.Globalization;


namespace InternetOrder
{
    class TxtBillWriterEfarma: ITxtWriter
    {
        #region поля

        /// <summary>
        /// Массив накладных который будем  записывать в файл
        /// </summary>
        ДанныеНакладной[] _bills;
        ILogger _loger = Logger.Instance;

        #endregion

        #region конструктор
        public TxtBillWriterEfarma()
        {
        }  
        #endregion

        #region Методы

        /// <summary>
        /// Метод для записи в .txt файл содержимого накладных, которые загружены в программу и сохранены в массиве _bills.
        /// </summary>
        public void TxtWriteFile(string WriterPath)
        {
            try
            {
                // Reloaded on each call, so the field holds only the bills of the latest export.
                _bills = ArchiveController.Instance.GetLoadedBills();

                // An empty array writes no files.
                if (_bills.Length != 0)
                {
                    // Invariant culture makes numbers use "." as the decimal point whatever the
                    // Windows locale, for example 12.5 rather than 12,5.
                    IFormatProvider format = NumberFormatInfo.InvariantInfo;
                    foreach (var item in _bills)
                    {
                        // For example, bill "A-17" for client 42 gives "A-17_42.txt" in the given
                        // folder. An existing file with that name is overwritten, not appended to.
                        string _filenamePath = Path.Combine(WriterPath, item.ДокументНомер + "_" + Config.Instance.ClientID + ".txt");
                        using (StreamWriter _fileWriter = new StreamWriter(_filenamePath, false, Encoding.GetEncoding(1251)))
                        {
                            _fileWriter.WriteLine("[Header]");
                            // The header line is the bill number and the bill date as two-digit
                            // day, month and year, separated by ";".
                            _fileWriter.WriteLine(StringUtils.FormatStr("{0};{1:dd.MM.yy}", format, item.ДокументНомер, item.ДокументДата));
                            _fileWriter.WriteLine("[Body]");
                            // Writes one body line per document row, with the fields in this fixed
                            // order. Each field ends in ";", except inside the certificate block
                            // below.
                            foreach (var subItem in item.СтрокиДокумента)
                            {
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, subItem.Артикул, ";"));
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, subItem.НоменклатураНаименование, ";"));
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, subItem.ПроизводительНаименование, ";"));
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, subItem.СтранаИзготовитель, ";"));

                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, subItem.Количество, ";"));
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, subItem.ЦенаБезНДС, ";"));
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, subItem.СтавкаНДС, ";"));
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, subItem.ЦенаЗИ_БезНДС, ";"));
                                // These three fields are formatted without the invariant provider
                                // that the other fields are given.
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", subItem.НомерГТД, ";"));
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", subItem.Штрихкод, ";"));

                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", subItem.ДатаРегистрацииВРеестре, ";"));
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, subItem.ЦенаГР_RUB_БезНДС, ";"));

                                // The certificate block joins a constant "Серия 1" label, the
                                // serial number, the certificate number, an empty field and the
                                // issuing body with "|". The expiry date after them ends with ";".
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, "Серия 1", "|"));
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, subItem.СерийныйНомер, "|"));
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, subItem.НомерСертификата, "|"));
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, "", "|"));
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, subItem.ОрганСертификации, "|"));
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, subItem.ГоденДо, ";"));

                                // The vital-drug flag is written as 1 or 0.
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, subItem.Жизненноважный ? "1" : "0", ";"));
                                // The sum with VAT is the last field, so no separator follows it
                                // before the line break.
                                _fileWriter.Write(StringUtils.FormatStr("{0}{1}", format, subItem.СуммаСНДС, ""));

                                _fileWriter.WriteLine("");
                            }

                        }
                    }

                }
            }
            catch (Exception exption)
            {
                // The error is only logged, so the caller gets no signal that the export failed.
                LogHelper.LogError(_loger, StringUtils.FormatStr("При получении накладных возникли ошибки{0} ",exption.Message));
            }
        }

        #endregion

    }
}
