// Stand-in for Odin Inspector's Sirenix.OdinInspector.ValueDropdownList<T>, plain: the list of values an inspector
// dropdown offers; src only adds bare values, so it is a list of the values themselves.
using System.Collections.Generic;

namespace Sirenix.OdinInspector {
    public class ValueDropdownList<T> : List<T> {
    }
}
