/*
 * Holds one archived Заявка together with its shipments, invoice data (ДанныеНакладной) and
 * rejection document, and raises PropertyChanged so bound views can refresh. The bill list belongs
 * to this object. RefreshBills replaces its contents, and AddBill merges incoming bills by
 * ДокументНомер. GetRowsViewRejection joins the rejection lines with the reference catalogue from
 * ReferenceDataController to build sortable display rows, so Rejection must be set before it is
 * called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using InternetOrder.ru.lannovan_omsk.server1c;



namespace InternetOrder
{
    public class ArchiveClaim 
        : INotifyPropertyChanged

    {
        #region Fields

        private Заявка _claim;
        private Дефектура _rejection;
        private List<ДанныеНакладной> _bills;

        #endregion

        #region Construct

        /// <summary>
        /// Chains with a null claim, but the shipment and bill lists are still created empty.
        /// </summary>
        public ArchiveClaim() : this(null) { }

        public ArchiveClaim(Заявка claim)
        {
            _claim = claim;
            Shipments = new List<Отгрузка>();
            _bills = new List<ДанныеНакладной>();
            _rejection = null;
        }

        #endregion

        #region Properties

        public Заявка Claim { get { return _claim; }
            set
            {
                _claim = value;
                NotifyPropertyChanged("Claim");
            }
        }

        public List<ДанныеНакладной> Bills
        {
            get { return _bills; }
            set
            {
                _bills = value;
                NotifyPropertyChanged("Bills");
            }
        }

        /// <summary>
        /// This is an auto-property, so assigning it raises no PropertyChanged, unlike Claim, Bills
        /// and Rejection. AddShipment recreates the list if it was set to null.
        /// </summary>
        public List<Отгрузка> Shipments { get; set; }

        public Дефектура Rejection
        {
            get { return _rejection; }
            set
            {
                _rejection = value;
                NotifyPropertyChanged("Rejection");
            }
        }

        #endregion

        public void AddShipment(Отгрузка shipment)
        {
            if (Shipments == null)
            {
                Shipments = new List<Отгрузка>();
            }

            Shipments.Add(shipment);
            NotifyPropertyChanged("Shipments");
        }


        

        public void RefreshBills(IEnumerable<ДанныеНакладной> bills)
        {
            // Null or empty input leaves the current bills untouched and raises no notification,
            // so an empty refresh cannot wipe the list.
            if (bills != null && bills.Any())
            {
                _bills.Clear();

                foreach (var the_bill in bills)
	            {
                    // A null line array is replaced with an empty one so readers can enumerate
                    // lines without null checks. This mutates the caller's object.
                    if (the_bill.СтрокиДокумента==null)
                    {
                        the_bill.СтрокиДокумента = new СтрокаТаблицыДанныхНакладной[0];
                    }
                    _bills.Add(the_bill);
	            }
                NotifyPropertyChanged("Bills");
            }
        }

        public void AddBill(ДанныеНакладной[] bills)
        {

            if (_bills != null)
            {
                var billsarray= bills.ToArray();

                foreach (var bill in billsarray)
	            {
                    if (bill.СтрокиДокумента==null)
                    {
                        bill.СтрокиДокумента = new СтрокаТаблицыДанныхНакладной[0];
                    }
                    // Merges by ДокументНомер. For example, existing bills A and B plus incoming
                    // B' and C give A, B', C, and the replaced bill moves to the end.
                    if (!_bills.Any(item => item.ДокументНомер==bill.ДокументНомер))
	                {
                        _bills.Add(bill); 
	                }
                    else
                    {
                        // Removes every existing bill with that number, not just the first.
                        _bills.RemoveAll((item)=>item.ДокументНомер==bill.ДокументНомер);
                        _bills.Add(bill);
                    }
	            }
            }
            // Raised even when _bills is null and nothing was merged.
            NotifyPropertyChanged("Bills");
        }

        public IList<IArchiveRowView> GetRowsViewRejection()
        {
            // This is an inner join. Rejection lines whose КодТовара has no matching Код in the
            // reference are dropped, and a code matching several reference rows yields several
            // rows.
            return new SortableBindingList<IArchiveRowView>((from rj in _rejection.СтрокиДокумента
                                   join gl in ReferenceDataController.Instance.Reference.СтрокиСправочника on rj.КодТовара equals gl.Код
                                   select new ArchiveRowView(gl, rj)).Cast<IArchiveRowView>().ToList());
        }

        public void ClearShipments()
        {
            if (Shipments!=null)
            {
                Shipments.Clear();
                NotifyPropertyChanged("Shipments");
            }
        }

        /// <summary>
        /// Empties the list in place, or creates one if it is null. Unlike ClearShipments, it
        /// raises no notification.
        /// </summary>
        public void ClearBills()
        {
            if (_bills != null)
            {
                _bills.Clear();
                return;
            }
            _bills = new List<ДанныеНакладной>();
        }

        #region IChangeNotifyMembers

        private void NotifyPropertyChanged(String propertyName)
        {
            // Skips raising the event when no handler is subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
