/*
 * Picks the current language and returns its strings from a JSON asset whose top-level keys are
 * language names. The choice is stored in PlayerPrefs; on first run it comes from the system
 * language and falls back to English when the setting asset lists no such language. nextLang
 * cycles through the listed languages and notifies listeners so that displayed text can refresh.
 */
using UnityEngine;
using SimpleJSON;

public class MKLanguageManager {
    private const string LANGUAGE_DEFAULT = "English";
    private const string LANGUAGE_NOW = "MKLanguageManager.languageNow";
	
    private static MKLanguageManager sInstance;

    private string mLangNow;
    private JSONNode mRootNode;
    private JSONNode mRootLangNode;

	private event LangUpdateListener mLangUpdateListeners = delegate {};

	public delegate void LangUpdateListener(string langName);

	protected MKLanguageManager() {
		mRootLangNode = JSON.Parse(MKSingletonMB<MKSettingManager>.getInstance().languageManagerSetting.data.text);
		mLangNow = PlayerPrefs.GetString(LANGUAGE_NOW, string.Empty);
		// Applies only when nothing is stored; a stored name is used as it is, even if the setting
		// asset no longer lists it.
		if (string.IsNullOrEmpty (mLangNow)) {
			// Only English and Russian are recognised, and every other system language maps to
			// English.
			string sysLang = this.getSystemLanguage ();
			MKLanguageManagerSetting.LangData lang = MKSingletonMB<MKSettingManager>.getInstance ().languageManagerSetting.getLangData (sysLang);
			if (lang == null) {
				sysLang = LANGUAGE_DEFAULT;
				lang= MKSingletonMB<MKSettingManager>.getInstance ().languageManagerSetting.getLangData (sysLang);
			}
			mLangNow = sysLang;
		}
			
		// Written back every time, so the first-run choice is remembered.
		PlayerPrefs.SetString (LANGUAGE_NOW, mLangNow);
		mRootNode = mRootLangNode [mLangNow];
	}

    public string langNow
    {
        get
        {
            return mLangNow;
        }
    }

    public static MKLanguageManager getInstance()
    {
        if (sInstance == null)
        {
            sInstance = new MKLanguageManager();
        }
     
        return sInstance;
    }

    public void nextLang() {
        // Stays -1 when the current language is not listed, so the step below moves to the first
        // entry.
        int id = -1;
		for (int i = 0; i < MKSingletonMB<MKSettingManager>.getInstance ().languageManagerSetting.langDatas.Length; i++) {
			if (mLangNow.Equals(MKSingletonMB<MKSettingManager>.getInstance ().languageManagerSetting.langDatas[i].langName)) {
				id = i;
			}
		}
        id++;
		// Wraps past the end: with two languages and the second one active, id becomes 2 and then
		// 0.
		if (id >= MKSingletonMB<MKSettingManager>.getInstance ().languageManagerSetting.langDatas.Length) {
            id = 0;
        }

		mLangNow = MKSingletonMB<MKSettingManager>.getInstance ().languageManagerSetting.langDatas [id].langName;
        mRootNode = mRootLangNode[mLangNow];
        PlayerPrefs.SetString(LANGUAGE_NOW, mLangNow);

        mLangUpdateListeners (mLangNow);
    }

    /// <summary>
    /// Looks the key up only under the current language's node, with no fallback to another
    /// language.
    /// </summary>
    public string getString (string key) {
		return mRootNode [key].Value;
    }

	private string getSystemLanguage() {
		switch (Application.systemLanguage) {
		case SystemLanguage.English:
			return "English";
		case SystemLanguage.Russian:
			return "Russian";
		default:
			return "English";
		}
	}

	public void addLangUpdateListener(LangUpdateListener listener){
		mLangUpdateListeners += listener;
	}

	public void removeLangUpdateListener(LangUpdateListener listener){
		mLangUpdateListeners -= listener;
	}
}
