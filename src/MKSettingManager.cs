/*
 * A scene component holding the language and audio setting assets that the managers read through
 * its singleton. Start creates the audio manager, which reads audioManagerSetting from this
 * object.
 */
using UnityEngine;

public class MKSettingManager : MKSingletonMB<MKSettingManager>{
	public MKLanguageManagerSetting languageManagerSetting;
	public MKAudioManagerSetting audioManagerSetting;
    
	void Start () {
        MKAudioManager.getInstance();
	}
}
