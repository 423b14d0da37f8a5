// Stand-in for Unity's UnityEngine.CreateAssetMenuAttribute, plain: an editor "Create" menu entry for a ScriptableObject.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class CreateAssetMenuAttribute : Attribute {
        public string menuName { get; set; }
        public string fileName { get; set; }
        public int order { get; set; }
    }
}
