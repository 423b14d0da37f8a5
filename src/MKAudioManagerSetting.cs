/*
 * Holds the volumes and named clip lists that the audio manager reads when it builds its sources.
 * Each source's volume is the global value here times the entry's own volume, which defaults to 1.
 */
using UnityEngine;
using System;

[CreateAssetMenu(fileName = "MKAudioManagerSetting", menuName = "QuareVik/MKAudioManagerSetting", order = 1)]
public class MKAudioManagerSetting : ScriptableObject {
	[Serializable]
	public class SoundData{
		[SerializeField]
		public string name;
		[SerializeField]
		public AudioClip clip;
		[SerializeField]
		public float volume = 1;
	}

	public float soundVolume;
	public float musicVolume;
	public SoundData[] sounds;
	public SoundData[] musics;
}
