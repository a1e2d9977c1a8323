/*
 * Holds the current price list in a lazily created shared instance, loading it from DataStorage,
 * saving it there and refreshing it from the web service. Initialize loads the stored price once.
 * Update replaces it with the server's copy, raises PriceChanged and PriceUpdated, then saves.
 * Clear empties it and raises PriceChanged. An optional timer checks the price date on a
 * thread-pool thread and raises ElapsedOldPrice once the price is at least a day old.
 */
using System;
using System.Collections.Generic;
using InternetOrder.ru.lannovan_omsk.server1c;
using System.Threading;

namespace InternetOrder
{
    public class PriceDataController : IPriceDataController, IDataController
    {
        private PriceDataController()
        {
        }

        private static IPriceDataController _instance = null;

        private static readonly object PriceChangedEvent = new object();
        private readonly System.ComponentModel.EventHandlerList _events = new System.ComponentModel.EventHandlerList();

        private Прайс _price;

        public Прайс Price
        {
            get { return _price; }
        }

        public void Save()
        {

            if(_price != null)
            DataStorage.Instance.Save(_price);
        }


        /// <summary>
        /// DataStorage yields null on a missing or unreadable file, so an empty price with an empty
        /// row list is created instead, keeping Price and its rows non-null for later callers.
        /// </summary>
        public void Load()
        {
            _price = (Прайс)DataStorage.Instance.Load(typeof(Прайс));
            if (_price == null)
            {
                _price = new Прайс();
                _price.СтрокиПрайса = new List<СтрокаПрайса>();
            }
        }

        public void Clear()
        {
            if (_price != null && _price.СтрокиПрайса != null)
            {
                _price.СтрокиПрайса.Clear();
                // Resetting the date to DateTime.MinValue makes the price look very old to the
                // expiry check.
                _price.ДатаПрайса = DateTime.MinValue;
                Save();
                NotifyPriceChanged();
            }

        }

        public void Initialize()
        {
            if (_isInitialize)
                return;

            _isInitialize = true;
            Load();

            _isInitialize = true;
        }


        
        private bool _isInitialize;

        public bool isInitialize
        {
            get { return _isInitialize; }
        }

       
        /// <summary>
        /// Cancellation is checked before contacting the server and again after saving, so a cancel
        /// requested during the download still keeps and saves the new price.
        /// </summary>
        public void Update(IProgressVisualizer visualizer,IServiceFactory factory)
        {
            if (visualizer.CancelReqested)
                throw new AbortOperationExeption();

            visualizer.SetProgressText("Обновление прайса");
            using (var ws = factory.GetService())
            {
                Идентификатор guid = IdentityFactory.GetIdentity();
                try
                {
                    visualizer.ReportProgress(1, 0);
                    _price = ws.ПолучитьПрайс(guid);
                    
                    visualizer.ReportProgress(1, 1);
                }
                catch (Exception ex)
                {
                    // ServerExceptionFactory converts any fetch failure, which is then rethrown.
                    // Because _price is assigned only on success, the previous price stays, and
                    // nothing is raised or saved.
                    throw ServerExceptionFactory.Create(ex);
                }
            }
            NotifyPriceChanged();
            NotifyPriceUpdated();
            Save();

            if (visualizer.CancelReqested)
                throw new AbortOperationExeption();
        }


        public event EventHandler<object, System.EventArgs> PriceChanged
        {
            add { this._events.AddHandler(PriceChangedEvent, value); }
            remove { this._events.RemoveHandler(PriceChangedEvent, value); }
        }

        private EventHandler<ElapsedOldPriceArgs> _OnElapsedOldPrice;

        public event EventHandler<ElapsedOldPriceArgs> ElapsedOldPrice
        {
            add { _OnElapsedOldPrice += value; }
            remove { _OnElapsedOldPrice -= value; }
        }

        private System.EventHandler _OnPriceUpdated;

        public event System.EventHandler PriceUpdated
        {
            add { _OnPriceUpdated += value; }
            remove { _OnPriceUpdated -= value; }
        }


        public bool TimerWorker
        {
            set
            {
                // The first check runs immediately (due time 0) and then every 180 minutes.
                // Passing false disposes the current timer, so it must have been started before.
                if (value) _expiredTimer = new Timer(state => NotifyElapsedOldPrice(), true, 0,(int)TimeSpan.FromMinutes(180).TotalMilliseconds);
                else _expiredTimer.Dispose();
            }
        }

        private void NotifyPriceUpdated()
        {
            if (_OnPriceUpdated != null)
                _OnPriceUpdated(this, new EventArgs());
        }

        private Timer _expiredTimer;
        private void NotifyElapsedOldPrice()
        {
            // Only whole days count. A price dated 30 hours ago gives Days = 1 and raises the
            // event, while one dated 23 hours ago gives 0 and stays silent.
            var priceAge = DateTime.Now - Price.ДатаПрайса;
            if (_OnElapsedOldPrice != null && priceAge.Days >= 1)
                _OnElapsedOldPrice(new ElapsedOldPriceArgs(priceAge.Days, Price.ДатаПрайса));
        }

        private void NotifyPriceChanged()
        {
            // PriceChanged handlers live in the EventHandlerList under the PriceChangedEvent key,
            // so they are fetched from there rather than from a delegate field.
            EventHandler<object, System.EventArgs> eventHandler = (EventHandler<object, System.EventArgs>)this._events[PriceChangedEvent];
            if (eventHandler == null)
                return;
            eventHandler(this, System.EventArgs.Empty);
        }



        #region static instance

        public static IPriceDataController Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PriceDataController();
                }

                return _instance;
            }
        }
        #endregion

    }
}
