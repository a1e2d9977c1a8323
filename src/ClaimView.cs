/*
 * Wraps a claim for display and binding, and compares its line prices with the price list held by
 * the price controller by joining lines on product code. FixPrice snapshots the differing lines
 * before it copies every matched price into the claim and recomputes the total, so GetChangedRows
 * still reports what changed afterwards. A second constructor builds an invoice-style view with
 * its own id, date, bindable row list and fixed original date. Equality compares claim codes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using InternetOrder.Interface;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    /// <summary>
    /// Класс обертка для Заявки.
    /// OriginalDate keeps the date given to the constructor, while InvoiceDate can be changed
    /// later.
    /// </summary>
    public class ClaimView : INotifyPropertyChanged, IClaimView
    {
        private Заявка _claim;
        private bool _selected;

        public Заявка Claim
        {
            get { return _claim; }
            set { _claim = value; }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        /// <summary>
        /// Snapshot of the claim lines whose price differed from the price list at the last
        /// SetTmpPriceRows call; it starts empty and is replaced, not merged, on each call.
        /// </summary>
        private List<СтрокаТаблицы> _changedRows = new List<СтрокаТаблицы>();

        public ClaimView()
        {
        }

        public ClaimView(Заявка claim)
        {
            _claim = claim;
        }

        /// <summary>
        /// The explicit cast allocates a new wrapper each time, so two casts of the same claim give
        /// distinct objects that still compare equal through Equals.
        /// </summary>
        public static explicit operator ClaimView(Заявка claim)
        {
            return new ClaimView(claim);
        }

        public static implicit operator Заявка(ClaimView claim)
        {
            return claim.Claim;
        }

        /// <summary>
        /// Lines whose product code is not in the price list drop out of the join, so only lines
        /// present in both lists with different prices are kept; if either list is missing, the
        /// previous snapshot stays unchanged.
        /// </summary>
        public void SetTmpPriceRows()
        {
            if ((PriceDataController.Instance.Price != null) && (_claim.СтрокиДокумента != null))
            {
                var changedRows = (from cl in _claim.СтрокиДокумента
                                   join pr in PriceDataController.Instance.Price.СтрокиПрайса on cl.КодТовара equals pr.КодТовара
                                   select new { cl, pr }
                                   into a
                                   where a.cl.Цена != a.pr.Цена
                                   select a.cl
                                   ).ToList();
                _changedRows = changedRows;
            }
        }

        /// <summary>
        /// Uses the same join as SetTmpPriceRows but does not store the result. A claim line priced
        /// 100 whose product costs 110 in the price list makes this return true; no price list or
        /// no claim lines gives false.
        /// </summary>
        public bool CheckClaimForChangePrice()
        {
            if ((PriceDataController.Instance.Price != null) && (_claim.СтрокиДокумента != null))
            {
                var changedRows = (from cl in _claim.СтрокиДокумента
                                   join pr in PriceDataController.Instance.Price.СтрокиПрайса on cl.КодТовара equals pr.КодТовара
                                   select new { cl, pr }
                                       into a
                                       where a.cl.Цена != a.pr.Цена
                                       select a.cl
                                       ).ToList();
                if (changedRows.Count() == 0) return false;
                return true;
            }
            return false;
        }

        public void FixPrice()
        {
            if ((PriceDataController.Instance.Price != null) && (_claim != null) && (_claim.СтрокиДокумента != null))
            {
                // The snapshot must be taken before prices are overwritten below, because
                // afterwards every matched line equals its price-list price and the comparison
                // would find nothing.
                SetTmpPriceRows();
                var priceItems = from cl in _claim.СтрокиДокумента
                                 join pr in PriceDataController.Instance.Price.СтрокиПрайса on cl.КодТовара equals pr.КодТовара
                                 select new {cl, pr};
                foreach (var pair in priceItems)
                {
                    pair.cl.Цена = pair.pr.Цена;
                }
                ClaimHelper.UpdateTotalAmmount(_claim);
            }
        }

        public List<СтрокаТаблицы> GetChangedRows()
        {
            // Refreshes the snapshot only while differences still exist; after FixPrice nothing
            // differs, so the snapshot taken by FixPrice is returned unchanged.
            if (CheckClaimForChangePrice())
                SetTmpPriceRows();
            return _changedRows;
        }

        public override bool Equals(object obj)
        {
            if (obj is ClaimView)
            {
                return ((ClaimView)obj)._claim.КодЗаявки == _claim.КодЗаявки;
            }
            return base.Equals(obj);
        }

        #region Construct

        public ClaimView(int invoiceId, DateTime invoiceDate)
        {
            _invoiceId = invoiceId;
            _invoiceDate = invoiceDate;
            Rows = new SortableBindingList<IRowView>();
            _originalDate = invoiceDate;
        }


        #endregion

        #region Fields
        private int _invoiceId;
        private DateTime _invoiceDate;
        private readonly DateTime _originalDate;
        #endregion

        #region Properties

        public int InvoiceId {
            get { return _invoiceId; }
            set
            {
                // Setting an equal value raises no PropertyChanged.
                if (_invoiceId != value)
                {
                    _invoiceId = value;
                    OnPropertyChanged("InvoiceId");
                }
            }
        }
        public DateTime InvoiceDate {
            get { return _invoiceDate; }
            set
            {
                if (_invoiceDate != value)
                {
                    _invoiceDate = value;
                    OnPropertyChanged("InvoiceDate");
                }
            }
        }



        [XmlIgnore]
        public SortableBindingList<IRowView> Rows { get; set; }

        #endregion

        #region IChangeNotifyMembers

        public void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion


        /// <summary>
        /// Looks up a row by a key made of "Зак" followed by dot-separated parts whose last part is
        /// a line number. For example, "Зак1.5" becomes "1.5", splits into "1" and "5", and returns
        /// the row with LineNumber 5, or null if there is none. Keys with another prefix or a
        /// non-numeric last part return null.
        /// </summary>
        public IRowView this[string value]
        {
            get
            {
                if (value.StartsWith("Зак"))
                {
                    var name = value.Substring(3);
                    var splits = name.Split('.');
                    int line_number;
                    if (int.TryParse(splits.Last(), out line_number))
                    {
                        return Rows.FirstOrDefault(i => i.LineNumber == line_number);
                    } 
                }
                return null;
            }
        }


        public DateTime OriginalDate
        {
            get { return _originalDate; }
        }
    }
}
