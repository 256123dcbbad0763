/*
 * Abstract back end with query methods, events for support and purchase status, and public
 * supported and purchased flags.
 */
using UnityEngine.Events;

namespace SelbeRio.Interface.DRM {
    public abstract class DRMBackEnd {
        public abstract event UnityAction<bool> SuportStatusUpdated;
        public abstract event UnityAction<bool> PurchaseStatusUpdated;

        public bool supported;
        public bool purchased;

        public abstract void Initialize();

        public abstract void QuerySupport();

        public abstract void QueryPurchaseStatus();
    }
}
