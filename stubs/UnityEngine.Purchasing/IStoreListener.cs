// Stand-in for Unity IAP's UnityEngine.Purchasing.IStoreListener, plain: receives the store's answers. The stand-in
// store always initializes, so there is no OnInitializeFailed, and OnInitialized gets no extension provider.
namespace UnityEngine.Purchasing {
    public interface IStoreListener {
        void OnInitialized(IStoreController controller);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }
}
