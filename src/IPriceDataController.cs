/*
 * Adds the current Прайс, a write-only TimerWorker flag, and events for price change, update and
 * old-price expiry to the data controller lifecycle.
 */
using System;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public interface IPriceDataController : IDataController
    {
        Прайс Price { get; }
        bool TimerWorker { set; }
        event EventHandler<object, EventArgs> PriceChanged;
        event EventHandler PriceUpdated;
        event EventHandler<ElapsedOldPriceArgs> ElapsedOldPrice;
    }
}
