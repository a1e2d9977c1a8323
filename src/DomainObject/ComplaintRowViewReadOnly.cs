/*
 * Gives a display-only view of one bill line and its complaint line. Code and name come from the
 * bill line, reason and comment come through the relation object, and the count comes from the
 * complaint line. Every property is marked read-only and its setter discards the value, so a bound
 * grid can show the data but not change it. ModifyProperty carries the caller's list of changed
 * column names.
 */
using System;
using System.Collections.Generic;
using InternetOrder.ru.lannovan_omsk.server1c;
using System.ComponentModel;
using System.Xml.Serialization;


namespace InternetOrder.DomainObject
{
    /// <summary>
    /// Задает свойство строки претензии.
    ///
    /// Класс представляет погранцию между бизнес-логикой представления и остальной частью программы
    ///
    /// </summary>
    public class ComplaintRowViewReadOnly : IComplaintRowView
    {
        private СтрокаТаблицыДанныхНакладной _bill;
        private СтрокаПретензии _complaint;
        private ComplaintRelation _relation;

        private int _count;
        
        /// <summary>
        /// Instantiates a new instance of the <see cref="ComplaintRowViewReadOnly"/> class.
        /// </summary>
        public ComplaintRowViewReadOnly() { }

        /// <summary>
        /// Instantiates a new instance of the <see cref="ComplaintRowViewReadOnly"/> class.
        /// </summary>
        /// <param name="complaintRelation">The complaint relation.</param>
        /// <param name="bill">The bill.</param>
        /// <param name="complaint">The complaint.</param>
        public ComplaintRowViewReadOnly(ComplaintRelation complaintRelation, СтрокаТаблицыДанныхНакладной bill, СтрокаПретензии complaint, List<string> _listChangedProperty)        
        {           
            // The bill line and the relation are required. The complaint line may be null when
            // nothing is claimed for this bill line.
            if(bill == null)
                throw new ArgumentNullException("bills");
            if(complaintRelation == null)
                throw new ArgumentNullException("complaintRelation");
            _bill = bill;
            _complaint = complaint;
            _relation = complaintRelation;
            // Copies the bill line's serial number into the complaint line itself, which changes
            // the object the caller passed in.
            if(_complaint != null) _complaint.Серия = _bill.СерийныйНомер;
            // Stores the caller's list as given; GetModifyRow in ComplaintView produces names such
            // as "Comment" and "Count".
            ModifyProperty = _listChangedProperty;
        }

        public List<string> ModifyProperty { get; set; }

        [DisplayName("Код")]
        [ReadOnly(true)]
        public int Arcticle { get { return _bill.Артикул; } }

        [DisplayName("Наименование")]
        [ReadOnly(true)]
        public string Name { get { return _bill.НоменклатураНаименование; } }

        [DisplayName("Причина")]
        [ReadOnly(true)]
        public string TypesOfComplaint
        {
            get { return _relation.GetReason(_complaint); }
            set { }
        }

        [DisplayName("Количество")]
        [ReadOnly(true)]
        public int? Count
        {
            get
            {
                // Both a missing line and a zero quantity give null, so the cell shows blank
                // rather than 0.
                if (_complaint == null) 
                    return null;
                if (_complaint.Количество == 0)
                    return null;
                return _complaint.Количество;
            }
            set { }
        }

        [DisplayName("Комментарий")]
        [ReadOnly(true)]
        public string Comment
        {
            get {
                return _relation.GetComment(_complaint);
            }
            set { }
        }
    }
}
