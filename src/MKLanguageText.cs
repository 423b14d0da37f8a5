/*
 * Fills a UI Text on the same object, or a TextMesh when there is none, with the translation for
 * keyText, and refreshes it whenever the language changes. It subscribes in Start and unsubscribes
 * in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class MKLanguageText : MonoBehaviour {
    public string keyText;
	
	// Sử dụng cho việc khởi tạo
	void Start () {
        updateText();

		MKLanguageManager.getInstance ().addLangUpdateListener (new MKLanguageManager.LangUpdateListener (langUpdateCallback));
	}

	void OnDestroy() {
		// A new delegate for the same method on the same object compares equal to the one added in
		// Start, so the removal finds it.
		MKLanguageManager.getInstance ().removeLangUpdateListener (new MKLanguageManager.LangUpdateListener (langUpdateCallback));
	}

	public void setKeyText(string keyText){
		this.keyText = keyText;
		updateText ();
	}

    public void updateText() {
        // The UI Text takes precedence when both components exist.
        Text textComponent = GetComponent<Text>();
        if(textComponent != null) {
            textComponent.text = MKLanguageManager.getInstance().getString(keyText);
        }
        else{
            TextMesh textMesh = GetComponent<TextMesh>();
            textMesh.text = MKLanguageManager.getInstance().getString(keyText);
        }
    }

    private void langUpdateCallback(string langName) {
        updateText();
    }
}
