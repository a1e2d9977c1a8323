using System;
using System.ComponentModel;
using System.Linq;
using InternetOrder.Interface;

namespace InternetOrder
{
    /// <summary>
    /// OriginalDate keeps the date given to the constructor, while InvoiceDate can be changed
    /// later.
    /// </summary>
    public class ClaimView : INotifyPropertyChanged, IClaimView
    {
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
                // PropertyChanged is raised only when the value actually changes.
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
