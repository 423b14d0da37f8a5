/*
 * In-app purchases through Unity IAP. The store is set up at app launch; BuyProduct and
 * RestorePurchases are the entries that the store buttons call. The store answers later, and the
 * answer is raised as an IIAPEvents event: SetIsRestore, which iAPHelper calls on each button
 * click, tells whether the store's purchase answers belong to a restore or to a purchase.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Purchasing;

namespace LorvaTor
{
    public class iAPManagerBase : LifeCycleAttacher, IIAPEvents, IInitializationEvents, IStoreListener
    {
        [ShowInInspector, ReadOnly]
        private bool m_IsRestore;

        [ShowInInspector, ReadOnly]
        private bool m_IsStoreRequested;

        private IStoreController m_StoreController;

        #region Init
        public virtual void OnInit_AppLaunch()
        {
            if (m_IsStoreRequested)
                return;

            m_IsStoreRequested = true;
            UnityPurchasing.Initialize(this, ConfigurationBuilder.Instance(StandardPurchasingModule.Instance()));
        }

        public virtual void OnInit_Init() { }
        #endregion

        #region Interface
        public void SetIsRestore(bool i_IsRestore)
        {
            m_IsRestore = i_IsRestore;
        }

        public void BuyProduct(string i_ProductId)
        {
            if (m_StoreController == null)
            {
                OnIAP_PurchaseFailed(null, PurchaseFailureReason.PurchasingUnavailable);
                return;
            }
            m_StoreController.InitiatePurchase(i_ProductId);
        }

        public void RestorePurchases()
        {
            if (m_StoreController == null)
            {
                OnIAP_PurchaseRestoreFailed(null, PurchaseFailureReason.PurchasingUnavailable);
                return;
            }
            // Restored products arrive through ProcessPurchase; the callback only tells the outcome.
            m_StoreController.RestoreTransactions(i_IsSuccess =>
            {
                if (!i_IsSuccess)
                    OnIAP_PurchaseRestoreFailed(null, PurchaseFailureReason.Unknown);
            });
        }
        #endregion

        #region IStoreListener
        public void OnInitialized(IStoreController i_Controller)
        {
            m_StoreController = i_Controller;
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs i_Args)
        {
            if (m_IsRestore)
                OnIAP_PurchaseRestoreComplete(i_Args.purchasedProduct);
            else
                OnIAP_PurchaseComplete(i_Args.purchasedProduct);
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product i_Product, PurchaseFailureReason i_Reason)
        {
            if (m_IsRestore)
                OnIAP_PurchaseRestoreFailed(i_Product, i_Reason);
            else
                OnIAP_PurchaseFailed(i_Product, i_Reason);
        }
        #endregion

        #region IIAPEvents
        public virtual void OnIAP_PurchaseComplete(Product i_Product)
        {
            LifeCycleManager.Instance?.OnIAP_PurchaseComplete(i_Product);
        }

        public virtual void OnIAP_PurchaseRestoreComplete(Product i_Product)
        {
            LifeCycleManager.Instance?.OnIAP_PurchaseRestoreComplete(i_Product);
        }

        public virtual void OnIAP_PurchaseFailed(Product i_Product, PurchaseFailureReason i_Reason)
        {
            LifeCycleManager.Instance?.OnIAP_PurchaseFailed(i_Product, i_Reason);
        }

        public virtual void OnIAP_PurchaseRestoreFailed(Product i_Product, PurchaseFailureReason i_Reason)
        {
            LifeCycleManager.Instance?.OnIAP_PurchaseRestoreFailed(i_Product, i_Reason);
        }
        #endregion
    }
}
