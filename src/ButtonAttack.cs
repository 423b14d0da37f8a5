/*
 * Forwards pointer press and release on this element to the interface manager's attackDown and
 * attackUp.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonAttack : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	// Use this for initialization
	void Start () {

	}

	public void OnPointerDown(PointerEventData eventData) {
		InterfaceManager.getInstance().attackDown();
	}
	public void OnPointerUp(PointerEventData eventData) {
		InterfaceManager.getInstance().attackUp();	
	}
	
}
