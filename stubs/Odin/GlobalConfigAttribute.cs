// Stand-in for Odin's Sirenix.Utilities.GlobalConfigAttribute, plain: where a GlobalConfig<T> asset lives and
// whether an asset is used.
using System;

namespace Sirenix.Utilities {
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class GlobalConfigAttribute : Attribute {
        public bool UseAsset { get; set; }

        public GlobalConfigAttribute(string assetPath) {
        }
    }
}
