/*
 * The pause canvas that the game's pause button opens: resuming unpauses the game and closes it.
 */
using UnityEngine;

public class CanvasPause : MonoBehaviour {
	public void downResume() {
		InterfaceManager.getInstance().unPauseDown();
		Destroy(gameObject);
	}
}
