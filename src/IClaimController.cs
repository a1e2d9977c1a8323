/*
 * Contract for the claim controller that views bind to: price and claim row lists, the current
 * claim and list item, change events, and operations to create, load, send, print, check and
 * delete claims.
 */
using System;
using System.Collections.Generic;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public interface IClaimController
    {
        event EventHandler ClaimChanged;
        event EventHandler ClaimItemChanged;
        event EventHandler NewClaimListChange;
        event EventHandler OnClaimsSended;
        /// <summary>
        /// Handlers return a bool; with several subscribers, invoking the event yields only the
        /// last handler's result.
        /// </summary>
        event OnSendClaimsEventHandler OnSendClaims;

        IList<IPriceRowView> PriceDataSource { get; }
        void Initialize();
        IList<IClaimRowView> ClaimRows { get; }

        void SendClaim(IProgressVisualizer visualizer, IServiceFactory factory);
        IList<ClaimListItem> NewClaims { get; }
        void ClearNewClaims();
        void DeleteClaim();
        ClaimView Claim { get; set; }
        ClaimListItem ClaimItem { get; }
        Заявка NewClaim();
        void PrintClaim(string _tabName);
        void LoadClaim(IProgressVisualizer visualizer);
        int ClaimsCount { get; }
        bool CheckClaimsPrice();
        void FixClaimsPrice();
        bool CheckClaims { get; }
    }
}
