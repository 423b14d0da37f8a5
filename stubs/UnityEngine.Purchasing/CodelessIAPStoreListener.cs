// Stand-in for Unity IAP's UnityEngine.Purchasing.CodelessIAPStoreListener (Codeless IAP), plain: the store that the
// IAP Buttons ask, on a device on which nobody can pay. It answers on the next frame, as a store answers
// asynchronously: a purchase fails with PaymentDeclined, told to the Purchase buttons of that product; a restore
// (which Unity IAP asks of the platform's store extension) finds nothing bought, so no button hears of it. It prints
// what it is asked and how it answers.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
    public class CodelessIAPStoreListener {
        static readonly CodelessIAPStoreListener s_Instance = new CodelessIAPStoreListener();
        static readonly List<Action> s_Answers = new List<Action>();

        static CodelessIAPStoreListener() {
            EngineHooks.Tick += Answer;
            EngineHooks.Reset += () => { s_Answers.Clear(); };
        }

        CodelessIAPStoreListener() {
        }

        public static CodelessIAPStoreListener Instance {
            get { return s_Instance; }
        }

        public void InitiatePurchase(string productID) {
            Debug.Log("[UnityPurchasing] purchase \"" + productID + "\"");
            Product product = new Product();
            Later(() => {
                Debug.Log("[UnityPurchasing] \"" + productID + "\" failed: " + PurchaseFailureReason.PaymentDeclined);
                foreach (IAPButton button in Object.FindObjectsOfType<IAPButton>()) {
                    if (button.buttonType == IAPButton.ButtonType.Purchase && button.productId == productID) {
                        button.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    }
                }
            });
        }

        internal void RestoreTransactions() {
            Debug.Log("[UnityPurchasing] restore");
            Later(() => Debug.Log("[UnityPurchasing] restore: nothing bought, nothing restored"));
        }

        static void Later(Action answer) {
            s_Answers.Add(answer);
        }

        // Answers given now that come due on the next frame.
        static void Answer() {
            if (s_Answers.Count == 0) {
                return;
            }
            Action[] due = s_Answers.ToArray();
            s_Answers.Clear();
            foreach (Action answer in due) {
                answer();
            }
        }
    }
}
