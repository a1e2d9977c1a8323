/*
 * Contract for the complaint controller: the complaint list, the complaint being edited, change
 * events for edit, item and list, and operations to load, save, clear, delete, create from a bill
 * number or bill data, send and update.
 */
using System;
using System.Collections.Generic;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public interface IComplaintController
    {
        ComplaintList AllComplaints { get; set; }
        void Clear();
        ComplaintView Complaint { get; set; }
        event EventHandler ComplaintEditChange;
        ComplaintListItem ComplaintItem { get; }
        event EventHandler ComplaintItemChange;
        event EventHandler ComplaintListChange;
        void DeleteComplaint();
        IList<IComplaintRowView> GetRowComplaint { get; }
        void LastTeenComplaints();
        void Load();
        void Initialize();
        void NewComplaint(string billNumber);
        void NewComplaint(ДанныеНакладной bill);
        void Save();
        void SendComplaints(IProgressVisualizer visualiser, IServiceFactory factory);
        /// <summary>
        /// Returns a bool, unlike SendComplaints, so callers can tell an outcome from the update.
        /// </summary>
        bool UpdateComplaints(IProgressVisualizer visualizer, IServiceFactory factory);
    }
}
