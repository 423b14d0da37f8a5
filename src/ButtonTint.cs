/*
 * Extends Button so a ColorTint transition tweens every child Image and Text with DOTween, and
 * starts or stops a child ButtonTintBlink as the button turns normal or disabled. The child lists
 * are gathered once, on the first state change.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ButtonTint : Button {
	private List<Image> mImages;
	private List<Text> mTexts;

	private ButtonTintBlink m_ButtonTintBlink;

	protected override void DoStateTransition(SelectionState aState, bool aInstant) {
		if (mImages == null) {
			mImages = new List<Image>(GetComponentsInChildren<Image>());
			// Each pass removes the last Image whose object name contains "[IgnoreTint]" and
			// repeats until none is left, so those images keep their own color.
			while (true) {
				int removeId = -1;
				for (int i = 0; i < mImages.Count; i++) {
					if (mImages[i].gameObject.name.IndexOf("[IgnoreTint]") >= 0) {
						removeId = i;
					}
				}
				if (removeId < 0) {
					break;
				}
				mImages.RemoveAt(removeId);
			}
		}

		if (mTexts == null) {
			mTexts = new List<Text>(GetComponentsInChildren<Text>());
		}

		if (m_ButtonTintBlink == null) {
			m_ButtonTintBlink = GetComponentInChildren<ButtonTintBlink>();
		}

		Color tintColor;
		switch (aState) {
			case SelectionState.Normal:
				tintColor = colors.normalColor;

				if (m_ButtonTintBlink != null) {
					m_ButtonTintBlink.StartAnimation();
				}
				break;
			case SelectionState.Highlighted:
				tintColor = colors.highlightedColor;
				break;
			case SelectionState.Pressed:
				tintColor = colors.pressedColor;
				break;
			case SelectionState.Disabled:
				tintColor = colors.disabledColor;

				if (m_ButtonTintBlink != null) {
					m_ButtonTintBlink.StopAnimation();
				}
				break;
			default:
				tintColor = Color.black;
				break;
		}

		// Tweens start only while the object is active in the hierarchy. SetUpdate(true) lets them
		// progress even when timeScale is zero.
		if (gameObject.activeInHierarchy) {
			switch (transition) {
				case Transition.None:
					break;
				case Transition.ColorTint:
					foreach(Image image in mImages) {
						// Killing earlier tweens first stops an older fade from overriding the new
						// color.
						image.DOKill();
						image.DOColor(tintColor, colors.fadeDuration).SetUpdate(true);
					}
					foreach(Text text in mTexts) {
						text.DOKill();
						text.DOColor(tintColor, colors.fadeDuration).SetUpdate(true);
					}
					break;
				case Transition.SpriteSwap:
					break;
				case Transition.Animation:
					break;
			}
		}
	}
}
