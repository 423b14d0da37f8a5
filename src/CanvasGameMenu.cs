/*
 * Hosts the pause button and, when a game ends in a loss, sets the menu Animator's gameOver flag.
 * It listens to game start and game over events from Start until OnDestroy.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CanvasGameMenu : MonoBehaviour {
	void Start() {
		MKGameDataManager.getInstance().addGameStartListener(gameStartCallback);
		MKGameDataManager.getInstance().addGameOverListener(gameOverCallback);
	}

	void OnDestroy() {
		MKGameDataManager.getInstance().removeGameStartListener(gameStartCallback);
		MKGameDataManager.getInstance().removeGameOverListener(gameOverCallback);
	}

	void Update() {
	}

	public void downPause() {
		InterfaceManager.getInstance().pauseDown();
	}

	private void gameStartCallback() {
	}

	private void gameOverCallback(bool aIsGameWin) {
		// A win leaves the animator untouched.
		if (!aIsGameWin) {
			GetComponent<Animator>().SetBool("gameOver", true);
		}
	}
}
