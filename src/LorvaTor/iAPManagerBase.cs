/*
 * In-app purchases through Unity IAP's Codeless IAP: the purchase and restore buttons carry an
 * IAPButton, whose On Purchase Complete and On Purchase Failed events the scene wires to
 * OnIAP_PurchaseComplete and OnIAP_PurchaseFailed here. A restored product comes back as On
 * Purchase Complete of its product's button, so SetIsRestore, which iAPHelper calls on each button
 * click, tells whether the store's answer is raised as the purchase or as the restore event.
 */
using Sirenix.OdinInspector;
using UnityEngine.Purchasing;

namespace LorvaTor
{
    public class iAPManagerBase : LifeCycleAttacher, IIAPEvents
    {
        [ShowInInspector, ReadOnly]
        private bool m_IsRestore;

        #region Interface
        public void SetIsRestore(bool i_IsRestore)
        {
            m_IsRestore = i_IsRestore;
        }
        #endregion

        #region IIAPEvents
        public virtual void OnIAP_PurchaseComplete(Product i_Product)
        {
            if (m_IsRestore)
                OnIAP_PurchaseRestoreComplete(i_Product);
            else
                LifeCycleManager.Instance?.OnIAP_PurchaseComplete(i_Product);
        }

        public virtual void OnIAP_PurchaseRestoreComplete(Product i_Product)
        {
            LifeCycleManager.Instance?.OnIAP_PurchaseRestoreComplete(i_Product);
        }

        public virtual void OnIAP_PurchaseFailed(Product i_Product, PurchaseFailureReason i_Reason)
        {
            if (m_IsRestore)
                OnIAP_PurchaseRestoreFailed(i_Product, i_Reason);
            else
                LifeCycleManager.Instance?.OnIAP_PurchaseFailed(i_Product, i_Reason);
        }

        public virtual void OnIAP_PurchaseRestoreFailed(Product i_Product, PurchaseFailureReason i_Reason)
        {
            LifeCycleManager.Instance?.OnIAP_PurchaseRestoreFailed(i_Product, i_Reason);
        }
        #endregion
    }
}
