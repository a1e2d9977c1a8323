/*
 * Reads a Windows-1251 text file line by line and splits each line into fields on a separator.
 * When requested, the first line is read at construction and kept as Header.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace InternetOrder
{
    class ZAKReader : IDisposable
    {
        StreamReader _zak;
        public ZAKReader(string filename, bool header, char separator)
        {
            try
            {
                // The file is opened read-only. The StreamReader owns the file stream, so Dispose
                // closes both.
                _zak = new StreamReader(File.Open(filename, FileMode.Open, FileAccess.Read), Encoding.GetEncoding("windows-1251"));
                Separator = separator;
                if (header)
                    Header = ReadLine();
            }
            catch (Exception exception)
            {
                // Open failures are shown and thrown on to the parser, so the file is kept.
                MessageBox.Show(StringUtils.FormatStr("1: {0}", exception.Message), "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        public char Separator { get; set; }

        public string[] Header { get; set; }

        /// <summary>
        /// Returns null at end of file. Empty fields are kept, so "a\t\tb" split on a tab gives
        /// three fields with an empty middle one.
        /// </summary>
        public string[] ReadLine()
        {
            if (_zak == null)
                return null;
            string line = _zak.ReadLine();
            if (line == null)
                return null;
            else
                return line.Split(Separator);
        }

        public void Dispose()
        {
            if (_zak != null)
                _zak.Close();
        }
    }
}
