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
    public class ComplaintRowView: IComplaintRowView
    {
        private СтрокаТаблицыДанныхНакладной _bill;
        private СтрокаПретензии _complaint;
        private ComplaintRelation _relation;
        private int _count;
        private string _guid;
        

        /// <summary>
        /// Instantiates a new instance of the <see cref="ComplaintRowView"/> class.
        /// </summary>
        public ComplaintRowView() { }

        /// <summary>
        /// Instantiates a new instance of the <see cref="ComplaintRowView"/> class.
        /// </summary>
        /// <param name="complaintRelation">The complaint relation.</param>
        /// <param name="bill">The bill.</param>
        /// <param name="complaint">The complaint.</param>
        public ComplaintRowView(ComplaintRelation complaintRelation, СтрокаТаблицыДанныхНакладной bill, СтрокаПретензии complaint)        
        {           
            // Only the bill row is required, since every getter reads it. The complaint row may be
            // null, and then Count returns null.
            if(bill == null)
                throw new ArgumentNullException("bills");
            if(complaintRelation == null)
                throw new ArgumentNullException("complaintRelation");


            _bill = bill;
            _complaint = complaint;
            _relation = complaintRelation;
            // Each instance takes its own code from IdentityFactory.GetClaimCode.
            _guid = IdentityFactory.GetClaimCode();
            // The complaint row passed in is changed here: its series is overwritten with the bill
            // row's serial number.
            if (_complaint != null) _complaint.Серия = _bill.СерийныйНомер;
        }

        /// <summary>
        /// This view always reports no changed columns, and assigned lists are dropped.
        /// </summary>
        public List<string> ModifyProperty 
        { 
            get { return new List<string>(); }
            set { }
        }

        [DisplayName("Код")]
        public int Arcticle { get { return _bill.Артикул; } }

        [DisplayName("Наименование")]
        public string Name { get { return _bill.НоменклатураНаименование; } }

        [DisplayName("Причина")]
        public string TypesOfComplaint
        {
            get { return _relation.GetReason(_complaint); }
            set
            {
                _complaint = _relation.SetReason(_complaint, _bill, value);
                // A null or "Нет" reason removes the line, so the view then holds none.
                if (value == null || value == "Нет") _complaint = null;
            }
        }

        [DisplayName("Количество")]
        public int? Count
        {
            get
            {
                if (_complaint == null) 
                    return null;
                // A quantity of 0 is shown as an empty cell rather than "0".
                if (_complaint.Количество == 0)
                    return null;
                return _complaint.Количество; 
            }
            set
            {
                // The row returned by SetQuantity replaces the held one; a quantity of 0 removes
                // the line, so the view then holds none.
                _complaint = _relation.SetQuantity(_complaint, _bill, value);
                if (value == 0) _complaint = null;
            }
        }

        [DisplayName("Комментарий")]
        public string Comment
        {
            get {
                return _relation.GetComment(_complaint);
            }
            set
            {
                _complaint = _relation.SetComment(_complaint, _bill, value);
            }
        }    
    }
}
