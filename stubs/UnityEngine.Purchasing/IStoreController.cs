// Stand-in for Unity IAP's UnityEngine.Purchasing.IStoreController, plain: asks the store to buy a product. Restoring,
// which Unity IAP offers through the Apple extension, sits here too (RestoreTransactions, with its real callback).
using System;

namespace UnityEngine.Purchasing {
    public interface IStoreController {
        void InitiatePurchase(string productId);

        void RestoreTransactions(Action<bool> callback);
    }
}
