/*
 * A component holding the PelteNixInfo rows that AboutEditor loads from Resources, shown as a
 * table.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System.Collections.Generic;

namespace LorvaTor
{
    public class StoreData : SerializedMonoBehaviour
    {
        [TableList]
        public List<PelteNixInfo> PelteNixList = new List<PelteNixInfo>();
    }
}
