/*
 * The level-complete canvas: its next button advances to the next level (saved) and reloads the
 * main scene for it.
 */
using UnityEngine;

public class CanvasGameWin : MonoBehaviour {
	public void downNext() {
		LevelManager.getInstance().nextLevel();
		Mediator.Instance.RestartLevel();
	}
}
