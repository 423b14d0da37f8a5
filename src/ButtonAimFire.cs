/*
 * Receives pointer down and up events on this element but takes no action on them.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonAimFire : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	// Use this for initialization
	void Start () {
	}

	public void OnPointerDown(PointerEventData eventData) {
	}

	public void OnPointerUp(PointerEventData eventData) {
	}
}
