/*
 * Builds a claim from a tab-separated file whose first line is a header and whose other lines are
 * product rows. Parse reads the claim date, sum and comment from header fields 1 to 3. Each row
 * whose product code exists in the reference data becomes a price line added through ClaimHelper,
 * and ClaimHelper then updates the total. Errors are rethrown wrapped in a new exception; for
 * rows, its message carries the file line number.
 */
namespace InternetOrder
{
    using System;
    using System.Globalization;
    using System.Linq;

    using InternetOrder.ru.lannovan_omsk.server1c;

    /// <summary>
    /// Класс для чтении csv файлов с заявками
    /// </summary>
    public class CSVCliamParser : IClaimParser
    {
        #region Fields

        /// <summary>
        /// Путь к файлу
        /// </summary>
        private string filename;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="_filename">Полный путь к файлу</param>
        public CSVCliamParser(string _filename)
        {
            this.filename = _filename;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Парсинг заявки
        /// </summary>
        /// <returns>Возвращает экземпляр заявки</returns>
        public Заявка Parse()
        {
            Заявка claim = null;
            // The reader consumes the header line while it opens, and the using block closes the
            // file even when parsing throws.
            using (CSVReader csv = new CSVReader(this.filename, true, '\t'))
            {
                // The code is the current time down to the second as 14 digits, year first. The
                // delivery date keeps the current time because the header never sets it.
                claim = new Заявка
                {
                    ДатаЗаявки = DateTime.Now,
                    ДатаДоставки = DateTime.Now,
                    КодЗаявки = DateTime.Now.ToString("yyyyMMddHHmmss"),
                    Комментарий = string.Empty,
                };
                // Amounts are parsed with en-US rules, so "12.50" reads as twelve and a half on
                // any machine culture. The header date below uses DateTime.Parse with the current
                // culture.
                var cultureInfo = new CultureInfo("en-US", false);
                cultureInfo.NumberFormat.CurrencyDecimalSeparator = ".";
                try 
                {
                    ////Читаем заголовки документа
                    claim.Идентификатор = IdentityFactory.GetIdentity();
                    claim.ДатаЗаявки = DateTime.Parse(csv.Header[1]);
                    claim.Сумма = decimal.Parse(csv.Header[2], cultureInfo);
                    claim.Комментарий = csv.Header[3];
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Ошибка чтения заголовков"), e);
                }

                // Starts at 2 because line 1 is the header, so lineNumber matches the file line number
                // of the row being read.
                int lineNumber = 2;
                // ReadLine returns null at end of file, which ends the loop.
                for (string[] line = csv.ReadLine(); line != null; line = csv.ReadLine())
                {
                    try 
                    {
                        /////Читаем строки с номенклатурой
                        var matchingRows = ReferenceDataController.Instance.Reference.СтрокиСправочника.Where(wr => wr.Код == int.Parse(line[1]));
                        var matchingCodes = matchingRows.Select(wr => new { wr.Код });
                        // Rows whose code is not in the reference are skipped without an error.
                        if (matchingCodes.Count() != 0)
                        {
                            var item = new СтрокаПрайса
                            {
                                КодТовара = int.Parse(line[1]),
                                Цена = decimal.Parse(line[3], cultureInfo),
                                ЦенаГР = 0,
                                Количество = int.Parse(line[2]),
                            };
                            ClaimHelper.AddClaimItem(claim, item, int.Parse(line[2]));
                        }

                        // Reached for skipped rows too, but not when a row fails, so the message
                        // below names the failing line.
                        lineNumber++;
                    }
                    catch (Exception e)
                    {
                        throw new Exception(string.Format("Ошибка произошла при чтении строки номер {0}", lineNumber), e);
                    }
                }

                // Called only after every row has been added.
                ClaimHelper.UpdateTotalAmmount(claim);
            }

            return claim;
        }

        #endregion
    }
}
