/*
 * Toggles sound and music mute together and labels the button with the state.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonAudioText : MonoBehaviour {
	public Text text;

	void Start() {
		updateText();
	}

	void Update() {
	}

	public void downAudio() {
		// Only muteSound is inverted, so both flags end up equal even if muteMusic differed.
		bool audio = !MKAudioManager.getInstance().muteSound;
		MKAudioManager.getInstance().muteSound = audio;
		MKAudioManager.getInstance().muteMusic = audio;

		updateText();
	}

	private void updateText() {
		if (MKAudioManager.getInstance().muteSound) {
			text.text = "audio off";
		} else {
			text.text = "audio on";
		}
	}
}
