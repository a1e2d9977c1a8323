/*
 * Starts the desktop ordering client: under a splash screen it initialises the reference, price,
 * claim, complaint and archive controllers in that order, clears the archive, builds the main form
 * and wires update, error and shutdown handlers. When the main form first appears, the splash is
 * hidden, claims may be imported and sent depending on configuration, the user is warned if no
 * client ID is set, and timer work in the price controller is switched on. A background timer
 * uploads files at most once per calendar day before the message loop starts.
 */
using System;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using InternetOrder.Properties;

namespace InternetOrder
{
    static class Program
    {
        /// <summary>
        /// Held in a static field so the timer stays referenced for the life of the process; an
        /// unreferenced System.Threading.Timer can be collected and stop firing.
        /// </summary>
        private static System.Threading.Timer _timer;

        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            LogHelper.LogInfo(Logger.Instance, "Starting application...");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Declared before it is assigned so the lambda can refer to itself and unsubscribe
            // after the first Shown event.
            EventHandler splashHider = null;

            var pv = SplashHelper.Show();

            pv.SetProgressText("Инициализация справочника");

            // Controllers start in this fixed order, each finishing before the next, and all of
            // them before the main form is created.
            ReferenceDataController.Instance.Initialize();

            pv.SetProgressText("Инициализация прайса");

            PriceDataController.Instance.Initialize();

            pv.SetProgressText("Инициализация неотправленных заявок");

            ClaimController.Instance.Initialize();

            pv.SetProgressText("Инициализация претензий");

            ComplaintController.Instance.Initialize();
            
            pv.SetProgressText("Инициализация архива");

            ArchiveController.Instance.Initialize();
            // The archive is cleared right after it loads, on every start.
            ArchiveController.Instance.ClearArchive();

            pv.SetProgressText("Создание формы");

            var mainForm = new MainForm();
            

            pv.SetProgressText("Инициализация событий");

            // Asks the user before running an update whenever a newer version is reported; the
            // report comes from a timer thread, the question and the update run on the UI thread.
            UpdateContoller.Instance.OnUpdateAvaliable += (o, e) => mainForm.BeginInvoke((MethodInvoker)delegate
            {
              
                // Only a Yes result starts the update; any other result leaves the program running
                // as it is.
                if (IOMessageForm.ShowMessage("Обновление", "Доступна новая версия программы, желаете обновить?",
                                              Resources.refresh, IOMessageFormButtons.UpdateCancel) == DialogResult.Yes)
                {
                    CommanTarget.Instance.Update();
                }
            });

            // Unhandled exceptions on the UI thread are shown in ExceptionForm as a modal dialog
            // owned by the main form.
            Application.ThreadException += (sender, e) =>
                                                {
                                                    using (var form = new ExceptionForm(e.Exception, true))
                                                        form.ShowDialog(mainForm);
                                                };

            splashHider = (sender, e) =>
                                  {
                                      SplashHelper.Hide();
                                      // Unsubscribes at once so hiding the splash and the
                                      // auto-import run only on the first Shown event.
                                      mainForm.Shown -= splashHider;
                                      if (Config.Instance.AutoLoadBill)
                                      {
                                          try
                                          {
                                              // Import and the optional send share one try block:
                                              // if import throws, sending is skipped, the message
                                              // and any inner message are logged, and a dialog
                                              // shows the exception.
                                              CommanTarget.Instance.ImportClaim();
                                              if (ClaimController.Instance.ClaimsCount > 0 && Config.Instance.AutoSendClaim)
                                              {
                                                  CommanTarget.Instance.SendClaim();
                                              }
                                          }
                                          catch (Exception ex)
                                          {
                                              LogHelper.LogError(Logger.Instance,
                                                                 StringUtils.FormatStr(
                                                                     "Ошибка при импорте заявок: {0} Вызвано:{1}",
                                                                     ex.Message,
                                                                     ex.InnerException != null ? ex.InnerException.Message : string.Empty));
                                              ProcessingExeptionFactory.ShowDialog(ex);
                                          }
                                      }
                                      // A client identifier of "0" is treated as not set.
                                      if (Config.Instance.ClientID=="0")
                                      {
                                          MessageBox.Show("Не установлен идентификатор клиента. Узнайте свой идентификатор у менеджера.\r\nВведите его в поле \"Идентификатор клиента\"(Настройки -> Общие), затем нажмите кнопку \"Обновить\"",
                                                          "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                      }
                                      // Timer work in the price controller is switched on only
                                      // after the form is shown and any automatic import and send
                                      // have returned.
                                      PriceDataController.Instance.TimerWorker = true;
                                  };
            mainForm.Shown += splashHider;
            // Configuration is saved when the application exits.
            Application.ApplicationExit += (s, e) => { Config.Instance.SaveConfig(); };

            // A first argument of "price", in any letter case, runs an update before the form is
            // shown.
            if (args.Length > 0 && args[0].ToLower() == "price")
            {
                CommanTarget.Instance.Update();
            }

            pv.SetProgressText("Запуск программы");
            pv.ReportProgress(1, 1);
            
            // First fires one second after this line, then every 180000 ms (three minutes), on a
            // thread-pool thread rather than the UI thread.
            _timer = new System.Threading.Timer(o => {
                // A new web service factory is created and disposed on every tick, even when no
                // upload is due.
                using (IServiceFactory sf = new WebServiceFactory())
                {
                    DateTime lastUpload = CommanTarget.Instance.LastFileUpload;
                    // The upload is skipped when the last one happened on today's local date or
                    // while CommanTarget reports work in progress; a last upload on the previous
                    // evening triggers one on the first tick after midnight.
                    if (lastUpload.Date != DateTime.Now.Date && !CommanTarget.Instance.InWork)
                    {
                        try
                        {
                            FileController.Instance.UploadFiles(null, sf);
                            // The upload time is recorded only after UploadFiles returns, so a
                            // failed attempt is tried again on the next tick; failures are only
                            // logged.
                            CommanTarget.Instance.LastFileUpload = DateTime.Now;
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(Logger.Instance, StringUtils.FormatStr("Ошибка при отправке файлов: {0}", ex.Message));
                        }
                    }
                }
            }, new object(), 1000, 1000 * 60 * 3);
            
            // Blocks until the main form closes.
            Application.Run(mainForm);
        }
    }
}
