// Stand-in for Unity IAP's UnityEngine.Purchasing.Product, plain: an opaque purchasable item handed to the purchase
// callbacks. src reads no member of it; the billing stand-in creates instances.
namespace UnityEngine.Purchasing {
    public class Product {
        internal Product() {
        }
    }
}
