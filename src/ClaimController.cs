/*
 * Keeps one shared list of draft claims with one draft open for editing, and saves that list
 * through DataStorage after each change. Initialize loads the saved list and opens its first
 * draft. NewClaim, DeleteClaim, LoadClaim (which imports claim files from a configured folder) and
 * SendClaim change the list, and each raises NewClaimListChange through NotifyNewListChange, which
 * saves first. The price and reference data are joined by product code to build row views. The
 * OrderRelation made in SetEditCliam ties the open draft to the current price.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using InternetOrder.Properties;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public class ClaimController : IClaimController
    {
        /// <summary>
        /// Rebuilt by SetEditCliam from the open draft and the price at that moment; every
        /// PriceRowView and ClaimRowView is built with it.
        /// </summary>
        private OrderRelation _orderRelation;
        private readonly IPriceDataController _priceController = PriceDataController.Instance;
        private readonly IReferenceDataController _referenceController = ReferenceDataController.Instance;
        private readonly IArchiveController _archiveController = ArchiveController.Instance;
        
        /// <summary>
        /// Starts empty and is replaced in Initialize if a stored list exists; NewClaim inserts at
        /// index 0 and LoadClaim appends at the end.
        /// </summary>
        private NewClaimsList _newClaims = new NewClaimsList();

        /// <summary>
        /// Set at the end of Initialize so later calls return at once instead of reloading the
        /// stored list over the current drafts.
        /// </summary>
        private bool _initialize = false;

        /// <summary>
        /// The open draft; it is assigned through SetEditCliam so that _orderRelation stays paired
        /// with it.
        /// </summary>
        private ClaimView _claim;

        private static IClaimController _instance;

        private ILogger _loger = Logger.Instance;

        private ClaimController()
        {
        }

        /// <summary>
        /// The setter goes through SetEditCliam, so assigning a draft also rebuilds _orderRelation
        /// and raises ClaimChanged.
        /// </summary>
        public ClaimView Claim
        {
            get
            {
                return this._claim;
            }
            set
            {
                this.SetEditCliam(value);
            }
        }

        /// <summary>
        /// Counts only drafts that have at least one row, so an empty draft is left out.
        /// </summary>
        public int  ClaimsCount {
	        get
            {
                return this.GetCountClaims();
            }
        }

        /// <summary>
        /// Each read builds a new item around the open draft and subscribes a handler that saves
        /// the whole list whenever that item reports a property change.
        /// </summary>
        public ClaimListItem ClaimItem
        {
            get 
            {
                ClaimListItem item = new ClaimListItem(this.Claim);
                item.PropertyChanged += (s, argv) =>
                    {
                        this.SaveNewClaims();
                    };
                return item;
            }

        }

        /// <summary>
        /// Created lazily on first read; the private constructor leaves this as the only way to get
        /// an instance.
        /// </summary>
        public static IClaimController Instance 
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ClaimController();
                }
        
                return _instance;
            }
        }

        /// <summary>
        /// The new draft gets a fresh code, the current time as claim and delivery date, and an
        /// empty comment. It becomes the open draft and goes to the top of the list, which is then
        /// saved and announced.
        /// </summary>
        public Заявка NewClaim()
        {
            _claim = new ClaimView () 
            {
                Claim = new Заявка{КодЗаявки = IdentityFactory.GetClaimCode(), ДатаЗаявки = DateTime.Now, ДатаДоставки = DateTime.Now, Комментарий = ""}
            };
            
            SetEditCliam(_claim);
            _newClaims.Insert(0, _claim);
            this.NotifyNewListChange();           
            return _claim;
        }

        /// <summary>
        /// Removes the open draft from the list; _claim keeps pointing at it until another draft is
        /// set.
        /// </summary>
        public void DeleteClaim()
        {
            _newClaims.Remove(Claim);
            this.NotifyNewListChange();
        }

        /// <summary>
        /// On the "Документы" tab the selected archive item is printed; on any other tab the open
        /// draft is printed. Errors are shown in a dialog rather than rethrown.
        /// </summary>
        public void PrintClaim(string _tabName)
        {
            try
            {
                if(_tabName == "Документы")
                {
                      Заявка claim = this._archiveController.ArchiveItem.GetClaim() ;
                      ClaimPrinter printer = new ClaimPrinter(claim, this._referenceController.Reference);
                      printer.Print();
                }
                else
                {
                    ClaimPrinter printer = new ClaimPrinter(_claim, this._referenceController.Reference);
                    printer.Print();
                }
              
            }
            catch(Exception ex)
            {
                ProcessingExeptionFactory.ShowDialog(ex);
            }
        }

        /// <summary>
        /// Reading this never yields an empty list: if no drafts remain, NewClaim adds one first,
        /// which also saves and raises NewClaimListChange. The items are built afresh on every
        /// read.
        /// </summary>
        public IList<ClaimListItem> NewClaims
        {
            get 
            { 
                if(_newClaims.Count == 0)
                {
                    this.NewClaim();
                }
                return new ClaimListProxy(_newClaims.Select(cl => new ClaimListItem(cl)).ToList());
            }
        }

        /// <summary>
        /// Empties the list, then saves it and raises the change event.
        /// </summary>
        public void ClearNewClaims()
        {
            if (_newClaims != null)
            {
                _newClaims.Clear();
                this.NotifyNewListChange();
            }
        }


        /// <summary>
        /// Inner join by product code, so a price row without a matching reference entry is left
        /// out, and the same holds the other way. Returns null until both price and reference are
        /// loaded.
        /// </summary>
        public IList<IPriceRowView> PriceDataSource
        {
            get 
            {
                if(this._priceController.Price != null && this._referenceController.Reference != null)
                {
                    return new FilteredBindingList<IPriceRowView>(
                        (from pr in _priceController.Price.СтрокиПрайса
                        join gl in  _referenceController.Reference.СтрокиСправочника on pr.КодТовара equals gl.Код
                        select new PriceRowView(this._orderRelation, gl, pr)).Cast<IPriceRowView>().ToList());
                }

                return null;
            }
        }

        /// <summary>
        /// Each claim row is joined to its reference entry and then to a price row, so a row
        /// missing from either is not shown. Rows in the open draft's changed-row set are marked as
        /// changed. Returns null when the rows, the reference or the price is absent.
        /// </summary>
        public IList<IClaimRowView> ClaimRows
        {
            get 
            {
                // Finds the stored draft equal to the open one to get the rows whose price
                // changed.
                var changedRows = _newClaims.Where(item => item.Equals(_claim)).FirstOrDefault().GetChangedRows();

                if (this._claim.Claim.СтрокиДокумента != null && this._referenceController.Reference != null && this._priceController.Price != null)
                {
                    return new SortableBindingList<IClaimRowView>(
                        (from cl in this._claim.Claim.СтрокиДокумента
                        join gl in _referenceController.Reference.СтрокиСправочника on cl.КодТовара equals gl.Код
                        select new { cl, gl }
                        into a
                        join pr in _priceController.Price.СтрокиПрайса on a.gl.Код equals pr.КодТовара
                        select new ClaimRowView(this._orderRelation, a.gl, a.cl, changedRows.Contains(a.cl))).Cast<IClaimRowView>().ToList());
                        
                }

                return null; 
            }
        }
        /// <summary>
        /// Возвращает true если цена в какой-либо строке заявки не актуальна, false - если все цены актуальны
        /// </summary>
        public bool CheckClaimsPrice()
        {
            // Stops at the first draft whose price changed. Only that draft gets temporary price
            // rows, and the list is saved and announced once before true is returned.
            foreach ( ClaimView claim in this._newClaims )	
            {
                if (claim.CheckClaimForChangePrice())
                {
                    claim.SetTmpPriceRows();
                    NotifyNewListChange();
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Фиксирует версию цены для каждой заявки
        /// </summary>
        public void FixClaimsPrice()
        {
            // Every draft fixes its price version. ClaimItemChanged listeners are then told, and
            // the list is saved once.
            foreach (ClaimView claim in this._newClaims)
            {
                claim.FixPrice();
            }
            NotifyOnClaimItemChanged();
            this.SaveNewClaims();
        }
       
        /// <summary>
        /// Возвращает количество непустых заявок
        /// </summary>
        private int GetCountClaims()
        {
            
            // The null-conditional chain makes a null claim or null rows compare as false, so such
            // drafts are not counted.
            return this._newClaims.FindAll(
                item => item.Claim?.СтрокиДокумента?.Count > 0).Count;
        }

        public bool CheckClaims
        {
	        get 
            {
                // Returns false when no draft has rows. With several non-empty drafts, at least
                // one must be selected; otherwise a message asks the user to pick them and false
                // is returned.
                if (GetCountClaims() == 0)
                {
                    return false;
                }
                if (GetCountClaims() > 1)
                {
                    if (!this._newClaims.Any(item => item.Selected))
                    {
                        IOMessageForm.ShowMessage("Информация", @"Выберите двойным щелчком заявки, которые необходимо отправить.",
                            Resources.info, IOMessageFormButtons.Ok);

                        return false;
                    }
                }
                // With exactly one non-empty draft, that draft is marked selected, so the user
                // does not have to pick it.
                if (GetCountClaims() == 1)
                {
                     (this._newClaims.Find(item => item.Claim?.СтрокиДокумента?.Count > 0) ?? new ClaimView()).Selected = true;
                }
                
                return true;
                
	        }
        }
        /// <summary>
        /// Отправляет выбранные заявки на сервер
        /// </summary>
        public void SendClaim(IProgressVisualizer visualizer, IServiceFactory factory)
        {
            visualizer.SetProgressText("Отправка заявок...");
            // The service from the factory is disposed when sending ends, including when an
            // exception leaves the block.
            using (DranonexWS ws = factory.GetService())
            {
                // Walks a copy, because selected drafts are removed from _newClaims inside the
                // loop.
                var claims = _newClaims.ToArray();
                if (GetCountClaims() > 1)
                {
                    if (!this._newClaims.Any(item => item.Selected))
                    {
                        IOMessageForm.ShowMessage("Информация", @"Выбирите двойным щелчком заявки, которые необходимо отправить.",
                            Resources.info, IOMessageFormButtons.Ok);

                        return;
                    }
                }
                if (GetCountClaims() == 1)
                {
                    _newClaims.Find(item => item.Claim?.СтрокиДокумента?.Count > 0).Selected = true;
                }

                foreach (ClaimView cl in claims)
                {
                    // Cancel is checked before each draft; throwing AbortOperationExeption skips
                    // the remaining drafts, and drafts already sent stay removed.
                    if (visualizer.CancelReqested)
                    {
                        throw new AbortOperationExeption();
                    }
                    visualizer.SetProgressText(StringUtils.FormatStr("Отправка заявки от {0}", cl.Claim.ДатаЗаявки));
                    // Every draft, selected or not, gets a new identity, code, send time and the
                    // current price date before the row checks; these values are written on the
                    // next save.
                    cl.Claim.Идентификатор = IdentityFactory.GetIdentity();
                    cl.Claim.КодЗаявки = IdentityFactory.GetClaimCode();
                    cl.Claim.ДатаОтправки = DateTime.Now;
                    cl.Claim.ДатаПрайса = PriceDataController.Instance.Price.ДатаПрайса;

                    // A blank draft has no rows: it is skipped and does not stop the others.
                    if (cl.Claim.СтрокиДокумента == null)
                    {
                        continue;
                    }
                    
                    // Only selected drafts with rows go to the server and then to the archive. An
                    // error from either step is rethrown through ServerExceptionFactory, which
                    // ends the loop.
                    if (cl.Claim.СтрокиДокумента.Count > 0)
                    {
                        try
                        {
                            if (cl.Selected)
                                {
                                    ws.ОтправитьЗаявку(cl);
                                    _archiveController.AddWorkClaim(cl);
                                }
                        }
                        catch (Exception ex)
                        {
                            throw ServerExceptionFactory.Create(ex);
                        }
                    }

                    // A selected draft leaves the list even when it has no rows.
                    if (cl.Selected)
                    {
                        this._newClaims.Remove(cl);
                    }

                    // The save and both events happen once for each draft handled, not once at the
                    // end.
                    this.NotifyNewListChange();
                        
                    this.NotifyOnClaimsSended();
                        
                }
            }
        }

        /// <summary>
        /// Runs once. Reference and price are loaded before the stored drafts, so the OrderRelation
        /// for the open draft gets the price.
        /// </summary>
        public void Initialize()
        {
            if (_initialize)
            {
                return;
            }
            
            _referenceController.Initialize();
            _priceController.Initialize();

            // If nothing was stored, the empty list from the field initializer stays.
            NewClaimsList claims = (NewClaimsList)DataStorage.Instance.Load(typeof(NewClaimsList));
            if (claims != null)
            {
                _newClaims = claims;
            }

            // NewClaims adds a draft when the list is empty, so First() always finds one; the
            // first draft becomes the open one.
            this.Claim = this.NewClaims.First().ClaimView;
            _initialize = true;
        }

        public void LoadClaim(IProgressVisualizer visualizer) 
        {

            Exception exc = null;
            try
            {
                // A missing folder only logs a warning, and the method returns without an error.
                if(!Directory.Exists( Config.Instance.PathSendFiles))
                {
                    LogHelper.LogWarning(_loger, string.Format("Необнаружен каталог для отправляемых заявок {0}", Config.Instance.PathSendFiles));
                    return;
                }
                DirectoryInfo dir =
                new DirectoryInfo(Config.Instance.PathSendFiles);

                FileInfo[] fileList = dir.GetFiles();
                if (fileList.Length != 0)
                {
                    // A file is taken if its name matches the configured mask or is digits
                    // followed by ".zak": "123.zak" matches, "a1.zak" does not.
                    Regex fileMaskRegex = new Regex(Config.Instance.ClaimFileMask);
                    Regex zakNameRegex = new Regex(@"^[0-9]+\.zak$");

                    foreach (FileInfo fi in fileList)
                    {
                        if (fileMaskRegex.IsMatch(fi.Name) || zakNameRegex.IsMatch(fi.Name))
                        {
                            try
                            {
                                visualizer.SetProgressText("Импорт заявки...");
                                IClaimParser parser = ClaimParserFactory.CreateParser(Path.Combine(dir.ToString(), fi.ToString()));
                                Заявка cl = parser.Parse();

                                // Parsed claims with no rows are dropped, but their file is still
                                // deleted; claims with rows are appended at the end.
                                if (cl.СтрокиДокумента?.Count > 0)
                                {
                                    _newClaims.Insert(_newClaims.Count, new ClaimView(cl));
                                }
                                
                                this.NotifyNewListChange();
                                fi.Delete();
                            }
                            catch (Exception ex)
                            {
                                // A failing file is logged and stays on disk, and the loop goes
                                // on. Only the last such error is kept and rethrown after all
                                // files, wrapped in ImportClaimException.
                                LogHelper.LogError(_loger, StringUtils.FormatStr("При импорте заявки из файла:{0}, возникла ошибка: {1}", fi.Name, ex.Message));
                                exc = ex;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the per-file handler, such as listing the folder, are logged and
                // wrapped at once.
                LogHelper.LogError(_loger, StringUtils.FormatStr("Непредвиденная ошибка при импорте заявки: {0}", ex.Message));
                throw new ImportClaimException(ex);
            }

            if (exc != null)
            {
                throw new ImportClaimException(exc);
            }
        }
        
        public event EventHandler ClaimChanged;

        public event EventHandler ClaimItemChanged;

        public event EventHandler NewClaimListChange;

        /// <summary>
        /// Its handler returns a bool, which NotifyOnSendClaimsEvent passes back.
        /// </summary>
        public event OnSendClaimsEventHandler OnSendClaims;

        public event EventHandler OnClaimsSended;

        /// <summary>
        /// Saves before raising the event, so listeners see the stored state.
        /// </summary>
        private void NotifyNewListChange()
        {
            this.SaveNewClaims();
            if (this.NewClaimListChange != null)
            {
                this.NewClaimListChange(this, new EventArgs());
            }
        }

        private bool NotifyOnSendClaimsEvent()
        {
            // True when nobody subscribes; otherwise it returns the handler's answer.
            return this.OnSendClaims == null || this.OnSendClaims(this, new EventArgs());
        }

        private void NotifyOnClaimItemChanged()
        {
            if (ClaimItemChanged != null)
            {
                ClaimItemChanged(this, new EventArgs());
            }
        }

        private void NotifyOnClaimsSended()
        {
            if(OnClaimsSended != null)
            {
                OnClaimsSended(this, new EventArgs());
            }
        }

        /// <summary>
        /// Writes the whole draft list; it runs on list changes, item edits, row changes and price
        /// fixing.
        /// </summary>
        private void SaveNewClaims()
        {
              if (this._newClaims != null)
              {
                    DataStorage.Instance.Save(this._newClaims);
              }
        }

        /// <summary>
        /// Removes the draft wrapped by the item, then saves and announces the list.
        /// </summary>
        private void RemoveNewClaim(ClaimListItem claim)
        {
            _newClaims.Remove(claim.ClaimView);
            this.NotifyNewListChange();
        }

        private void SetEditCliam(ClaimView claim)
        {
            // The relation is built from the given draft and the current price before _claim is
            // set and ClaimChanged fires, so handlers see a matching pair.
            _orderRelation = new OrderRelation(claim, this._priceController.Price);
            _claim = claim;
            // The handler is attached only to the new OrderRelation. Whenever the open draft has
            // exactly one row after a change, its price date and claim date are reset to the
            // current price date and now. Every change then raises ClaimItemChanged and saves.
            _orderRelation.ClaimChanged += (object s, ClaimChangedEventArgs e) =>
            {
                if (ClaimController._instance.Claim.Claim.СтрокиДокумента.Count == 1)
                {
                    ClaimController._instance.Claim.Claim.ДатаПрайса = PriceDataController.Instance.Price.ДатаПрайса;
                    ClaimController._instance.Claim.Claim.ДатаЗаявки = DateTime.Now;
                }
                if (ClaimItemChanged != null)
                {
                    ClaimItemChanged(this, new EventArgs());
                }
                this.SaveNewClaims();
            };
            if(ClaimChanged != null)
            {
                ClaimChanged(this, new EventArgs());
            }
        }
    }

    

}
