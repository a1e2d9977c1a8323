/*
 * Keeps three archive collections in memory and saves them through DataStorage: claims in work, a
 * month-by-month claim archive, and received bills. It also fetches bills, rejections, product
 * lists by serial and certificate images from the web service. One instance is created lazily
 * through Instance; it loads the collections from storage when built and again on Initialize.
 * Setting ArchiveItem turns the selected node's tag into row views joined to the reference
 * catalogue, and the loaders store their results in fields and raise events. UpdateArchive
 * refreshes each work claim and moves finished ones to the month archive, while only Save, Clear
 * and PushClaimToArchive write to storage.
 */
namespace InternetOrder
{
    using InternetOrder.ru.lannovan_omsk.server1c;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;

    /// <summary>
    /// Архив заявок и накладных.
    /// </summary>
    public class ArchiveController : IArchiveController, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the single instance created on the first read of Instance and is never reset, so
        /// Initialize, not a new object, is how stored data is reread.
        /// </summary>
        private static IArchiveController _instance;

        //================================================================================================

        private readonly IReferenceDataController _referenceController = ReferenceDataController.Instance;

        /// <summary>
        /// Логер.
        /// </summary>
        private readonly ILogger _loger = Logger.Instance;

        /// <summary>
        /// Заявки в работе.
        /// </summary>
        private ArchiveClaimCollections _workClaims;

        /// <summary>
        /// Архив заявок по месяцам.
        /// </summary>
        private ArchiveMonthCollection _archiveMonth;

        /// <summary>
        /// Архив накладных.
        /// </summary>
        private ArchiveBillsCollection _archiveBill;

        /// <summary>
        /// Загруженные накладные.
        /// </summary>
        private ДанныеНакладной[] _loadedBills;
        
        /// <summary>
        /// Строки архива.
        /// </summary>
        private IList<IArchiveRowView> _archiveRows;

        /// <summary>
        /// Сертификаты.
        /// </summary>
        private List<Bitmap> _sertifImages;

        /// <summary>
        /// Выбранный элемент.
        /// </summary>
        private ArchiveNodeItem _selectedItem;

        //================================================================================================

        private ArchiveController()
        {
            // Construction reads all three collections from storage, so the first access to
            // Instance already performs the storage load.
            Load();
        }

        /// <summary>
        /// Сингелтон
        /// </summary>
        public static IArchiveController Instance
        {
            get
            {
                // The first read builds the controller; every later read returns that same object.
                if (_instance == null)
                {
                    _instance = new ArchiveController();
                }
                return _instance;
            }
        }

        #region GET\SET
        
