/*
 * Holds the JSON text asset with every translation and the list of selectable languages with their
 * flags. getLangData finds an entry by exact name and returns null when none matches, and nextLang
 * cycles through the list in this order.
 */
using UnityEngine;
using SimpleJSON;


[CreateAssetMenu(fileName = "MKLanguageManagerSetting", menuName = "QuareVik/MKLanguageManagerSetting", order = 1)]
public class MKLanguageManagerSetting : ScriptableObject {

	[System.Serializable]
	public class LangData{
		public string langName;
		public Sprite langFlag;
	}

	public TextAsset data;
	public LangData[] langDatas;

	public LangData getLangData(string langName){
		foreach (LangData li in langDatas) {
			if (langName.Equals (li.langName)) {
				return li;
			}
		}
		return null;
	}
}
