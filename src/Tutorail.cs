/*
 * Drives a tutorial panel and a rewarded-video hook. CrossButton shows LetsGo and hides Box; one
 * second later, Game_Start swaps LetsGo for GameStart and hides this object's parent. VideoWatched
 * sets WatchVieo.miniGame and, if SceneEnded is assigned, stores "MedalRewarded" and shows
 * SceneEnded.
 */
using UnityEngine;

public class Tutorail : MonoBehaviour {

	public GameObject LetsGo,Box,GameStart,SceneEnded;

	void CrossButton () {

		LetsGo.SetActive (true);

		Box.SetActive (false);

		// Invoke looks the method up by its string name, so renaming Game_Start would break this
		// call without a compile error.
		Invoke ("Game_Start", 1f);
	}

	void Game_Start () {

		LetsGo.SetActive (false);

		GameStart.SetActive (true);

		this.gameObject.transform.parent.gameObject.SetActive (false);
	}

	public void WatchVideoCaller()
	{
		if (GameObject.Find ("WatchVideoHandler") != null) {

			PlayerPrefs.SetString ("ObjectToFind", this.gameObject.name);

			GameObject.Find ("WatchVideoHandler").GetComponent<WatchVieo> ().SendMessage ("ShowRewardedAd");
		}
	}

	public void VideoWatched()
	{
		WatchVieo.miniGame = true;

		if (SceneEnded != null) {

			PlayerPrefs.SetInt ("MedalRewarded", 3); //3 is stand for stunt

			SceneEnded.SetActive (true);
		}
	}

	void SceneLoadAgain ()
	{
		Application.LoadLevel ("GymnasticStunt");
	}
}
