/*
 * The game-over canvas: reports that it is shown, and its restart button plays again by reloading
 * the main scene.
 */
using UnityEngine;

public class CanvasGameOver : MonoBehaviour {
	void Start() {
		InterfaceManager.getInstance().gameOverMenuShown();
	}

	public void downRestart() {
		Mediator.Instance.RestartLevel();
	}
}
