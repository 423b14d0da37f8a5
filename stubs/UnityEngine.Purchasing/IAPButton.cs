// Stand-in for Unity IAP's UnityEngine.Purchasing.IAPButton (Codeless IAP), plain: a component beside a uGUI Button.
// A Purchase button's click asks the store to buy its productId, and the store's answer comes back as the button's
// onPurchaseComplete or onPurchaseFailed; a Restore button's click asks the store to restore, and a restored product
// comes back as onPurchaseComplete of that product's Purchase button.
using System;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Purchasing {
    public class IAPButton : MonoBehaviour {
        public enum ButtonType {
            Purchase,
            Restore
        }

        [Serializable]
        public class OnPurchaseCompletedEvent : UnityEvent<Product> {
        }

        [Serializable]
        public class OnPurchaseFailedEvent : UnityEvent<Product, PurchaseFailureReason> {
        }

        public string productId;

        public ButtonType buttonType = ButtonType.Purchase;

        public OnPurchaseCompletedEvent onPurchaseComplete = new OnPurchaseCompletedEvent();

        public OnPurchaseFailedEvent onPurchaseFailed = new OnPurchaseFailedEvent();

        void Start() {
            Button button = GetComponent<Button>();
            if (button == null) {
                return;
            }
            if (buttonType == ButtonType.Purchase) {
                button.onClick.AddListener(PurchaseProduct);
            } else {
                button.onClick.AddListener(Restore);
            }
        }

        void PurchaseProduct() {
            CodelessIAPStoreListener.Instance.InitiatePurchase(productId);
        }

        void Restore() {
            CodelessIAPStoreListener.Instance.RestoreTransactions();
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason) {
            onPurchaseFailed.Invoke(product, reason);
        }
    }
}
