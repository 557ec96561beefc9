/*
 * Routes scene-change requests. When the "RemoveAds" pref is 0, a request for NailArt, DressUp,
 * GymnasticPractice or MedalScene is first sent through "CMain Scene". That happens while the
 * scene's WatchVieo status field lacks its marker, and the target is stored in
 * DProjectManager.loadSceneName. Every other request waits 0.2 s and then loads through
 * SceneLoader. Home loads build index 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SS : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	public void LoadScene(string nameOfScene)
	{
		// GetInt returns 0 for a missing key, so the gate is active until "RemoveAds" is stored as
		// nonzero.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			if (nameOfScene == "NailArt" || nameOfScene == "DressUp" || nameOfScene == "GymnasticPractice" || nameOfScene == "MedalScene") {
					if (nameOfScene == "NailArt") {
						// Each gated scene has its own status field and marker value, 1 to 4. For
						// example, the first NailArt request sets miniGameStatus to 1 and opens
						// CMain Scene. A later request then finds 1 and loads NailArt after 0.2 s.
						if (WatchVieo.miniGameStatus == 1) {
							StartCoroutine (WaitAndLoadScenePlayCompletionParticle (0.2f, nameOfScene));
						} else {
							WatchVieo.miniGameStatus = 1;
							DProjectManager.loadSceneName = nameOfScene;
							Application.LoadLevel ("CMain Scene");
						}
					}
					if (nameOfScene == "DressUp") {
						if (WatchVieo.miniGameStatus1 == 2) {
							StartCoroutine (WaitAndLoadScenePlayCompletionParticle (0.2f, nameOfScene));
						} else {
							WatchVieo.miniGameStatus1 = 2;
							DProjectManager.loadSceneName = nameOfScene;
							Application.LoadLevel ("CMain Scene");
						}
					}
					if (nameOfScene == "GymnasticPractice") {
						if (WatchVieo.miniGameStatus2 == 3) {
							StartCoroutine (WaitAndLoadScenePlayCompletionParticle (0.2f, nameOfScene));
						} else {
							WatchVieo.miniGameStatus2 = 3;
							DProjectManager.loadSceneName = nameOfScene;
							Application.LoadLevel ("CMain Scene");
						}
					}
					if (nameOfScene == "MedalScene") {
						if (WatchVieo.miniGameStatus3 == 4) {
							StartCoroutine (WaitAndLoadScenePlayCompletionParticle (0.2f, nameOfScene));
						} else {
							WatchVieo.miniGameStatus3 = 4;
							DProjectManager.loadSceneName = nameOfScene;
							Application.LoadLevel ("CMain Scene");
						}
					}
			} else {
				StartCoroutine (WaitAndLoadScenePlayCompletionParticle (0.2f, nameOfScene));
			}
	} else {
			StartCoroutine (WaitAndLoadScenePlayCompletionParticle (0.2f, nameOfScene));
		}
	
	}
	/// <summary>
	/// Loads through the string overload of SceneLoader.LoadScene, so lock updates and game-play
	/// flags still apply after the delay.
	/// </summary>
	IEnumerator WaitAndLoadScenePlayCompletionParticle(float waitTime, string nameOfScene)
	{
		yield return new WaitForSeconds(waitTime);

		SceneLoader.LoadScene(nameOfScene);
	}
	public void Home()
	{
		// The int overload loads index 1 directly, skipping lock updates and flag changes.
		SceneLoader.LoadScene(1);

	}
}
