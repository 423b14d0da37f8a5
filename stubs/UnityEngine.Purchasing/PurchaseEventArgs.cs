// Stand-in for Unity IAP's UnityEngine.Purchasing.PurchaseEventArgs, plain: the product of a paid purchase.
namespace UnityEngine.Purchasing {
    public class PurchaseEventArgs {
        public Product purchasedProduct { get; private set; }

        internal PurchaseEventArgs(Product product) {
            purchasedProduct = product;
        }
    }
}
