using System;
using System.ComponentModel;
using InternetOrder.DomainObject;

namespace InternetOrder
{
	/// <summary>
	/// Complaint list row. Comment and closing date are read from and written to the wrapped
	/// complaint; number and status are kept only in this row.
	/// </summary>
	public class ComplaintListItem : INotifyPropertyChanged
	{
		private ComplaintStatus _status;
		private DateTime _date;
		private ComplaintView _complaint;
		
		public ComplaintListItem(ComplaintView complaint)
		{
			_complaint = complaint;
		}

		public string ComplaintNumber { get; set; }

		public ComplaintStatus Status
		{
			get { return _status; }
			set {
				_status = value;
				NotifyPropertyChanged("Status");
			}
		}
		
		public string Comment
		{
			get { return _complaint == null ? "" : _complaint.Complaint.Коментарий; }
			set {
				// With no complaint the page's comment box has nothing to write to.
				if (_complaint == null) return;
				_complaint.Complaint.Коментарий = value;
				NotifyPropertyChanged("Comment");
			}
		}
		
		public string EndDate
		{
			get { 
				// DateTime.MinValue means the complaint is not closed yet, and it shows as an
				// empty string, as does no complaint at all (empty list or just deleted).
				if (_complaint == null || _complaint.Complaint.ДатаЗакрытия == DateTime.MinValue) return "";
				return _complaint.Complaint.ДатаЗакрытия.ToString("dd.MM.yyyy"); }
		}

		public event PropertyChangedEventHandler PropertyChanged;
		
		private void NotifyPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

	}
}