        /// <summary>
        ///     Выбранный элемент.
        /// </summary>
        public ArchiveNodeItem ArchiveItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                // The field is set before SetItemView runs because PrintBill and GetSertificates
                // later read the selection from this field.
                _selectedItem = value;
                // Rebuilds ArchiveRows from the node's tag and raises OnItemChange, so rows
                // assigned directly through ArchiveRows are replaced on the next selection.
                SetItemView(value);
            }
        }

        /// <summary>
        /// Заявки в работе.
        /// </summary>
        public ArchiveClaimCollections WorkClaims
        {
            get
            {
                return _workClaims;
            }
        }

        /// <summary>
        /// Архив заявок.
        /// </summary>
        public ArchiveMonthCollection ArchiveMonth
        {
            get
            {
                return _archiveMonth;
            }
        }

        /// <summary>
        /// Архив накладных.
        /// </summary>
        public ArchiveBillsCollection ArchiveBills
        {
            get
            {
                return _archiveBill;
            }
        }
        
        /// <summary>
        /// Строки архива.
        /// </summary>
        public IList<IArchiveRowView> ArchiveRows
        {
            get
            {
                return _archiveRows;
            }
            set
            {
                _archiveRows = value;
            }
        }

        /// <summary>
        /// Реестр сертификатов.
        /// </summary>
        public IList<IRegisterCertificatesView> RegesterSertificatesRows
        {
            get
            {
                // Only the first loaded bill is shown: when LoadBills receives two bills, the
                // register lists the rows of the first one only. Each read builds a new sortable
                // list, so changes to a returned list are not kept. The result is null when
                // nothing was loaded, when the last load failed or when it returned no bills.
                if (_loadedBills != null && _loadedBills.Length > 0)
                    return new SortableBindingList<IRegisterCertificatesView>(
                        _loadedBills
                            .FirstOrDefault()
                            .СтрокиДокумента
                            .Select(bl => new RegisterCertificatesView(bl))
                            .Cast<IRegisterCertificatesView>()
                            .ToList());

                return null;
            }
        }

        #endregion
        //================================================================================================

        /// <summary>
        ///     Добавить заявку в работу.
        /// </summary>
        /// <param name="claim"></param>
        public void AddWorkClaim(Заявка claim)
        {
            // Inserted at index 0, so the newest claim heads the work list; nothing is written to
            // storage here.
            _workClaims.Insert(0, new ArchiveClaim(claim));
        }

        /// <summary>
        ///     Повторная инициализация архива.
        /// </summary>
        public void Initialize()
        {
            // Rereads all three collections from storage and replaces the current objects,
            // discarding unsaved changes; ArchiveRows and the selected item are left as they were.
            Load();
        }

        /// <summary>
        ///     Очистить старые записи из архива заявок.
        /// </summary>
        public void ClearArchive()
        {
            // Iterates over a copy so that removing months does not disturb the enumeration. A
            // month is dropped when its Date plus ArchiveMonthCount months is earlier than now:
            // with a count of 3, a month dated five months ago reaches two months ago, which is
            // past, so it is removed. Only the month archive is touched, and nothing is saved
            // here.
            foreach (var am in _archiveMonth.ToArray())
            {
                if (am.Date.AddMonths(Config.Instance.ArchiveMonthCount) < DateTime.Now)
                    _archiveMonth.Remove(am);
            }
        }

        /// <summary>
        ///     Очистить все записи.
        /// </summary>
        public void Clear()
        {
            // Months are removed one at a time from a snapshot; work claims and bills are cleared
            // next, and Save then writes the three empty collections.
            foreach (var am in _archiveMonth.ToArray())
            {
                _archiveMonth.Remove(am);
            }
            _workClaims.Clear();
            _archiveBill.Clear();

            // сохранить внесённые из вне изменения
            Save();
        }

        /// <summary>
        ///     Сохранить архив заявок и накладных.
        /// </summary>
        public void Save()
        {
            // Each collection is saved separately and only when present; after Load none of them
            // is null, so all three are written.
            if (_workClaims != null)
                DataStorage.Instance.Save(_workClaims);
            if (_archiveMonth != null)
                DataStorage.Instance.Save(_archiveMonth);
            if (_archiveBill != null)
                DataStorage.Instance.Save(_archiveBill);
        }

        /// <summary>
        ///     Перемещает заявку из списка заявок в работе, в архив по месяцам.
        /// </summary>
        /// <param name="claim">
        ///     Заявка, которую необходимо переместить.
        /// </param>
        public void PushClaimToArchive(ArchiveClaim claim)
        {
            // Adds the claim to CurrentMonth and saves only the month archive at once; removing
            // the claim from the work list is left to the caller, as UpdateArchive does before
            // calling this.
            _archiveMonth.CurrentMonth.Add(claim);
            DataStorage.Instance.Save(_archiveMonth);
        }

        #region Накладные и считывания дефектур

        /// <summary>
        /// Загрузка накладных.
        /// </summary>
        /// <param name="billNumbers"> Набор заявок. </param>
        /// <param name="visualizer"> Прогресс бар. </param>
        /// <returns> Количество накладных. </returns>
        public int LoadBills(string billNumbers, IProgressVisualizer visualizer)
        {
            // Splits the input into bill codes, asks the service for those bills and stores them
            // in _loadedBills, then appends them to the bill archive and raises BillsResive. It
            // returns how many bills came back, which may be zero.
            visualizer.SetProgressText("Инициализация...");
            visualizer.ReportProgress(1, 0);
            // Adjacent separators give no empty codes. For example, "12, 34" gives "12" and "34".
            string[] numbers = billNumbers.Split(new[] {' ', ',', ';'}, StringSplitOptions.RemoveEmptyEntries);
            // Creates and disposes its own service factory, unlike LoadLastBills, which uses a
            // factory owned by the caller.
            using (IServiceFactory factory = new WebServiceFactory())
            {
                visualizer.SetProgressText("Установка соединения...");
                using (var wc = factory.GetService())
                {
                    factory.SetVisualisation(visualizer);
                    var id = IdentityFactory.GetIdentity();
                    try
                    {
                        visualizer.SetProgressText("Получение накладных...");
                        var buffer = new List<ДанныеНакладной>();
                        // As in LoadLastBills, a null answer means no bills.
                        var bills = wc.ПолучитьДанныеНакладных(id, numbers);
                        if (bills != null)
                            buffer.AddRange(bills);
                        // Stored as an array even when the service returned nothing, so an empty
                        // answer leaves _loadedBills non-null with zero elements.
                        _loadedBills = buffer.ToArray();
                    }
                    catch (Exception er)
                    {
                        LogHelper.LogError(_loger,
                                           StringUtils.FormatStr(
                                               "При записи получении накладных возникли ошибки{0}",
                                               er.Message));
                        // After logging, the loaded set is cleared and the error is rethrown as a
                        // server exception, so the archive is not extended, BillsResive is not
                        // raised and RegesterSertificatesRows returns null.
                        _loadedBills = null;
                        throw ServerExceptionFactory.Create(er);
                    }
                }
            }
            // Reached only after a successful request; the bills are appended in memory and are
            // not saved here.
            _archiveBill.Add(_loadedBills);
            NotifyBillsResive();
            return _loadedBills.Count();
        }

        /// <summary>
        /// Загрузка накладных.
        /// </summary>
        /// <param name="visualizer"> Прогресс бар. </param>
        /// <param name="factory"> Соединение с сервером. </param>
        public void LoadLastBills(IProgressVisualizer visualizer, IServiceFactory factory)
        {
            // Fetches bills dated from five days before now, keeps them as _loadedBills and
            // appends them to the bill archive. Unlike LoadBills it raises no BillsResive and
            // leaves the factory for the caller to dispose.
            visualizer.SetProgressText("Получение и выгрузка накладных.");
            visualizer.ReportProgress(1, 0);
            using (var wc = factory.GetService())
            {
                var id = IdentityFactory.GetIdentity();
                try
                {
                    var buffer = new List<ДанныеНакладной>();
                    var bills = wc.ПолучитьДанныеНакладныхСДаты(id, DateTime.Now.AddDays(-5));
                    if (bills != null)
                        buffer.AddRange(bills);
                    _loadedBills = buffer.ToArray();
                }
                catch (Exception er)
                {
                    LogHelper.LogError(_loger,
                                       StringUtils.FormatStr(
                                           "При записи получении накладных возникли ошибки{0}",
                                           er.Message));
                    // Handles failure the same way as LoadBills: the loaded set becomes null and
                    // nothing is added to the archive.
                    _loadedBills = null;
                    throw ServerExceptionFactory.Create(er);
                }
            }
            // выгрузка накладных
            _archiveBill.Add(_loadedBills);
        }

        /// <summary>
        /// Печать документа.
        /// </summary>
        /// <param name="element"> Элемент для печати. </param>
        public void PrintDocument(DocElement element)
        {
            // Only DocElement.Bill is handled; any other value does nothing.
            switch (element)
            {
                case DocElement.Bill:
                    PrintBill();
                    break;
            }
        }

        /// <summary>
        /// Печать накладной выбранного элемента.
        /// </summary>
        private void PrintBill()
        {
            // Prints the bill of the node last set through ArchiveItem, so a selection must have
            // been made first.
            IPrinter printer = DocPrinterFactory.Create(ArchiveItem.GetBill());
            printer.Print();
        }

        /// <summary>
        /// Вернуть загруженные накладные.
        /// </summary>
        /// <returns> Загруженые накладные. </returns>
        public ДанныеНакладной[] GetLoadedBills()
        {
            // Returns the field itself, not a copy, so callers see null after a failed load and
            // see any change made to its elements.
            return _loadedBills;
        }

        /// <summary>
        /// Обновить архив.
        /// </summary>
        /// <param name="visualizer"> Прогресс бар. </param>
        /// <param name="facroty"> Соединение с сервером. </param>
        /// <returns> Обновленные заявки. </returns>
        public IList<ArchiveClaim> UpdateArchive(IProgressVisualizer visualizer, IServiceFactory facroty)
        {
            // Walks a snapshot of the work claims, so claims can be removed during the loop. For
            // each claim it fetches bills and a rejection. A claim whose bills are all cancelled
            // or completed moves to the month archive, and a claim whose rejection is new or
            // changed goes into the returned list, which is also passed to ReceiveRejections.
            // Cancellation is checked once per claim and ends the whole update with
            // AbortOperationExeption, leaving claims already processed in their new state.
            visualizer.SetProgressText("Обновление архива");
            visualizer.ReportProgress(1, 0);
            using (var wc = facroty.GetService())
            {
                var id = IdentityFactory.GetIdentity();
                var result = new List<ArchiveClaim>();
                facroty.SetVisualisation(visualizer);
                // Актиализация статусов заявок
                foreach (var netItem in _workClaims.ToArray())
                {
                    // контроль отмены операции
                    if (visualizer.CancelReqested)
                        throw new AbortOperationExeption();

                    visualizer.SetProgressText(StringUtils.FormatStr("Получение накладных по заявке от {0}",
                                                                     netItem.Claim.ДатаЗаявки));

                    bool remove = false;

                    var bills = new List<ДанныеНакладной>();
                    try
                    {
                        var received = wc.ПолучитьДанныеНакладныхПоКодуЗаявки(id, netItem.Claim.КодЗаявки);
                        if (received != null)
                            bills.AddRange(received);
                    }
                    catch (Exception er)
                    {
                        throw ServerExceptionFactory.Create(er);
                    }

                    // A claim with no bills is never moved, because remove can only become true
                    // here. With two bills, one completed and one cancelled, the claim moves; if
                    // either bill is still open, it stays. RefreshBills is called only when at
                    // least one bill came back.
                    if (bills != null && bills.Any())
                    {
                        remove = bills.All(bill => bill.Статусы.Отменено || bill.Статусы.Завершено);
                        netItem.RefreshBills(bills.ToArray());
                    }
                    visualizer.SetProgressText("Получение дефектур...");
                    // GetRejection takes a second service from the same factory while the outer
                    // one is still open.
                    var rejection = GetRejection(visualizer, facroty, netItem);
                    // добавить заявку в коллекцию с обновленными дефектурами
                    if (rejection.СтрокиДокумента != null && rejection.СтрокиДокумента.Count > 0)
                    {
                        // A claim is reported when it had no rejection before or when the new one
                        // differs by EqualRejections. The rejection is stored either way, so an
                        // unchanged one is replaced without being reported. An empty rejection
                        // leaves the old one in place.
                        if (netItem.Rejection == null || !RejectionsHelper.EqualRejections(rejection, netItem.Rejection))
                            result.Add(netItem);
                        netItem.Rejection = rejection;
                    }

                    // перемещаем в архив заявку со статусом - завершена
                    if (remove)
                    {
                        // The claim is removed from the work list first, then added to the month
                        // archive, which is saved; the work list itself is written only by a later
                        // Save.
                        _workClaims.Remove(netItem);
                        PushClaimToArchive(netItem);
                    }
                }
                // оповещение о том что дефектуры обновились.
                if (result.Count > 0)
                    ReceiveRejectionsNotify(result);

                return result;
            }
        }

        /// <summary>
        /// Requests the rejection for one claim code through its own service from the factory and
        /// returns the service's answer unchanged. The service Url read before the call is written
        /// back after a successful call; on failure the exception is wrapped and the write-back
        /// does not happen.
        /// </summary>
        private Дефектура GetRejection(IProgressVisualizer visualizer, IServiceFactory factory, ArchiveClaim item)
        {
            Дефектура result = null;
            visualizer.SetProgressText(StringUtils.FormatStr("Запрос дефектуры по зявки от {0}",
                                                             item.Claim.ДатаЗаявки));
            visualizer.ReportProgress(1, 0);

            using (DranonexWS wc = factory.GetService())
            {
                var id = IdentityFactory.GetIdentity();
                string oldUrl = wc.Url;
                try
                {
                    result = wc.ПолучитьДефектуру(id, item.Claim.КодЗаявки);
                }
                catch (Exception er)
                {
                    throw ServerExceptionFactory.Create(er);
                }
                wc.Url = oldUrl;
            }
            
            return result;
        }

        #endregion

        /// <summary>
        /// Список продуктов по серийному номеру
        /// </summary>
        /// <returns>список продуктов по серийному номеру</returns>
        public IList<ISertificateInfo> GetArcticleBySerial(IProgressVisualizer visualizer, IServiceFactory factory, string serialNumber)
        {
            // Asks the service for the product codes that have the given serial, then keeps only
            // codes matching a catalogue row whose Код, as text, is equal. Codes missing from the
            // catalogue are dropped, and a code matching two catalogue rows gives two entries.
            // Cancellation is checked only once, before the request.
            var id = IdentityFactory.GetIdentity();
            visualizer.SetProgressText("Получение списка товаров...");
            if (visualizer.CancelReqested)
                throw new AbortOperationExeption();
            visualizer.ReportProgress(1, 0);
            List<string> codes;
            using (var wc = factory.GetService())
            {
                factory.SetVisualisation(visualizer);
                try
                {
                    codes = wc.ПолучитьТоварыПоСерии(id, serialNumber).ToList();
                }
                catch (Exception er)
                {
                    throw ServerExceptionFactory.Create(er);
                }
            }
            // This is an inner join: with codes "A" and "B" and only "A" in the catalogue, the
            // list holds one SertificateInfo for "A", and every entry carries the queried serial.
            var result = new FilteredBindingList<ISertificateInfo>(
                    codes.Join(_referenceController.Reference.СтрокиСправочника, s => s,
                                            gl => gl.Код.ToString(),
                                            (itemSerial, gl) =>
                                                new SertificateInfo(gl, serialNumber)).Cast<ISertificateInfo>().ToList());
            // ReceiveProductCodes is raised with the same list that is returned.
            NotifyReceiveProductCodes(result);
            return result;
        }

        /// <summary>
        /// Получить сертификаты.
        /// </summary>
        /// <param name="item"> Элемент для печати. </param>
        /// <returns> Входящие сертификаты. </returns>
        public List<Bitmap> GetSertificates(ЭлементДвумерногоМассива[] item)
        {
            // Uses its own factory and service and converts each returned file's bytes to a Bitmap
            // in the order received. It then stores the list in _sertifImages and raises
            // SertificatesResive with it.
            var result = new List<Bitmap>();
            using (IServiceFactory factory = new WebServiceFactory())
                using (var wc = factory.GetService())
                {
                    Файл[] files;
                    try
                    {
                        files = wc.ПолучитьПаспортаКачества(item);
                    }
                    catch (Exception er)
                    {
                        throw ServerExceptionFactory.Create(er);
                    }
                    foreach (var file in files)
                        result.Add(ImageHelper.GetImageFromBytes(file.Файл1));
                }
            _sertifImages = result;
            NotifySertificatesResive();
            return result;
        }

        /// <summary>
        /// Получить сертификаты.
        /// </summary>
        /// <param name="visualizer"></param>
        /// <returns> Входящие сертификаты. </returns>
        public IList<Bitmap> GetSertificates(IProgressVisualizer visualizer)
        {
            // Collects the checked rows of the current bill and requests their certificates. When
            // the selected node is not a bill or no rows are loaded, the result is an empty list
            // and no event is raised.
            var result = new List<Bitmap>();
            visualizer.SetProgressText("Получение сертификатов");
            visualizer.ReportProgress(1, 0);
            if (visualizer.CancelReqested)
                throw new AbortOperationExeption();

            // Rows shown for a bill are built as ArchiveBillRowView in GetItemRowView, which is
            // why the cast below reaches the serial. Each checked row sends its article as the
            // first column and its serial as the second.
            if (_selectedItem.GetTag() is ДанныеНакладной && _archiveRows != null)
            {
                var items = _archiveRows.Where(item => item.Select).Select(
                    item => new ЭлементДвумерногоМассива
                    {
                        Колонка1 = item.Article.ToString(),
                        Колонка2 = (item as ArchiveBillRowView).Serial
                    }).ToList();
                // The array overload raises SertificatesResive itself; this method then stores its
                // own copy of the images in _sertifImages.
                if (items != null && items.Count > 0)
                    result.AddRange(GetSertificates(items.ToArray()));
            }
            _sertifImages = result;
            return result;
        }
            
        /// <summary>
        /// Возникает при изменении списка заявок в работе.
        /// </summary>
        public event ListChangedEventHandler WorkClaimListChange
        {
            // Handlers attach to whichever collection WorkClaims returns at that moment. Load
            // assigns a new collection, which does not carry them over, and removal acts on the
            // current collection.
            add { WorkClaims.ListChanged += value; }
            remove { WorkClaims.ListChanged -= value; }
        }

        /// <summary>
        /// Возникает когда получены дефектуры для заявок не завершённых.
        /// </summary>
        public event ReceiveRejectionsHandler ReceiveRejections;

        /// <summary>
        /// Возникает когда получены сертификаты.
        /// </summary>
        public event EventHandler<object, List<Bitmap>> SertificatesResive;

        /// <summary>
        /// Возникает когда получены коды продуктов.
        /// </summary>
        public event EventHandler<object, IList<ISertificateInfo>> ReceiveProductCodes;

        /// <summary>
        /// Возникает когда получены накладные.
        /// </summary>
        public event EventHandler BillsResive;

        //================================================================================================

        /// <summary>
        /// Загрузка архива (из файла).
        /// </summary>
        private void Load()
        {
            // Each collection is read from storage by its type, and a null result is replaced by
            // an empty collection, so none of the three fields is null afterwards.
            _workClaims = (ArchiveClaimCollections)DataStorage.Instance.Load(typeof(ArchiveClaimCollections));
            if (_workClaims == null)
            {
                _workClaims = new ArchiveClaimCollections();
            }
            _archiveMonth = (ArchiveMonthCollection)DataStorage.Instance.Load(typeof(ArchiveMonthCollection));
            if (_archiveMonth == null)
            {
                _archiveMonth = new ArchiveMonthCollection();
            }
            _archiveBill = (ArchiveBillsCollection)DataStorage.Instance.Load(typeof(ArchiveBillsCollection));
            if (_archiveBill == null)
            {
                _archiveBill = new ArchiveBillsCollection();
            }
        }

        /// <summary>
        /// Выбрать элемент архива.
        /// </summary>
        /// <param name="item"> Элемнт архива. </param>
        private void SetItemView(ArchiveNodeItem item)
        {
            // Rows are rebuilt from the node's tag, and OnItemChange is raised even when the rows
            // come back null.
            _archiveRows = GetItemRowView(item.GetTag());
            NotifyOnItemChange();
        }

        /// <summary>
        /// Сконвертировать объект в представление
        /// </summary>
        /// <param name="item"> Объект для конвертации. </param>
        /// <returns> Представление объекта. </returns>
        private IList<IArchiveRowView> GetItemRowView(object item)
        {
            // Without loaded catalogue rows no view is built; the caller gets null, as for a null
            // item or an unsupported type.
            if (_referenceController.Reference.СтрокиСправочника == null)
                return null;
            if (item == null)
                return null;
            // A claim, shipment or rejection supplies its document rows; a shipment's row sequence
            // is copied into a list, and null rows skip the document branch.
            List<СтрокаТаблицы> documentRows = null;
            if (item is Заявка)
                documentRows = (item as Заявка).СтрокиДокумента;
            if (item is Отгрузка)
                documentRows = (item as Отгрузка).СтрокиДокумента?.ToList();
            if (item is Дефектура)
                documentRows = (item as Дефектура).СтрокиДокумента;
            // строки документов.
            if (documentRows != null)
            {
                // A left outer join keeps every document row even without a catalogue match,
                // passing an empty catalogue row. Duplicate catalogue codes give one row per
                // match.
                var rows =
                    documentRows.
                        GroupJoin(_referenceController.Reference.СтрокиСправочника, cl => cl.КодТовара,
                                  gl => gl.Код, (cl, gl) => new { cl = cl, g = gl }).
                        SelectMany(a => a.g.DefaultIfEmpty(), (a, gl) => new ArchiveRowView(gl ?? new СтрокаСправочника(), a.cl));

                // Three document rows where one product code is unknown still give three views,
                // one of them built with a new СтрокаСправочника.
                return new SortableBindingList<IArchiveRowView>(rows.Cast<IArchiveRowView>().ToList());
            }
            // строки накладной.
            if (item is ДанныеНакладной)
                if ((item as ДанныеНакладной).СтрокиДокумента != null)
                {
                    // Bill rows are joined to the catalogue by Артикул instead of КодТовара and
                    // become ArchiveBillRowView, whose constructor takes the bill row first;
                    // unmatched rows still appear with an empty catalogue row.
                    var rows =
                    (item as ДанныеНакладной).СтрокиДокумента.
                        GroupJoin(_referenceController.Reference.СтрокиСправочника, cl => cl.Артикул,
                                  gl => gl.Код, (cl, gl) => new { cl = cl, g = gl }).
                        SelectMany(a => a.g.DefaultIfEmpty(), (a, gl) => new ArchiveBillRowView(a.cl, gl ?? new СтрокаСправочника()));

                    return new SortableBindingList<IArchiveRowView>(rows.Cast<IArchiveRowView>().ToList());
                }
            // Reached for a bill without rows or for any other object type.
            return null;
        }
        //================================================================================================

        /// <summary>
        /// Оповещение о получении дефектур для заявок в работе.
        /// </summary>
        /// <param name="list"> Список заявок. </param>
        private void ReceiveRejectionsNotify(IList<ArchiveClaim> list)
        {
            // Оповещение о получении дефектур для заявок в работе.
            if (ReceiveRejections != null)
                ReceiveRejections(this, new ReceiveRejectionsEventArgs(list));
        }

        /// <summary>
        /// Оповещение о получении сертификатов.
        /// </summary>
        private void NotifySertificatesResive()
        {
            // Passes the field, so handlers get the list last stored by GetSertificates.
            if (SertificatesResive != null)
                SertificatesResive(this, _sertifImages);
        }

        /// <summary>
        /// Оповещение с изменении свойств. 
        /// </summary>
        /// <param name="paramName"> Название параметра. </param>
        private void NotifyPropertyChanged(string paramName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(paramName));
        }

        /// <summary>
        /// Оповещение о получении кодов продуктов
        /// </summary>
        /// <param name="list"> Список продуктов. </param>
        private void NotifyReceiveProductCodes(IList<ISertificateInfo> list)
        {
            if (ReceiveProductCodes != null)
                ReceiveProductCodes(this, list);
        }

        /// <summary>
        /// Оповещение о изменении элемента архива.
        /// </summary>
        private void NotifyOnItemChange()
        {
            // Raised by SetItemView after ArchiveRows has been replaced.
            if (OnItemChange != null)
                OnItemChange(this, new EventArgs());
        }

        /// <summary>
        /// Уведомить о получении накладных.
        /// </summary>
        private void NotifyBillsResive()
        {
            // Raised only by LoadBills, after the bills have been appended to the archive.
            if (BillsResive != null)
                BillsResive(this, new EventArgs());
        }

        //================================================================================================

        /// <summary>
        /// Оповещение о изменении списка строк архива.
        /// </summary>
        public event EventHandler OnItemChange;

        /// <summary>
        /// Событие при измении свойств.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        //================================================================================================
    }
    
}
