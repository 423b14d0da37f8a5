// Stand-in for Unity IAP's UnityEngine.Purchasing.UnityPurchasing, plain: connects the game to the billing service, a
// device on which nobody can pay. It answers on the next frame, as a store answers asynchronously: Initialize hands
// the listener a store controller; every purchase fails with PaymentDeclined and every restore fails. It prints what
// it is asked and how it answers.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
    public static class UnityPurchasing {
        static readonly List<Action> s_Answers = new List<Action>();

        static UnityPurchasing() {
            EngineHooks.Tick += Answer;
            EngineHooks.Reset += () => { s_Answers.Clear(); };
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
            Debug.Log("[UnityPurchasing] initialize");
            Later(() => listener.OnInitialized(new StoreController(listener)));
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

        class StoreController : IStoreController {
            readonly IStoreListener m_Listener;

            internal StoreController(IStoreListener listener) {
                m_Listener = listener;
            }

            public void InitiatePurchase(string productId) {
                Debug.Log("[UnityPurchasing] purchase \"" + productId + "\"");
                Product product = new Product();
                Later(() => {
                    Debug.Log("[UnityPurchasing] \"" + productId + "\" failed: " + PurchaseFailureReason.PaymentDeclined);
                    m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                });
            }

            public void RestoreTransactions(Action<bool> callback) {
                Debug.Log("[UnityPurchasing] restore");
                Later(() => {
                    Debug.Log("[UnityPurchasing] restore failed");
                    callback?.Invoke(false);
                });
            }
        }
    }
}
