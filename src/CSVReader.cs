namespace InternetOrder
{
    #region

    using System;
    using System.IO;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// Класс загрузки данных из csv файла.
    /// </summary>
    public class CSVReader : IDisposable
    {
        #region Fields

        /// <summary>
        /// Файл
        /// </summary>
        private StreamReader _csv;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="filename">Полное имя файла</param>
        /// <param name="header">Заголовок файла</param>
        /// <param name="separator">Разделитель</param>
        public CSVReader(string filename, bool header, char separator)
        {
            // Errors on opening are shown in a message box and thrown on to the parser.
            try
            {
                // Opened read-only and decoded as windows-1251.
                this._csv = new System.IO.StreamReader(System.IO.File.Open(filename, FileMode.Open, FileAccess.Read), System.Text.Encoding.GetEncoding("windows-1251"));
                this.Separator = separator;
                if (header)
                {
                    // The header is taken from the first line, so later ReadLine calls start at
                    // the data.
                    this.Header = this.ReadLine();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(StringUtils.FormatStr("1: {0}", er.Message), "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets Разделитель для строки
        /// </summary>
        public char Separator { get; set; }

        /// <summary>
        /// Gets or sets Заголовок файла
        /// </summary>
        public string[] Header { get; set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Чтение строки
        /// </summary>
        /// <returns>Возвращает прочитанные поля строки</returns>
        public string[] ReadLine()
        {
            string line = this._csv.ReadLine();
            // Null marks the end of the file.
            if (line == null)
            {
                return null;
            }

            // A plain split with no quoting, so a separator inside a value splits that value.
            return line.Split(this.Separator);
        }

        public void Dispose()
        {
            if (this._csv != null)
            {
                this._csv.Close();
            }
        }

        #endregion
    }
}
