// Stand-in for Odin Inspector's Sirenix.OdinInspector.ListDrawerSettingsAttribute, plain: inspector list drawing options.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class ListDrawerSettingsAttribute : Attribute {
        public bool ShowIndexLabels { get; set; }
    }
}
