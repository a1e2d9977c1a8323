/*
 * Keeps the archive of news items as a single shared instance. Its manifest is loaded once from
 * DataStorage, or created empty. ReceiveNews asks the service for news since the last request and
 * merges each item by number into the list. After each merge it prunes old or closed entries,
 * saves the manifest and raises DataSourceChanged. Each item's content is written to its own file,
 * and DataSource exposes the live list.
 */
namespace InternetOrder
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    #endregion

    public class NewsController : INewsController
    {
        #region Static Fields

        private static NewsController _instance;

        #endregion

        #region Fields

        /// <summary>
        /// Новости
        /// </summary>
        private NewsMainfest _news;

        /// <summary>
        /// Makes Initialize load the manifest only once per process.
        /// </summary>
        private bool _initialized;

        #endregion

        #region Events

        public event EventHandler<object, EventArgs> DataSourceChanged;

        #endregion

        #region Public Properties

        public static NewsController Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NewsController();
                }

                // Runs on every access, but after the first call Initialize returns at once.
                _instance.Initialize();
                return _instance;
            }
        }

        public IList<NewsInfo> DataSource
        {
            get
            {
                if (_news == null)
                {
                    return null;
                }

                // The stored list itself, not a copy, so callers see every later merge and
                // pruning.
                return _news.News;
            }
        }

        /// <summary>
        /// Cancellation is checked only before and after the service call. A cancel seen afterwards
        /// throws even though the news has already been merged and saved.
        /// </summary>
        public int ReceiveNews(IProgressVisualizer visualizer, IServiceFactory factory)
        {
            if (visualizer.CancelReqested)
            {
                throw new AbortOperationExeption();
            }

            visualizer.SetProgressText("Получение новостей...");
            visualizer.ReportProgress(1, 0);

            int newsCount = 0;
            using (var service = factory.GetService())
            {
                // The progress callback is attached to this service instance only.
                service.ProgressDelegate += (o, e) => visualizer.ReportProgress((int)e.TotalSize, e.ProcessedSize);

                DateTime requested = DateTime.Now;
                var news = service.ПолучитьНовости(IdentityFactory.GetIdentity(), LastRequest).ToList();
                // The time taken before the call, so news published while it runs is asked for
                // again next time. Saved with the manifest as items are appended. If no news
                // arrives, no save happens here.
                this._news.LastRequest = requested;
                foreach (var item in news)
                {
                    this.AppendNew(item);
                }

                // Counts items whose status is not 0: statuses 0, 1 and 3 give 2. Items removed by
                // pruning still count.
                newsCount = news.Count(x => x.СостояниеСобытия != 0);
            }

            if (visualizer.CancelReqested)
            {
                throw new AbortOperationExeption();
            }

            return newsCount;
        }

        public void ClearArchive()
        {
            // Clears only the in-memory list. Nothing is saved, no event is raised and content
            // files stay on disk.
            this._news.News.Clear();
        }

        #endregion

        /// <summary>
        /// Последний запрос данных
        /// </summary>
        private DateTime LastRequest
        {
            get { return this._news.LastRequest; }
        }

        public void Initialize()
        {
            if (_initialized)
            {
                return;
            }

            this._news = (NewsMainfest)DataStorage.Instance.Load(typeof(NewsMainfest));
            if (_news == null)
            {
                // LastRequest starts at DateTime.MinValue, so the first request passes the
                // earliest possible time.
                this._news = new NewsMainfest { News = new List<NewsInfo>(), LastRequest = DateTime.MinValue };
            }

            _initialized = true;
        }

        /// <summary>
        /// Обрабатывает полученную новость
        /// </summary>
        /// <param name="news">Новость</param>
        private void AppendNew(ru.lannovan_omsk.server1c.Новость news)
        {
            NewsInfo newsInfo = new NewsInfo(news);

            // Items are matched by Number. An existing entry keeps its content path and date,
            // while its title, status and content file are replaced.
            var existing = this._news.News.Find(item => item.Number == newsInfo.Number);
            if (existing != null)
            {
                SaveNewsContent(existing.LinkToContent, news.Содержание);
                existing.Title = news.Тема;
                existing.StatusNews = news.СостояниеСобытия;
            }
            else
            {
                SaveNewsContent(newsInfo.LinkToContent, news.Содержание);
                // New items go to the front, so the list runs newest first in arrival order.
                this._news.News.Insert(0, newsInfo);
            }

            // Удаляем все устаревшие новости
            this._news.News.RemoveAll(item =>
                {
                    // With ArchiveNewsMonthCount 2 the limit is 60 days: an item 60 whole days old
                    // stays, one 61 days old is removed. Status 3 removes an item at any age.
                    // Content files of removed items are not deleted.
                    if ((DateTime.Now - item.Date).Days > (Config.Instance.ArchiveNewsMonthCount * 30)
                       || item.StatusNews == 3)
                    {
                        return true;
                    }

                    return false;
                });

            // Saving and notifying happen once per received item, not once per request.
            SaveMainfest();
            NotifyDataSourceChange();
        }

        /// <summary>
        /// Сохраняет манифест состояния архива новстей
        /// </summary>
        private void SaveMainfest()
        {
            DataStorage.Instance.Save(this._news);
        }

        /// <summary>
        /// Сохраняет файл тела новости
        /// </summary>
        /// <param name="path">Полное имя файла, куда сохранить содержимое</param>
        /// <param name="content">Массив, содержащий содержимое новости</param>
        private void SaveNewsContent(string path, byte[] content)
        {
            // The old file is deleted and a new one created; null content leaves an empty file.
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            using (FileStream stream = File.Create(path))
            {
                if (content != null)
                {
                    stream.Write(content, 0, content.Length);
                }
            }
        }

        /// <summary>
        /// Производит оповещение об изменении списка новостей
        /// </summary>
        private void NotifyDataSourceChange()
        {
            // The check avoids a call when nothing is subscribed.
            if (this.DataSourceChanged != null)
            {
                this.DataSourceChanged(this, new EventArgs());
            }
        }
    }
}
