/*
 * Loads a scene by name for the editor test keys (restart and next level). There is no fade art in
 * the project, so the scene is swapped directly.
 */
using UnityEngine.SceneManagement;

public static class MKAutoFade
{
	public static void LoadLevel(string aSceneName)
	{
		SceneManager.LoadScene(aSceneName);
	}
}
