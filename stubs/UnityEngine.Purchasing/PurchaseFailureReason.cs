// Stand-in for Unity IAP's UnityEngine.Purchasing.PurchaseFailureReason, plain: why a purchase failed.
namespace UnityEngine.Purchasing {
    public enum PurchaseFailureReason {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown
    }
}
