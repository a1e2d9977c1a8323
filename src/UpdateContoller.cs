/*
 * Checks a remote XML manifest for a newer program version, downloads its packages into the data
 * storage folder and starts the first of them before ending the process. A System.Threading.Timer
 * calls TimerElapsed 10 seconds after the instance is created and then every 2400 seconds (40
 * minutes); when CommanTarget is idle and an update exists, it raises OnUpdateAvaliable.
 * UpdateAvaliable must run before DownloadUpdate, because it fills _manifest and UrlToManifest.
 * Updated is set by the download-completed handler and returned by UpdateApplication, which
 * CommanTarget.Update uses to stop synchronising.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using InternetOrder.Properties;

namespace InternetOrder
{
    public class UpdateContoller : IUpdateContoller
    {
        private readonly ILogger _loger = Logger.Instance;
        private readonly Config _config = Config.Instance;
        private static UpdateContoller _instance;
        private bool Updated;
        private Manifest _manifest;
        private System.Threading.Timer timer;
        private bool _showed;
        private readonly String _manifestFileName = "Manifest.xml";
        
        /// <summary>
        /// DownloadUpdate clears this list, then fills it with the local path of each package in
        /// manifest order and saves it to UpdateList.xml.
        /// </summary>
        public List<String> _updateFiles = new List<string>();
        public string UrlToManifest { get; set; }

        #region construct

	    private UpdateContoller()
	    {
	        timer = new System.Threading.Timer(TimerElapsed, null, 10000, 2400 *  1000);
	    }

        #endregion 

        /// <summary>
        /// The _showed toggle makes notices alternate: with an update available on three idle
        /// ticks, the first raises the event, the second only resets, the third raises again, so
        /// one notice per 80 minutes. Busy ticks, or ticks with no update, leave _showed unchanged.
        /// </summary>
        internal void TimerElapsed(Object state) 
        {
            if (!CommanTarget.Instance.InWork&&UpdateAvaliable())
            {
                if (!_showed)
                {
                    _showed = true;
                    NotifyUpdateAvaliable();
                }
                else
                {
                    _showed = false;
                }
            }
        }

	public static UpdateContoller Instance 
	    {
	        get
	        {
	            if (_instance == null)
	            {
	                _instance = new UpdateContoller();
	            }
	            return _instance;
	        }
	    }

	    /// <summary>
	    /// Replaces the server list and temporary server in Config from a fixed address and saves
	    /// it; any failure, network or parsing, is only logged and the method returns normally.
	    /// </summary>
	    public void GetConfigUpdate(IProgressVisualizer visualizer)
        {
                visualizer.SetProgressText("Получение списка серверов");
                var config = new ExchangeConfig();
                try
                {
                    config = ExchangeConfig.Diserialaze<ExchangeConfig>("http://update-apps.example/InternetOrder/exchangeConfig.xml");
                    Config.Instance.ServersList = config.UpdateServers;
                    Config.Instance.TmpServer = config.TempServer;
                    Config.Instance.SaveConfig();

                }
                catch (Exception ex)
                {
                    LogHelper.LogError(_loger, ex.ToString());
                }
        }
        /// <summary>
        /// Проверяем есть ли обновление
        /// </summary>
        /// <returns></returns>
        public bool UpdateAvaliable()
        {
            try
            {
                Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
                // Adds a trailing slash to RemoteManifest in the shared Config, so a base of
                // .../app becomes .../app/ and the manifest URL .../app/Manifest.xml; the change
                // stays in Config.
                if (!Config.Instance.RemoteManifest.EndsWith("/"))
                {
                    Config.Instance.RemoteManifest += "/";
                }
                UrlToManifest = Config.Instance.RemoteManifest + _manifestFileName;
                _manifest = Manifest.Diserialaze<Manifest>(UrlToManifest);
                if (_manifest == null)
                {
                    throw new Exception(String.Format("Фаил манифеста {0} не соответствует образцу либо таймаут соединения.", UrlToManifest));
                }
                Version updateVersion = new Version(_manifest.Version);
                if (updateVersion > currentVersion)
                {
                    return true;
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError(_loger, StringUtils.FormatStr("При обновлении программы возникли ошибки {0}", exp.Message));
            }
            return false;
        }

	    /// <summary>
        /// Проверяем есть ли обновление
        /// и если таковое имеется то обновляемся
        /// </summary>
        /// <returns></returns>
        public bool UpdateApplication(IProgressVisualizer visualizer)
        {
            // A cancel request throws AbortOperationExeption to the caller; errors during download
            // are logged and swallowed, so the result is then whatever Updated already holds.
            if (visualizer.CancelReqested) throw new AbortOperationExeption();
            visualizer.SetProgressText("Проверка обновления");
            if (UpdateAvaliable())
            {
                try
                {
                    visualizer.SetProgressText("Обновление программы...");
                    Clean();
                    LogHelper.LogInfo(_loger, StringUtils.FormatStr("Новая вверсия {0}, запуск обновления.", _manifest.Version));
                    DownloadUpdate(visualizer);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(_loger, String.Format("При обновлении программы возникли ошибки: {0}",ex.Message));
                }
            }
            else
            {
                visualizer.SetProgressText("Используется последняя версия");
            }
            return Updated;
        }

        public event EventHandler OnUpdateAvaliable;

        public void Clean()
        {
            // Deletes leftovers from earlier downloads, named upd plus letters or digits plus exe
            // as DownloadUpdate creates them; IsMatch is not anchored, so any file name that
            // contains such a run matches.
            Regex rx = new Regex(@"upd+[0-9,a-z]+.exe");
            String[] fileList = System.IO.Directory.GetFiles(DataStorage.PathToStorage);
            foreach (var f in fileList)
            {
                if (rx.IsMatch(System.IO.Path.GetFileName(f)))
                {
                    System.IO.File.Delete(f);
                }
            
            }
        }

        void DownloadUpdate(IProgressVisualizer visualizer)
        {
            try
            {
                if (System.IO.File.Exists(Combine("UpdateList.xml")))
                {
                    System.IO.File.Delete(Combine("UpdateList.xml"));
                }
                _updateFiles.Clear();
                WebClient client = new WebClient();
                client.DownloadFileCompleted += client_UpdateCompleted;
                int bytesTransfer = 0;
                visualizer.SetProgressText("Загрузка обновления");
                client.DownloadProgressChanged += delegate(object s, DownloadProgressChangedEventArgs e)
                    {
                        // Reports the bytes added since the previous event: events at 4000 and
                        // then 10000 received bytes report 4000 and 6000. Byte counts are cast to
                        // int.
                        visualizer.SetAmountProcessingData((int)e.BytesReceived - bytesTransfer);
                        visualizer.ReportProgress((int)e.TotalBytesToReceive, (int)e.BytesReceived);
                        bytesTransfer = (int)e.BytesReceived;
                    };
                if (_config.UseProxy)
                {
                    client.Proxy = WebServiceClassesExtensions.GetProxyObject();
                    client.Credentials = WebServiceClassesExtensions.GetCredentials();
                }
                // Packages are fetched one at a time: each download is awaited synchronously, then
                // IsBusy is polled every 300 ms before the next starts. Each file gets a fresh
                // name of upd, a five-character unique part and .exe, in the storage folder.
                foreach (var package in _manifest.Packages)
                {
                    String FilePackage = Combine(StringUtils.FormatStr("upd{0}.{1}", IdentityFactory.GetUniqName(5), "exe"));
                    _updateFiles.Add(FilePackage);
                    client.DownloadFileTaskAsync(new Uri(package.Url), FilePackage).GetAwaiter().GetResult();
                    while (client.IsBusy) { Thread.Sleep(300); }
                    
                }     
                
                // The list of downloaded files is written to UpdateList.xml before the first file
                // is started.
                FastSerialDiserial.Serialize<List<String>>(Combine("UpdateList.xml"), _updateFiles);
                LunchUpdate(_updateFiles.FirstOrDefault());
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_loger, StringUtils.FormatStr("При попытке загрузить обновления возникли следующие ошибки {0}", ex.Message));
            }
        }

        private String Combine(String fileName)
        {
            return System.IO.Path.Combine(DataStorage.PathToStorage, fileName);
        }

        /// <summary>
        /// On success the process ends here; when starting fails, Updated is forced to false, so
        /// UpdateApplication reports no update and the caller carries on.
        /// </summary>
        private void LunchUpdate(String pathToUpdate)
        {
            try
            {
                System.Diagnostics.Process.Start(pathToUpdate);
                Application.Exit();
                // Called from the update's worker thread, Application.Exit leaves Mono's message
                // loops running: the process ends here, so the started update can replace it.
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                Updated = false;
                LogHelper.LogError(_loger, StringUtils.FormatStr("Не удалось запустить обновление {0}: {1}", pathToUpdate, ex.Message));
            }
        }

        private void NotifyUpdateAvaliable()
        {
            if (OnUpdateAvaliable != null)
            {
                OnUpdateAvaliable(null, new EventArgs());
            }
        }

        /// <summary>
        /// Sets Updated after each finished download, so with several packages it reflects the last
        /// one.
        /// </summary>
        private void client_UpdateCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null)
            {
                Updated = false;
            }
            else
            {
                Updated = true;
            }
        }
    }
}
