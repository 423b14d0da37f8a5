// Stand-in for Odin Inspector's Sirenix.OdinInspector.TableListAttribute, plain: draws a list as a table in the inspector; a marker.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class TableListAttribute : Attribute {
    }
}
