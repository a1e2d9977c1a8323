/*
 * Holds one news item for display in WinForms: date, title, number, status and the name of a local
 * .mht file with its content, with display names labelling the date and title. Built from a server
 * news object, an item gets a fresh GUID-based file name. Items sort and compare equal by date
 * alone.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace InternetOrder
{
    public class NewsInfo : IComparable<NewsInfo>, IEquatable<NewsInfo>
    {
        #region Public constructors
        #region private members
        String _fileName;
        private DateTime _date;
        private String _title;
        private String _number;
        private int _statusNews;
        private readonly ILogger _logger = Logger.Instance;
        #endregion
        /// <summary>
        /// Простой конструктор без параметров
        /// </summary>
        public NewsInfo()
        {
            
        }
        /// <summary>
        /// Конструктор создающий объект необходимый для отображения
        /// информации в классе WinForms
        /// </summary>
        /// <param name="news">Новость, полученная с сервера</param>
        public NewsInfo(ru.lannovan_omsk.server1c.Новость news)
        {
            _date = news.Дата;
            _title = news.Тема;
            _fileName = Guid.NewGuid() + ".mht";
            _number = news.Номер;
            _statusNews = news.СостояниеСобытия;
            
        }
        #endregion

        #region Public properties
        [DisplayName("Дата")]
        public DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
            }
        }

        public String Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
            }
        }
        [DisplayName("Заголовок")]
        public String Title
        {
            get 
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        public String FileName
        {
            get
            {
                // A null or empty name reads as Unknow instead of an empty string.
                if (_fileName == null || _fileName == "")
                {
                    return "Unknow";
                }
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }

        public int StatusNews
        {
            get { return _statusNews; }
            set { _statusNews = value; }
        }

        public String LinkToContent
        {
            get
            {
                // The news folder under the storage path is created on demand; a failure is logged
                // and the path is still returned. Only the file-name part of _fileName is kept, so
                // a stored full path is moved into this folder. The setter writes the same field
                // as FileName.
                String link = Path.Combine(DataStorage.PathToStorage, "news");
                try
                {
                    if (!Directory.Exists(link))
                    {
                        Directory.CreateDirectory(link);
                    }
                } 
                catch (Exception ex)
                {
                    LogHelper.LogError(_logger, String.Format("Не удалось создать каталог по причине: {0}", ex.Message));
                }
                link = Path.Combine(link, Path.GetFileName(_fileName));
                return link;
            }
            set
            {
                _fileName = value;
            }
        }
        #endregion

        #region Public Methods
        public int CompareTo(NewsInfo other)
        {
            // A null other makes this instance sort first; otherwise items sort by Date in
            // ascending order.
            if (other == null)
                return -1;

            return DateTime.Compare(Date, other.Date);
        }

        public bool Equals(NewsInfo other)
        {
            if (other == null) return false;
            // Items with the same date are equal even when their title and number differ.
            return (DateTime.Compare(_date, other.Date) == 0);
        }
        public override string ToString()
        {
            return String.Format("{0}\n{1}", Date.Date.ToShortDateString(),this.Title);
        }
        #endregion
    }
}
