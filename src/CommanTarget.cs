/*
 * Routes user commands for claims, complaints, bills, certificates, news and program updates to
 * the controller singletons and reports the outcome in dialogs. Long operations go through
 * ProgressWorker.Run with two delegates: the first does the work with a progress visualizer and
 * stores any exception in a captured local, and the second runs afterwards and shows either a
 * success message or that exception. Results leave the class through three events:
 * OnUpdateComplete after a full update, OnClaimPriceChange when claim prices were corrected, and
 * OnUpdateOwnerInformation after the client name is refreshed. The _inWork flag is raised for the
 * whole of Update, so UpdateContoller's timer does not announce a new version during
 * synchronisation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using InternetOrder.Properties;
using InternetOrder.ru.lannovan_omsk.server1c;
using InternetOrder.UI;
using InternetOrder.UI.SettingsForm;
using InternetOrder.Utils;

namespace InternetOrder
{
    public class CommanTarget
    {
        /// <summary>
        /// Created on the first read of Instance; the private constructor keeps every caller on
        /// this one object, which also holds all event subscriptions.
        /// </summary>
        private static CommanTarget _instance;
        public static CommanTarget Instance
        {
            get
            {
                return (_instance ?? (_instance = new CommanTarget()));
            }
        }

        /// <summary>
        /// A handler returning true asks the sender to stop; with several handlers, only the last
        /// one's return value reaches notifyClaimPriceChange.
        /// </summary>
        public delegate bool ClaimPriceChangeEventHandler(String sender);
        public event DoneEventHandler OnUpdateComplete;
        public event ClaimPriceChangeEventHandler OnClaimPriceChange;
        public event EventHandler OnUpdateOwnerInformation;
        private readonly ILogger _loger = Logger.Instance;
        private readonly Config _config = Config.Instance;
        /// <summary>
        /// Set to true when Update's work delegate starts and back to false in its completion
        /// delegate, after a failure as well; UpdateContoller.TimerElapsed reads it.
        /// </summary>
        private bool _inWork;
        public bool InWork { get { return _inWork; } }


        /// <summary>
        /// Plain stored value exposed through LastFileUpload; nothing in this class sets it.
        /// </summary>
        private DateTime _lastFileUpload;
        private readonly IClaimController _claimController = ClaimController.Instance;
        private readonly IArchiveController _archiveController = ArchiveController.Instance;

        private CommanTarget()
        {

        }

        public DateTime LastFileUpload
        {
            get { return _lastFileUpload; }
            set { _lastFileUpload = value; }
        }

        /// <summary>
        /// Операции над заявками
        /// </summary>
        public void CreateNewClaim()
        {
            // A failure is shown in a modal ExceptionForm first and logged after the dialog
            // closes; nothing is rethrown, so the caller never sees the exception.
            try
            {
                ClaimController.Instance.NewClaim();
            }
            catch (Exception ex)
            {
                using (var exceptionForm = new ExceptionForm(ex, true))
                {
                    exceptionForm.ShowDialog();
                }
                LogHelper.LogError(_loger, StringUtils.FormatStr("При записи прайса возникли ошибки{0}", ex.Message));
            }
        }

        public void DeleteClaim()
        {
            try
            {
                // The claim is deleted only when the user answers Yes; No leaves it untouched and
                // logs nothing.
                if (MessageBox.Show("Вы действительно хотите удалить заявку?", "Подтверждение удаления", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    ClaimController.Instance.DeleteClaim();
                }
            }
            catch (Exception ex)
            {
                using (var exceptionForm = new ExceptionForm(ex, true))
                {
                    exceptionForm.ShowDialog();
                }
                LogHelper.LogError(_loger, StringUtils.FormatStr("При удалении заявки возникла ошибка {0}", ex.Message));
            }
        }

        /// <summary>
        /// Претензии
        /// </summary>
        /// <param name="billNumber"></param>
        public void CreateComplaint(String billNumber)
        {
            try
            {
                ComplaintController.Instance.NewComplaint(billNumber);
            }
            catch (Exception ex)
            {
                using (var exceptionForm = new ExceptionForm(ex, true))
                {
                    exceptionForm.ShowDialog();
                }
                LogHelper.LogError(_loger, StringUtils.FormatStr("При создании претензии возникли ошибки {0}", ex.Message));
            }
        }
        /// <summary>
        /// Unlike the string overload, this one has no handler, so any exception from the
        /// controller reaches the caller.
        /// </summary>
        public void CreateComplaint(ДанныеНакладной bill)
        {
            ComplaintController.Instance.NewComplaint(bill);
        }

        /// <summary>
        /// Загружает последние претензии клиента в список претензий
        /// </summary>
        public void GetLastComplaints()
        {
            try
            {
                ComplaintController.Instance.LastTeenComplaints();
            }
            catch (Exception ex)
            {
                using (var exceptionForm = new ExceptionForm(ex, true))
                {
                    exceptionForm.ShowDialog();
                }
                LogHelper.LogError(_loger, StringUtils.FormatStr("При получении претензий возникли ошибки {0}", ex.Message));
            }
        }

        public void DeleteComplaint()
        {
            try
            {
                ComplaintController.Instance.DeleteComplaint();
            }
            catch (Exception exp)
            {
                using (var exceptionForm = new ExceptionForm(exp, true))
                {
                    exceptionForm.ShowDialog();
                }
                LogHelper.LogError(_loger, StringUtils.FormatStr("При удаленнии претензии возникли ошибки {0}",exp.Message));
            }
        }
 
        /// <summary>
        /// Nothing is shown on success; an exception from LoadClaim is kept and passed to
        /// ProcessingExeptionFactory once the work delegate has finished.
        /// </summary>
        public void ImportClaim()
        {
            Exception exp = null;
            ProgressWorker.Run(new DefaultProgressService(), true,
                delegate(IProgressVisualizer v)
                {
                    try
                    {
                        ClaimController.Instance.LoadClaim(v);
                    }
                    catch (Exception ex)
                    {
                        exp = ex;
                    }
                },
                delegate
                {
                    if (exp != null)
                    {
                        ProcessingExeptionFactory.ShowDialog(exp);
                    }
                });
 
        }

        /// <summary>
        /// Отправляет подготовленные претензии
        /// </summary>
        public void SendComplaints()
        {
            Exception exp = null;
            ProgressWorker.Run(new DefaultProgressService(), true,
                               delegate(IProgressVisualizer v)
                               {
                                   try
                                   {
                                       // The factory is disposed when sending finishes or throws,
                                       // before the exception is recorded.
                                       using (IServiceFactory factory = new WebServiceFactory())
                                       {
                                           ComplaintController.Instance.SendComplaints(v, factory);
                                       }
                                   }
                                   catch (Exception ex)
                                   {
                                       exp = ex;
                                   }
                               },
                               delegate
                                   {
                                       if (exp == null)
                                       {
                                           MessageBox.Show("Претензии отправлены");
                                       }
                                       else
                                       {
                                           ProcessingExeptionFactory.ShowDialog(exp);
                                       }
                                   });

        }

        /// <summary>
        /// Отправка заявки
        /// </summary>
        public void SendClaim()
        {
            // Returns without any work, and without scheduling the archive refresh, when
            // CheckClaims reports false.
            Exception exp = null;
            if (!_claimController.CheckClaims)
                return;

            ProgressWorker.Run(new DefaultProgressService(), true,
                delegate(IProgressVisualizer v)
                {
                    try
                    {
                        // The flag file is written before anything is sent and removed after
                        // success; the catch removes it through a new writer, so a failure at any
                        // step still clears it.
                        FlagWriter flagWrite = FlagWriterFactory.Create();
                        flagWrite.TxtFlagWriter(Config.Instance.PathToCLO);
                        using (IServiceFactory factory = new WebServiceFactory())
                        {
		                        
                            // TimeSpan.Days counts whole days, so the price is refreshed only
                            // after at least 24 hours: a price dated 23 hours ago gives 0 and is
                            // kept, one dated 25 hours ago gives 1 and is reloaded.
                            if ((DateTime.Now - (PriceDataController.Instance.Price.ДатаПрайса)).Days >= 1)
                            {
	                            // A failed price refresh is only logged; sending continues with
	                            // the price already held.
	                            try
	                            {
	                                PriceDataController.Instance.Update(v, factory);
	                            }
                                catch (Exception e)
                                {
                                    LogHelper.LogError(_loger, StringUtils.FormatStr("При обновлении прайса возникла ошибка {0}", e.Message));
                                }
                            }

                            // Claim prices that differ from the price list are corrected first; if
                            // an OnClaimPriceChange subscriber returns true, the throw aborts
                            // before SendClaim, and the abort reaches the completion delegate like
                            // any other exception.
                            if (ClaimController.Instance.CheckClaimsPrice())
                            {
                                ClaimController.Instance.FixClaimsPrice();
                                if (notifyClaimPriceChange("Send"))
                                {
                                    throw new AbortOperationExeption();
                                }
                            }
                            ClaimController.Instance.SendClaim(v, factory);
                              
                           
                        }
                        flagWrite.FlagRemove(Config.Instance.PathToCLO);
                    }
                    catch (Exception ex)
                    {
                        FlagWriterFactory.Create().FlagRemove(Config.Instance.PathToCLO);
                        exp = ex;
                    }
                },
                delegate
                    {
                        if (exp == null)
                        {
                            IOMessageForm.ShowMessage("Информация", "Заявки отправлены", InternetOrder.Properties.Resources.info, IOMessageFormButtons.Ok);
                        }
                        else
                        {
                            ProcessingExeptionFactory.ShowDialog(exp);
                        }
                    });

            // Reached after ProgressWorker.Run returns, whether or not sending succeeded; the
            // delay passed is 1000 times the configured seconds, so 60 becomes 60000, with
            // UpdateArchive as the action.
            new InternetOrder.Utils.Schedule(1000*Config.Instance.TimeInSecondsGetRejectionAuto, UpdateArchive);

        }

        public void PrintClaim(String _tabName)
        {
            ClaimController.Instance.PrintClaim(_tabName);
        }

        /// <summary>
        /// Печать накладной
        /// </summary>
        public void PrintBill()
        {
            _archiveController.PrintDocument(DocElement.Bill);
        }

        /// <summary>
        /// Запускает программу которая обновляет InternetOrder
        /// </summary>
        public void LaunchUpdater()
        {
            try
            {
	            // Updater.exe is expected next to the running executable; appName is the
	            // executable name without extension, so C:\Apps\InternetOrder.exe gives
	            // InternetOrder.
	            String appDir = Path.GetDirectoryName(Application.ExecutablePath);
	            String updatePath = Path.Combine(appDir, "Updater.exe");
	            String appName = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
	            String manifestpath = UpdateContoller.Instance.UrlToManifest;
	            
                // The command line is the manifest URL, then the quoted executable path, then the
                // quoted name; only the last two are quoted, so the URL must not contain spaces.
                Process.Start(updatePath, " " + manifestpath + " " + "\"" + Application.ExecutablePath + "\" " + "\"" + appName + "\"");
               
            }
            catch (Exception exp)
            {
                // Any failure, such as a missing Updater.exe, is shown as ComponentNotFound; the
                // real message goes only to the log.
                ProcessingExeptionFactory.ShowDialog(new ComponentNotFound());
                LogHelper.LogError(_loger,exp.Message);
            }
        }

        /// <summary>
        /// Обновление программы
        /// </summary>
        public void Update()
        {
            // newsCount and haveNewComplaint are set by the work delegate and read by the
            // completion delegate.
            Exception ex = null;
            int newsCount = 0;
            bool Updated = false;

            bool haveNewComplaint = false;
            IList<ArchiveClaim> archiveClaims = null;
            ProgressWorker.Run(new DefaultProgressService(), true,
                               delegate(IProgressVisualizer v)
                               {
                                   try
                                   {
                                       // Raised before the first network call and cleared only at
                                       // the end of the completion delegate, so the update timer
                                       // stays quiet through the news dialogs as well.
                                       _inWork = true;
                                       
                                       using (IServiceFactory factory = new WebServiceFactory())
                                       {
                                           /* Синхронизируем справочники */
                                         
                                           UpdateContoller.Instance.GetConfigUpdate(v);
                                          
                                           // When UpdateApplication returns true, the delegate
                                           // ends without syncing; ex stays null, so the
                                           // completion delegate takes the success branch with no
                                           // news and haveNewComplaint false.
                                           Updated = UpdateContoller.Instance.UpdateApplication(v);
                                           if (Updated)
                                             { 
                                                 return;
                                             }

                                           // Reference data and the price are reloaded here,
                                           // before the export below writes
                                           // PriceDataController.Instance.Price.
                                           ReferenceDataController.Instance.Update(v, factory);
                                           PriceDataController.Instance.Update(v, factory);

                                            // With ExportPrice on, the price goes to
                                            // TextPricePath, and with EnableStartFile also on,
                                            // StartFile is launched; a launch failure is logged
                                            // and the update continues.
                                            if (Config.Instance.ExportPrice)
                                            {
                                                // экспорт прайса в txt
                                                ITxtWriter txtPriceWrite = TxtWriterFactotry.Create(PriceDataController.Instance.Price);
                                                txtPriceWrite.TxtWriteFile(Config.Instance.TextPricePath);
                                                if (Config.Instance.EnableStartFile)
                                                {
                                                    try
                                                    {
                                                        Process.Start(Config.Instance.StartFile);
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        LogHelper.LogError(_loger, StringUtils.FormatStr("Не удалось запустить {0}: {1}", Config.Instance.StartFile, e.Message));
                                                    }
                                                }
                                            }

                                           ArchiveController.Instance.LoadLastBills(v, factory);
                                            newsCount = NewsController.Instance.ReceiveNews(v, factory);
                                            // The writer key is efarmaBill when AnotherBillFormat
                                            // is set and bill otherwise; the file goes to
                                            // PathReceiveFiles after LoadLastBills has fetched the
                                            // bills.
                                            ITxtWriter txtbillWrite = TxtWriterFactotry.Create(_config.AnotherBillFormat ? "efarmaBill" : "bill");
                                            txtbillWrite.TxtWriteFile(Config.Instance.PathReceiveFiles);

                                            /* Обновление архива и претензий */
                                            archiveClaims = ArchiveController.Instance.UpdateArchive(v, factory);
                                            haveNewComplaint = ComplaintController.Instance.UpdateComplaints(v, factory);

                                       }
                                   }
                                   catch (Exception exep)
                                   {
                                       // Any failure ends the work delegate, so later steps are
                                       // skipped and the completion delegate shows the exception.
                                       ex = exep; 
                                       return;
                                   }
                               },
                               delegate
                                   {
                                       if (ex == null)
                                       {
                                           if (newsCount > 0)
                                           {
                                               // Shows newsCount modal dialogs, one after another,
                                               // from the start of
                                               // NewsController.Instance.DataSource, so that list
                                               // must hold at least newsCount items here.
                                               for (int i = 0; i < newsCount; i++)
                                               {
                                                   var lnf = new LastNewsForm(NewsController.Instance.DataSource[i]);
                                                   lnf.ShowDialog();
                                               }
                                           }

                                           // OnUpdateComplete is raised before the claim price
                                           // check, with haveNewComplaint and false; unlike
                                           // SendClaim, the handler's answer to a price change is
                                           // ignored here.
                                           notifyUdpateComplete(this, new DoneUpdateEventArgs(haveNewComplaint, false));
                                           if (ClaimController.Instance.CheckClaimsPrice())
                                           {
                                               ClaimController.Instance.FixClaimsPrice();
                                               notifyClaimPriceChange("Update");
                                           }
                                           
                                       }
                                       else
                                       {
                                           ProcessingExeptionFactory.ShowDialog(ex);
                                           
                                       }
                                       // Cleared in both branches, after any news dialogs have
                                       // closed.
                                       _inWork = false;
                                       

                                   });
        }
        /// <summary>
        /// Загружает счета-фактуры с указанным номером
        /// </summary>
        public void LoadBill()
        {
            
            Exception ex = null;
            int count = 0;
            // The number entered in BillForm drives the search and, unless AnotherBillFormat is
            // set, also serves as the writer key; cancelling the form does nothing.
            using (var _billForm = new BillForm())
            {
                
                if (_billForm.ShowDialog() == DialogResult.OK)
                {
                    ProgressWorker.Run(new DefaultProgressService(), true,
                       delegate(IProgressVisualizer v)
                       {
                           try
                           {
                               ITxtWriter txtbillWrite = TxtWriterFactotry.Create(_config.AnotherBillFormat?"efarmaBill":_billForm.NumberString);

                               // count is what LoadBills returns; 0 leads to the not-found
                               // message, not to an error.
                               count = ArchiveController.Instance.LoadBills(_billForm.NumberString, v);
                              
                               txtbillWrite.TxtWriteFile(Config.Instance.PathReceiveFiles);
                           }
                           catch (Exception exep)
                           {
                               ex = exep;


                           }
                       },
                       delegate
                       {
                           if (ex == null)
                           {
                               if (count > 0)
                               {
                                   IOMessageForm.ShowMessage("Информация", "Накладные получены", InternetOrder.Properties.Resources.info, IOMessageFormButtons.Ok);
                               }
                               else
                                   IOMessageForm.ShowMessage("Информация", "Накладной с таким номером не найдено", InternetOrder.Properties.Resources.info, IOMessageFormButtons.Ok);
                           }
                           else
                               ProcessingExeptionFactory.ShowDialog(ex);
                       });
                }
            }
        }

        /// <summary>
        /// Получает серификаты по номеру накладной
        /// </summary>
        public void LoadRegestrySertificates()
        {
            
            Exception ex = null;
            RegistrySertForm sertForm = null;
            using (var _billForm = new BillForm())
            {

                if (_billForm.ShowDialog() == DialogResult.OK)
                {
                    // The certificate form opens without blocking, before the bills for the
                    // entered number are loaded.
                    sertForm = new RegistrySertForm();
                    sertForm.Show();
                    ProgressWorker.Run(new DefaultProgressService(), true,
                       delegate(IProgressVisualizer v)
                       {
                           try
                           {
                               ArchiveController.Instance.LoadBills(_billForm.NumberString, v);
                           }
                           catch (Exception exep)
                           {
                               ex = exep;


                           }
                       },
                       delegate
                           {
                               ProcessingExeptionFactory.ShowDialog(ex);
    
                           });
                }
                else
                {
                    ex = new AbortOperationExeption();
                }
            }
        }


        /// <summary>
        /// Метод получения списков зарегистрированных сертификатов по клику
        /// на ячейке грида
        /// </summary>
        public void ShowRegestrySertificates()
        {
            // Nothing happens unless the selected archive item's tag is a ДанныеНакладной; the
            // form is modal and disposed when closed.
            object tag = ArchiveController.Instance.ArchiveItem.GetTag();
            if (tag is ДанныеНакладной)
            {
                using (var form = new RegistrySertForm((ДанныеНакладной) tag))
                {
                    form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Подгружет сертификаты для ячеек грида архив накладных
        /// </summary>
        public void GetSertificate()
        {
            Exception ex = null;
            ProgressWorker.Run(new DefaultProgressService(), true,
                 delegate(IProgressVisualizer visualizer)
                 {
                     try
                     {
                         ArchiveController.Instance.GetSertificates(visualizer);
                     }
                     catch (Exception exp)
                     {
                         ex = exp;
                     }
                 },
                 delegate
                 {
                     // Unlike the other commands, a failure is rethrown from the completion
                     // delegate instead of being shown in a dialog here.
                     if (ex != null)
                     {
                         throw ex;
                     }
                 });

        }

      

        /// <summary>
        /// Загружает сертификат по серийнику
        /// </summary>
        public void LoadSertificateBySerial()
        {
            // Cancelling SerialForm returns before any network work; otherwise the serial number
            // is captured for the work delegate.
            String serialNumber;
            using (var _eidtor = new SerialForm())
            {
                if (_eidtor.ShowDialog() == DialogResult.OK)
                {
                    serialNumber = _eidtor.NumberString;
                }
                else return;

            }
            Exception ex = null;
            ProgressWorker.Run(new DefaultProgressService(), true,
                delegate(IProgressVisualizer v)
                {
                    using (IServiceFactory factory = new WebServiceFactory())
                    {
                        try
                        {
                            ArchiveController.Instance.GetArcticleBySerial(v, factory, serialNumber);

                        }
                        catch (Exception exep)
                        {
                            ex = exep;
                        }
                    }
                },
                delegate
                {
                    if (ex != null)
                        ProcessingExeptionFactory.ShowDialog(ex);
                });
        }

 
        /// <summary>
        /// Запрашивает обновление архива накладных
        /// </summary>
        public void UpdateArchive()
        {
            Exception ex = null;
            IList<ArchiveClaim> archiveClaims = null;
            ProgressWorker.Run(new DefaultProgressService(), true,
                delegate(IProgressVisualizer v)
                {
                    try
                    {
                        using (IServiceFactory factory = new WebServiceFactory())
                        {
                            // The visualizer is handed to the factory as well; the archive is
                            // refreshed first, then the last bills are loaded and exported with
                            // the same writer key choice as Update.
                            factory.SetVisualisation(v);
                            archiveClaims = ArchiveController.Instance.UpdateArchive(v, factory);
                            ArchiveController.Instance.LoadLastBills(v, factory);
                            ITxtWriter txtbillWrite = TxtWriterFactotry.Create(_config.AnotherBillFormat ? "efarmaBill" : "bill");
                            txtbillWrite.TxtWriteFile(Config.Instance.PathReceiveFiles);
                        }

                    }
                    catch (Exception exep)
                    {
                        ex = exep;
                    }
                },
                delegate
                {
                    if (ex == null)
                    {

                        IOMessageForm.ShowMessage("Инормация", "Архив обновлён", InternetOrder.Properties.Resources.info, IOMessageFormButtons.Ok);
                    }
                    else
                    {
                        ProcessingExeptionFactory.ShowDialog(ex);
                    }
                });
        }

        /// <summary>
        /// Запрашивает асинхронное обновление архива накладных
        /// </summary>
        public void UpdateArchiveAsync(object obj)
        {
            Exception ex = null;
            ProgressWorker.Run(new DefaultProgressService(), true,
                delegate(IProgressVisualizer v)
                {
                    try
                    {
                        // Same steps and messages as UpdateArchive.
                        using (IServiceFactory factory = new WebServiceFactory())
                        {
                            factory.SetVisualisation(v);
                            ArchiveController.Instance.UpdateArchive(v, factory);
                            ArchiveController.Instance.LoadLastBills(v, factory);
                            ITxtWriter txtbillWrite = TxtWriterFactotry.Create(_config.AnotherBillFormat ? "efarmaBill" : "bill");
                            txtbillWrite.TxtWriteFile(Config.Instance.PathReceiveFiles);
                        }
                    }
                    catch (Exception exep)
                    {
                        ex = exep;
                    }
                },
                delegate
                {
                    if (ex == null)
                    {

                        IOMessageForm.ShowMessage("Инормация", "Архив обновлён", InternetOrder.Properties.Resources.info, IOMessageFormButtons.Ok);
                    }
                    else
                    {
                        ProcessingExeptionFactory.ShowDialog(ex);
                    }
                });
        }

        /// <summary>
        /// Открывает сеанс TeamViewr
        /// </summary>
        public void AllowAccessForSupport()
        {
            // Starts an executable from the data storage folder; any failure, a missing file
            // included, is swallowed with no message or log entry.
            try
            {
                Process.Start(Path.Combine(DataStorage.PathToStorage, "teamviewer.exe"));
            }
            catch (Exception) { }
            
        }

        public void UpdateOwnerInformation()
        {
            Exception ex = null;
            ProgressWorker.Run(new DefaultProgressService(), false,
                delegate (IProgressVisualizer v)
                {
                    try
                    {
                        using (IServiceFactory factory = new WebServiceFactory())
                        {
                            UpdateContoller.Instance.GetConfigUpdate(v);
                            DranonexWS service = factory.GetService();
                            factory.SetVisualisation(v);
                            v.SetProgressText("Получение настроек с сервера");
                            // The server's reply to the initialisation call made with this
                            // client's identity becomes Config.Instance.ClientName, after
                            // GetConfigUpdate has refreshed the server list.
                            Config.Instance.ClientName = service.Инициалицазия(IdentityFactory.GetIdentity());
                        }
                    }
                    catch (Exception exep)
                    {
                        // Failures are converted by ServerExceptionFactory before being shown;
                        // OnUpdateOwnerInformation is raised only when no exception occurred.
                        ex = ServerExceptionFactory.Create(exep);
                    }
                },
                delegate
                {
                    if (ex != null)
                    {
                        ProcessingExeptionFactory.ShowDialog(ex);
                        
                    }
                    else
                    NotifyUpdateOwnerInfoemation();


                });
        }

        private void NotifyUpdateOwnerInfoemation()
        {
            if (OnUpdateOwnerInformation != null)
            {
                OnUpdateOwnerInformation(this, new EventArgs());
            }
        }

        /// <summary>
        /// Returns false when nobody has subscribed, so an unhandled price change never aborts
        /// sending.
        /// </summary>
        private bool notifyClaimPriceChange(String sender)
        {
            if (OnClaimPriceChange != null)
            {
                return OnClaimPriceChange(sender);
            }
            return false;
        }

        private void notifyUdpateComplete(Object sender, DoneUpdateEventArgs arg)
        {
	        if(OnUpdateComplete != null)
	        {
	            OnUpdateComplete(sender, arg);
	        }
        }
    }
}
