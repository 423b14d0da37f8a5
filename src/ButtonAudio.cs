/*
 * Provides toggle buttons that swap an image between normal and mute sprites. The subclasses flip
 * mute flags in the shared audio manager. Their updateState overrides ignore the passed flag and
 * read the manager instead, so the false passed from Start and OnEnable still shows the real
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonAudioBase : MonoBehaviour {

	public Image			image;
	public Sprite			normalImage;
	public Sprite			muteImage;

	// Use this for initialization
	private void Start () {
		this.updateState(false);
	}

	// Update is called once per frame
	private void Update () {
	}

	private void OnEnable() {
		this.updateState(false);
	}

	protected virtual void updateState(bool aIsMute){
		if(aIsMute) this.image.sprite = this.muteImage;
		else this.image.sprite = this.normalImage;
		
		// Resizes the image so its rect matches whichever sprite is now shown.
		this.image.SetNativeSize();
	}
}

public class ButtonMusic : ButtonAudioBase{
	public void down(){
		MKAudioManager.getInstance().muteMusic = !MKAudioManager.getInstance().muteMusic;

		this.updateState(MKAudioManager.getInstance().muteMusic);
	}

	protected override void updateState(bool aIsMute){
		base.updateState(MKAudioManager.getInstance().muteMusic);
	}
}

public class ButtonSound : ButtonAudioBase{
	public void down(){
		MKAudioManager.getInstance().muteSound = !MKAudioManager.getInstance().muteSound;

		this.updateState(MKAudioManager.getInstance().muteSound);
	}

	protected override void updateState(bool aIsMute){
		base.updateState(MKAudioManager.getInstance().muteSound);
	}
}

public class ButtonMusicSound : ButtonAudioBase{
	public void down(){
		MKAudioManager.getInstance().muteMusic = !MKAudioManager.getInstance().muteMusic;
		// Sound is set to the new music value rather than toggled on its own: music muted with
		// sound unmuted becomes both unmuted after a press.
		MKAudioManager.getInstance().muteSound = MKAudioManager.getInstance().muteMusic;

		this.updateState(MKAudioManager.getInstance().muteMusic);
	}

	protected override void updateState(bool aIsMute){
		base.updateState(MKAudioManager.getInstance().muteMusic);
	}
}
