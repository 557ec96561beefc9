/*
 * Wraps SceneManager.LoadScene and keeps PlayerPrefs records for a chain of locked scenes. Only
 * the string overload of LoadScene does any record-keeping. Unless ProjectManager.BackButton is
 * set, it unlocks the scene that follows the one being left. It then clears that flag and marks a
 * game-play origin before loading. SceneCompletedUpdateSelectionScene counts distinct completed
 * scenes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader{

	public SceneToLoad sceneToLoad;
	public SceneToLoad currentScene;
	public SceneToLoad lastScene;

	private static Dictionary<string, int> sceneIndices;

	public static void LoadScene(SceneToLoad loadThisScene)
	{
		SceneManager.LoadScene (loadThisScene.ToString());
	}

	public static void LoadScene(int sceneNumber)
	{
		SceneManager.LoadScene(sceneNumber);

	}

	public static void LoadSceneByName(string sceneName)
	{
		SceneManager.LoadScene(sceneName);

	}

	public static void LoadScene(string sceneName)
	{
		// This test must run before the clear below, because the clear consumes the flag. A
		// back-button return therefore skips unlocking exactly once.
		if (!ProjectManager.BackButton) {
			UpdateLocks ();
		}

		if (ProjectManager.BackButton) {
			ProjectManager.BackButton = false;
		}

		// Only scenes with build index above 2 set isFromGamePlayForScene and isFromGamePlay.
		if (Application.loadedLevel > 2) {
			
			ProjectManager.isFromGamePlayForScene = true;

			ProjectManager.isFromGamePlay = true;
		}

		// Application.loadedLevel and loadedLevelName above still refer to the scene being left,
		// so all bookkeeping is keyed to it.
		SceneManager.LoadScene(sceneName);

	}

	public static void SceneCompletedUpdateSelectionScene()
	{
		// Each scene counts once: its name with "Completed" becomes a key set to 1 (the name alone
		// is its lock's key), so repeat completions leave NumberOfUnlockScenes unchanged.
		if(PlayerPrefs.GetInt(Application.loadedLevelName + "Completed")!=1)
		{
			PlayerPrefs.SetInt("NumberOfUnlockScenes",PlayerPrefs.GetInt("NumberOfUnlockScenes")+1);

			PlayerPrefs.SetInt(Application.loadedLevelName + "Completed",1);
		}
	}

	/// <summary>
	/// Unlocks a scene by storing the name of LockID.None under that scene's LockID name. For
	/// example, leaving FaceSpa writes it under key "BodySpa". Leaving a scene not listed here,
	/// including MedalScene, unlocks nothing.
	/// </summary>
	public static void UpdateLocks()
	{
		switch (Application.loadedLevelName) {
		case "FaceSpa":
			PlayerPrefs.SetString (LockID.BodySpa.ToString (), LockID.None.ToString ());
			break;
		case "BodySpa":
			PlayerPrefs.SetString (LockID.MakeUp.ToString (), LockID.None.ToString ());
			break;
		case "MakeUp":
			PlayerPrefs.SetString (LockID.NailArt.ToString (), LockID.None.ToString ());
			break;
		case "NailArt":
			PlayerPrefs.SetString (LockID.DressUp.ToString (), LockID.None.ToString ());
			break;
		case "DressUp":
			PlayerPrefs.SetString (LockID.GymnasticPractice.ToString (), LockID.None.ToString ());
			break;
		case "GymnasticPractice":
			PlayerPrefs.SetString (LockID.GymnasticStunt.ToString (), LockID.None.ToString ());
			break;
		case "GymnasticStunt":
			PlayerPrefs.SetString (LockID.MedalScene.ToString (), LockID.None.ToString ());

			break;
		}
	}
}
