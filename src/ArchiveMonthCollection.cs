/*
 * Keeps archived claims grouped by calendar month in an XML-serializable, bindable list. Each
 * month holds its claims newest first, and the collection finds or creates the month for the
 * current date.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;

namespace InternetOrder
{
    [Serializable]
    [XmlRoot("ArchiveMonth")]
    public class ArchiveMonth
    {
        [XmlArray("Items")]
        public ArchiveClaimCollections Items = new ArchiveClaimCollections();
        public ArchiveMonth()
        {

        }

        public ArchiveMonth(DateTime date):this()
        {
            Date = date;
        }

        [XmlElement("Дата", DataType = "dateTime")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Inserting at index 0 puts the most recently added claim first in Items.
        /// </summary>
        public void Add(ArchiveClaim claim)
        {
            Items.Insert(0, claim);
        }

    }

    
    [XmlRoot("ArchiveMonthCollection")]
    public class ArchiveMonthCollection : BindingList<ArchiveMonth>
    {
        
        public ArchiveMonthCollection() : base()
        {
        }

        /// <summary>
        /// First throws when no month matches the current year and month. The catch then creates
        /// that month and inserts it at the front, so reading this getter can change the
        /// collection.
        /// </summary>
        public ArchiveMonth CurrentMonth
        {
            get {
                ArchiveMonth month = null;
                try
                {
                    month = this.First(a => a.Date.Year == DateTime.Now.Year && a.Date.Month == DateTime.Now.Month);
                }
                catch (Exception)
                {
                    if (month == null)
                    {
                        month = new ArchiveMonth(DateTime.Now);
                        this.Insert(0, month);
                    }

                }

                return month;
            }
        }

    }
}
