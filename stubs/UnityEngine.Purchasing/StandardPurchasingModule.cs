// Stand-in for Unity IAP's UnityEngine.Purchasing.StandardPurchasingModule, plain: the module of the platform's store
// (Google Play here), handed to ConfigurationBuilder.Instance.
namespace UnityEngine.Purchasing {
    public class StandardPurchasingModule {
        static readonly StandardPurchasingModule s_Instance = new StandardPurchasingModule();

        StandardPurchasingModule() {
        }

        public static StandardPurchasingModule Instance() {
            return s_Instance;
        }
    }
}
