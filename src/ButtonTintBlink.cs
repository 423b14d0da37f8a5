/*
 * Blinks the nearest Image on this object or its parents by toggling its alpha between zero and
 * the setting's Alpha every Time seconds of real time, while both IsWork flags allow it. Each
 * coroutine pass makes one toggle and restarts itself through StartAnimation, so StopAnimation,
 * which clears m_IsAnimated, ends the cycle.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ButtonTintBlink : MonoBehaviour {
	public ButtonBlinkTintSetting ButtonBlinkTintSetting;
	public bool IsWork;	

	private bool m_IsAnimated;
	private Image m_Image;
	private IEnumerator m_AnimationBlinkcoroutine;

	void Start() {
		m_AnimationBlinkcoroutine = null;
		m_IsAnimated = false;
		m_Image = GetComponentInParent<Image>();
		m_Image.color = new Color(1, 1, 1, 0);

		Button button = GetComponentInParent<Button>();
		if (button != null && button.interactable) {
			StartAnimation();
		}
	}

	public void StartAnimation() {
		// m_IsAnimated prevents a second coroutine when StartAnimation is called repeatedly, as
		// ButtonTint does on every Normal state. Until Start sets m_Image, calls are ignored.
		if (m_IsAnimated == false && ButtonBlinkTintSetting != null && IsWork && ButtonBlinkTintSetting.IsWork && m_Image != null) {
			m_IsAnimated = true;
			m_AnimationBlinkcoroutine = animationBlinkCoroutine();
			StartCoroutine(m_AnimationBlinkcoroutine);
		}
	}

	void OnDisable() {
		// Deactivation stops the coroutine, so the blink is stopped with it and can start again.
		StopAnimation();
	}

	public void StopAnimation() {
		if (m_AnimationBlinkcoroutine != null) {
			StopCoroutine(m_AnimationBlinkcoroutine);
			m_AnimationBlinkcoroutine = null;
		}

		if (m_Image != null) {
			m_Image.color = new Color(1, 1, 1, 0);
		}
		m_IsAnimated = false;
	}

	private IEnumerator animationBlinkCoroutine() {
		yield return new WaitForSecondsRealtime(ButtonBlinkTintSetting.Time);

		// Alpha below 0.01 counts as hidden, so the next step shows the image at Alpha; otherwise
		// it is hidden.
		if (m_Image.color.a < 0.01f) {
			m_Image.color = new Color(1, 1, 1, ButtonBlinkTintSetting.Alpha);
		} else {
			m_Image.color = new Color(1, 1, 1, 0);
		}

		if (m_IsAnimated) {
			m_IsAnimated = false;
			m_AnimationBlinkcoroutine = null;
			StartAnimation();
		}
	}
}
