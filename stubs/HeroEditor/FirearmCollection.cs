// Stand-in for the HeroEditor character asset's Assets.HeroEditor.Common.EditorScripts.FirearmCollection,
// plain: a data asset listing the firearms' params; the start program fills it.
using System.Collections.Generic;
using Assets.HeroEditor.Common.Data;
using UnityEngine;

namespace Assets.HeroEditor.Common.EditorScripts {
    public class FirearmCollection : ScriptableObject {
        public List<FirearmParams> Firearms = new List<FirearmParams>();
    }
}
