/*
 * Callbacks for Unity IAP purchase and restore outcomes, each given the Product, and on failure
 * also the PurchaseFailureReason.
 */
using UnityEngine.Purchasing;

namespace LorvaTor
{
    public interface IIAPEvents
    {
        void OnIAP_PurchaseComplete(Product i_Product);

        void OnIAP_PurchaseRestoreComplete(Product i_Product);

        void OnIAP_PurchaseFailed(Product i_Product, PurchaseFailureReason i_Reason);

        void OnIAP_PurchaseRestoreFailed(Product i_Product, PurchaseFailureReason i_Reason);
    }
}
