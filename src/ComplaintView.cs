/*
 * Wraps a complaint and its bill for display and editing, and raises PropertyChanged when the
 * status or comment changes so bound controls refresh. Replacing the complaint keeps the previous
 * one, which GetModifyRow compares against to list the changed columns of a line. Equals compares
 * complaints by their fields and lines rather than by reference. ToString gives the bill number
 * with a status suffix. The constructor that takes a complaint and a bill starts the status at
 * NotSended. The parameterless one leaves Complaint and Bill null, so the complaint-backed
 * properties and ToString need both set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    /// <summary>
    /// Описывает поведение объекта Претензия.
    ///
    /// Класс представляет погранцию между хранилищем данных и код приложения.
    ///
    /// </summary>
    public class ComplaintView:INotifyPropertyChanged
    {
        #region Fileds

        /// <summary>
        /// The display status is held only in this object and is not written into the complaint.
        /// </summary>
        DomainObject.ComplaintStatus _status;
        DateTime _date;
        Претензия _complaint;
        /// <summary>
        /// Holds the complaint from before the last assignment to Complaint. It stays null until
        /// that property has been set a second time.
        /// </summary>
        Претензия _oldComplaint;
        public ДанныеНакладной Bill;

        #endregion
        #region Свойства

        /// <summary>
        /// Gets the complaint number.
        /// </summary>
        /// <value>The complaint number.</value>
        public string ComplaintNumber
        {
            get
            {
                return Complaint.КодПретензии; 
            }           
        }

        public Претензия Complaint
        {
            get { return _complaint; }
            set 
            { 
                // Saving the current value before replacing it lets GetModifyRow see the earlier
                // lines; on the first assignment this stores null.
                _oldComplaint = _complaint; 
                _complaint = value; 
            }
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public DomainObject.ComplaintStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                NotifyPropertyChanged("Status");
            }
        }

        /// <summary>
        /// Gets the create date Complaint.
        /// </summary>
        /// <value>The create date.</value>
        public DateTime CreateDate
        {
            get { return Complaint.ДатаСоздания; }
        }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>The comment.</value>
        public string Comment
        {
            get
            {
                return Complaint.Коментарий;
            }
            set
            {
                // The comment is stored on the wrapped complaint itself, not in this view.
                Complaint.Коментарий = value;
                NotifyPropertyChanged("Comment");
            }
        }

        #endregion 

        #region Constructor

        /// <summary>
        /// Инициализирует экземпляр класса <see cref="ComplaintView"/>.
        /// </summary>
        public ComplaintView() { }

        /// <summary>
        /// Instantiates a new instance of the <see cref="ComplaintView"/> class.
        /// </summary>
        /// <param name="_complaint">The _complaint.</param>
        /// <param name="_bill">The _bill.</param>
        public ComplaintView(Претензия _complaint, ДанныеНакладной _bill)
        {
            Complaint = _complaint;
            Bill = _bill;
            Status = DomainObject.ComplaintStatus.NotSended;
        }
        #endregion

        #region ToString

        public override string ToString()
        {
            string status = "";
            // Statuses without a case here add no suffix. For example, a bill numbered 1234 with
            // status Sended shows "1234 (отпр)".
            switch (_status)
            {
                case DomainObject.ComplaintStatus.NotSended:
                    status = " (неотпр.)";
                    break;
                case DomainObject.ComplaintStatus.Sended:
                    status = " (отпр)";
                    break;
                case DomainObject.ComplaintStatus.Accept:
                    status = " (принято)";
                    break;
                case DomainObject.ComplaintStatus.Expedition:
                    status = " (в экспедиции)";
                    break;
                case DomainObject.ComplaintStatus.InWork:
                    status = " (в работе)";
                    break;
                case DomainObject.ComplaintStatus.Done:
                    status = " (завершено)";
                    break;
            }

            return Bill.ДокументНомер + status;

        }


        #endregion

        #region Equals
        public override bool Equals(object _equalComplaint)
        {
            // A view is compared through its complaint, so two views are equal when their
            // complaints match by the rules below.
            if (_equalComplaint is ComplaintView)
                return this.Equals(((ComplaintView)_equalComplaint).Complaint);
            else
                if (_equalComplaint is Претензия)
                {
                    Претензия other = _equalComplaint as Претензия;
                    // The line count and the comment, status, closing date, account number and
                    // deletion mark must all match. The creation date and complaint code are not
                    // compared.
                    if (other.СтрокиПретензии.Count == this.Complaint.СтрокиПретензии.Count
                        && other.Коментарий == this.Complaint.Коментарий
                        && other.Статус == this.Complaint.Статус
                        && other.ДатаЗакрытия == this.Complaint.ДатаЗакрытия
                        && other.НомерСчета == this.Complaint.НомерСчета
                        && other.ПометкаУдаления == this.Complaint.ПометкаУдаления)
                    {
                        foreach (var item in other.СтрокиПретензии)
                        {
                            // Each line of the other complaint needs a line here with the same
                            // product code, quantity, comment, reason and series; line order does
                            // not matter. For example, lines (code 5, qty 2) and (code 7, qty 1)
                            // match the same lines in reverse order.
                            if (this.Complaint.СтрокиПретензии.FindIndex(i =>
                                i.КодТовара == item.КодТовара &&
                                i.Количество == item.Количество &&
                                i.Коментарий == item.Коментарий &&
                                i.Причина == item.Причина &&
                                i.Серия == item.Серия) == -1)
                                return false;
                        }
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return base.Equals(_equalComplaint);
        }
        #endregion

        /// <summary>
        /// Lists the columns of the given line that differ from lines with the same product code in
        /// the previous complaint, named "Comment" or "Count".
        /// </summary>
        public List<string> GetModifyRow(СтрокаПретензии _itemComplaintRow)
        {
            List<string> columnForModify = new List<string>();
            // With no previous complaint, nothing counts as changed and the list is empty.
            if (_oldComplaint == null) return columnForModify;
            IEnumerable<СтрокаПретензии> _listComplaintRows =
                _oldComplaint.СтрокиПретензии.Where(rowItem => rowItem.КодТовара == _itemComplaintRow.КодТовара);
            foreach (СтрокаПретензии _neededItem in _listComplaintRows)
            {
                // Every public property is read by name from both lines, but only comment and
                // quantity differences are reported, so a changed reason or series adds nothing.
                // If several earlier lines share the code, each is compared, so a column name can
                // appear more than once. Example: earlier quantity 2, new quantity 3 and the same
                // comment gives ["Count"].
                foreach (var property in _neededItem.GetType().GetProperties())
                {
                    var valueInterface = _itemComplaintRow.GetType().GetProperty(property.Name).GetValue(_itemComplaintRow, null);
                    var valueLocal = _neededItem.GetType().GetProperty(property.Name).GetValue(_neededItem, null);
                    if (!object.Equals(valueInterface, valueLocal))
                    {
                        switch (property.Name)
                        {
                            case "Коментарий":
                                columnForModify.Add("Comment");
                                break;
                            case "Количество":
                                columnForModify.Add("Count");
                                break;
                            case  "Причина":
                            default:
                            break;
                        }                        
                    }

                }                
            }

            return columnForModify;
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            // This check is needed because the event is null while nothing is subscribed.
            if (PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
