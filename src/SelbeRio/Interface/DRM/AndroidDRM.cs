/*
 * Android back end of DRMBackEnd. QuerySupport stores false in the inherited supported flag and
 * raises SuportStatusUpdated with it, and QueryPurchaseStatus raises PurchaseStatusUpdated with
 * false. The inventory-failure handler clears purchased before raising that same event, and each
 * event is raised only when it has subscribers.
 */
using SelbeRio.Common;
using SelbeRio.Events;
using SelbeRio.Interface.DRM.Helpers;
using SelbeRio.Sound;
using UnityEngine;
using UnityEngine.Events;
namespace SelbeRio.Interface.DRM
{
    public class AndroidDRM : DRMBackEnd {
        public override event UnityAction<bool> SuportStatusUpdated;
        public override event UnityAction<bool> PurchaseStatusUpdated;


        public override void Initialize() {
        }

        private void HandlequeryInventoryFailedEvent(string obj) {
            purchased = false;
            if (PurchaseStatusUpdated != null) {
                PurchaseStatusUpdated(purchased);
            }
        }

        public override void QuerySupport() {
            supported = false;
            if (SuportStatusUpdated != null) {
                SuportStatusUpdated(supported);
            }

        }

        public override void QueryPurchaseStatus() {
            if (PurchaseStatusUpdated != null) {
                PurchaseStatusUpdated(false);
            }
        }
    }
}
