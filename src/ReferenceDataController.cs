/*
 * Keeps the reference book in a lazily created shared instance, persisted through DataStorage and
 * refreshed incrementally from the web service. Update asks the server only for rows changed since
 * the stored ДатаОбновления and merges them into the local copy by Код, so repeated updates
 * transfer just the differences. Initialize loads the stored copy once, and Clear empties the rows
 * and saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InternetOrder.ru.lannovan_omsk.server1c;


namespace InternetOrder
{
    /// <summary>
    /// Контроллер данных справочника
    /// </summary>
    public class ReferenceDataController : IReferenceDataController, IDataController
    {
        /// <summary>
        /// Two rows count as the same item when their Код values are equal, so the Union in
        /// MergeReference2 keeps one row per code.
        /// </summary>
        public class ReferenceItemComparer : IEqualityComparer<СтрокаСправочника>
        {


            public bool Equals(СтрокаСправочника x, СтрокаСправочника y)
            {
                return x.Код == y.Код;
            }

            public int GetHashCode(InternetOrder.ru.lannovan_omsk.server1c.СтрокаСправочника obj)
            {
                return obj.Код.GetHashCode();
            }
        }

        private ReferenceDataController()
        { }

        private static IReferenceDataController _instance;

        public static IReferenceDataController Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ReferenceDataController();
                }
                return _instance;
            }
        }

        private Справочник _reference;

        public InternetOrder.ru.lannovan_omsk.server1c.Справочник Reference
        {
            get { return _reference; }
        }

        public void Save()
        {
            if (_reference != null)
                DataStorage.Instance.Save(_reference);
        }


        public void Load()
        {
            // As with the price, a null load is replaced by an empty reference with an empty row
            // list.
            _reference = (Справочник)DataStorage.Instance.Load(typeof(Справочник));
            if (_reference == null)
            {
                _reference = new Справочник();
                _reference.СтрокиСправочника = new List<СтрокаСправочника>();
            }
        }

        public void Clear()
        {
            if (_reference != null && _reference.СтрокиСправочника != null)
            {

                _reference.СтрокиСправочника.Clear();
                Save();
            }

        }

        public void Update(IProgressVisualizer visualizer, IServiceFactory factory)
        {
            if (visualizer.CancelReqested)
                throw new AbortOperationExeption();

            using (var ws = factory.GetService())
            {
                Идентификатор guid = IdentityFactory.GetIdentity();

                visualizer.SetProgressText("Обновление справочника");
                visualizer.ReportProgress(1, 0);
                try
                {
                    factory.SetVisualisation(visualizer);
                    // An empty local reference requests changes since 1 January 2001, which
                    // amounts to the full book. Otherwise only changes after the last stored
                    // update date are requested.
                    Справочник changes = ws.ПолучитьОбновленияСправочника(guid, ServiceHelper.isEmpty(_reference) ? new DateTime(2001, 1, 1) : _reference.ДатаОбновления);
                    visualizer.ReportProgress(1, 0);
                    visualizer.SetProgressText("Распаковка справочника");
                    // An empty local copy is simply replaced by the server result; otherwise the
                    // changes are merged into the existing object.
                    _reference = ServiceHelper.isEmpty(_reference) ? changes : MergeReference2(_reference, changes, visualizer);
                    
                    visualizer.ReportProgress(1, 1);
                }
                catch (Exception ex)
                {
                    throw ServerExceptionFactory.Create(ex);
                }
            }
            Save();

            if (visualizer.CancelReqested)
                throw new AbortOperationExeption();
        }

       

        /// <summary>
        /// Метод объединения справочников таким образом, чтобы элементы обоих справочников не пересекались
        /// </summary>
        /// <param name="reference1">Справочник, в который стоит слить излишки</param>
        public static Справочник MergeReference2(Справочник reference1,Справочник reference2, IProgressVisualizer visualizer)
        {
            if (reference1 == null)
                throw new ArgumentNullException("reference1");
            if(reference2 == null)
                throw new ArgumentNullException("reference2");

            // This is a left join: every row of reference1 is kept in order and swapped for the
            // reference2 row with the same Код when one exists. For example, reference1 codes A, B
            // and reference2 codes B', C give A, B' here.
            var updatedRows = from itemR1 in reference1.СтрокиСправочника
                              join itemR2 in reference2.СтрокиСправочника on itemR1.Код equals itemR2.Код into tmp
                              from last in tmp.DefaultIfEmpty()
                              select last ?? itemR1;

            // These are the rows of reference2 whose Код is absent from reference1; with the
            // example above this yields C.
            var addedRows = (from itemR2 in reference2.СтрокиСправочника
                             join itemR1 in reference1.СтрокиСправочника on itemR2.Код equals itemR1.Код into tmp
                             from last in tmp.DefaultIfEmpty()
                             select new
                             {
                                 itemR2,
                                 tmp,last
                             }).Where(a => a.last == null).Select(a => a.itemR2);

            // Union by Код appends the new rows after the updated ones and keeps only the first
            // row per code, giving A, B', C in the example. reference1 is changed in place and
            // returned, and it takes reference2's update date for the next incremental request.
            reference1.СтрокиСправочника = updatedRows.Union<СтрокаСправочника>(addedRows, new ReferenceItemComparer()).ToList<СтрокаСправочника>();
                reference1.ДатаОбновления = reference2.ДатаОбновления;
            return reference1;
        }

        public static Справочник MergeReference(Справочник reference1, Справочник reference2, IProgressVisualizer visualizer)
        {
            // This method always throws; MergeReference2 is the merge that Update calls.
            throw new Exception("Dont use this");
        }

        public void Initialize()
        {
            if (_isInitialize)
                return;

            Load();
            _isInitialize = true;
        }

        private bool _isInitialize;

        public bool isInitialize
        {
            get { return _isInitialize; }
        }
    }


}
