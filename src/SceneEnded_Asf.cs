/*
 * Ends a level: it calls ProjectManager.CompleteParticles and then, after dealyTime seconds, loads
 * "Selection" through SceneLoader. With backButtonCall set, it also forces the delay to 0.1 s and
 * sets ProjectManager.BackButton.
 */
using UnityEngine;
using System.Collections;

public class SceneEnded_Asf : MonoBehaviour {

	public bool CallNextSceneOnStart;

	public bool backButtonCall;

	public float dealyTime = 0.1f;

	// Use this for initialization
	void Start () {

		if (CallNextSceneOnStart) {

			SceneEnd ();

		}
		
	}

	public void SceneEnd()
	{
		ProjectManager.CompleteParticles();

		Play();
	}

	public void Play(){
		if (backButtonCall) {
			dealyTime = 0.1f;

			// SceneLoader.LoadScene(string) reads and clears this flag, skipping UpdateLocks for
			// this load.
			ProjectManager.BackButton = true;
		}

		StartCoroutine(WaitAndLoad());

	}

	IEnumerator WaitAndLoad()
	{
		yield return new WaitForSeconds(dealyTime);

		SceneLoader.LoadScene("Selection");

	}

}
