/*
 * Switches to the next language; the MKLanguageText components follow through the language
 * manager's update listeners.
 */
using UnityEngine;

public class ButtonLanguage : MonoBehaviour {
	public void down() {
		MKLanguageManager.getInstance().nextLang();
	}
}
