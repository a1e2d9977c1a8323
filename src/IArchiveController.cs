/*
 * Contract for the object that holds working and archived claims, month and bill collections, and
 * the row views built for them. Long-running operations take an IProgressVisualizer, and several
 * also take an IServiceFactory, so callers supply both progress display and service creation.
 * Results are also delivered through events for received bills, rejections, certificate bitmaps
 * and the product list for a serial number. Initialize, Save, Clear and ClearArchive manage the
 * stored state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{

    public interface IArchiveController
    {
        ArchiveClaimCollections WorkClaims { get; }
        ArchiveMonthCollection ArchiveMonth { get; }
        ArchiveBillsCollection ArchiveBills { get; }
        IList<ArchiveClaim> UpdateArchive(IProgressVisualizer visualizer, IServiceFactory facroty);
        IList<IArchiveRowView> ArchiveRows { get; set; }
        IList<IRegisterCertificatesView> RegesterSertificatesRows { get; }
        void AddWorkClaim(Заявка claim);
        void PushClaimToArchive(ArchiveClaim claim);
        void ClearArchive();
        void Clear();
        void Initialize();
        void Save();
        ArchiveNodeItem ArchiveItem { get; set; }
        int LoadBills(string billNumbers, IProgressVisualizer visualizer);
        ДанныеНакладной[] GetLoadedBills();
        void LoadLastBills(IProgressVisualizer visualizer, IServiceFactory factory);
        void PrintDocument(DocElement element);
        IList<ISertificateInfo> GetArcticleBySerial(IProgressVisualizer visualizer, IServiceFactory factory, string serialNumber);
        IList<System.Drawing.Bitmap> GetSertificates(IProgressVisualizer visualizer);
        /// <summary>
        /// This overload takes the array elements directly instead of a progress visualizer.
        /// </summary>
        List<System.Drawing.Bitmap> GetSertificates(ru.lannovan_omsk.server1c.ЭлементДвумерногоМассива[] item);

        event PropertyChangedEventHandler PropertyChanged;
        event EventHandler OnItemChange;
        event EventHandler BillsResive;
        event ListChangedEventHandler WorkClaimListChange;
        event ReceiveRejectionsHandler ReceiveRejections;
        event EventHandler<object, List<Bitmap>> SertificatesResive;
        event EventHandler<object, IList<ISertificateInfo>> ReceiveProductCodes;
    }
}
