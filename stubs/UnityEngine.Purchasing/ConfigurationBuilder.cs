// Stand-in for Unity IAP's UnityEngine.Purchasing.ConfigurationBuilder, plain: the store configuration handed to
// UnityPurchasing.Initialize. The store here knows every product id, so no catalog is added to it.
namespace UnityEngine.Purchasing {
    public class ConfigurationBuilder {
        internal readonly StandardPurchasingModule m_Module;

        ConfigurationBuilder(StandardPurchasingModule module) {
            m_Module = module;
        }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) {
            return new ConfigurationBuilder(module);
        }
    }
}
