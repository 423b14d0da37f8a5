// Stand-in for Unity IAP's UnityEngine.Purchasing.PurchaseProcessingResult, plain: whether the app has granted a paid
// purchase (Complete) or will later (Pending).
namespace UnityEngine.Purchasing {
    public enum PurchaseProcessingResult {
        Complete,
        Pending
    }
}
