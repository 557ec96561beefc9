/*
 * Gates a tk2dButton behind a rewarded video unless the "RemoveAds" pref is non-zero or this
 * object's name-keyed pref is already 1. Awake saves the button's target and message and disables
 * it. WatchVideoCaller asks the "WatchVideoHandler" object to show the ad. VideoWatched records
 * the watch and restores the button, or swaps in a 2D collider. DestroyVideoButton then hides
 * "VideoBox" and removes the video children.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WatchVideoHandler : MonoBehaviour {

	private GameObject currTargetObject;
	private string currMessageName;
	BoxCollider2D coll;


	void Awake(){
		// A missing key reads as 0, so ads stay on by default.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			if (!hasVideoWatched ()) {
				PlayerPrefs.SetString ("ObjectToFind", this.gameObject.name);
				currTargetObject = this.gameObject.GetComponent<tk2dButton> ().targetObject;
				currMessageName = this.gameObject.GetComponent<tk2dButton> ().messageName;
				this.gameObject.GetComponent<tk2dButton> ().enabled = false;
			} else {
				DestroyVideoButton ();
			}
		}
		else {
			DestroyVideoButton();
		}
	}

	void ResetPlayerPrefs(){
		PlayerPrefs.SetInt (this.gameObject.name, 0);
	}

	public bool hasVideoWatched(){
		// The watched flag is keyed by this GameObject's name, so objects sharing a name share the
		// flag.
		if (PlayerPrefs.GetInt (this.gameObject.name) == 1) {
			return true;
		} else {
			return false;
		}
	}

	public void WatchVideoCaller(){
		if (GameObject.Find ("WatchVideoHandler") != null) {
			PlayerPrefs.SetString ("ObjectToFind", this.gameObject.name);
			GameObject.Find ("WatchVideoHandler").GetComponent<WatchVieo> ().SendMessage ("ShowRewardedAd");
		}
	}

	public void VideoWatched(){
		Camera.main.transform.position = new Vector3 (0, 0, -20);
		PlayerPrefs.SetInt (this.gameObject.name, 1); 

		// Restored target and message come from the values cached in Awake.
		if (!currMessageName.Contains ("EnableDragableCollider")) {
			this.gameObject.GetComponent<tk2dButton> ().targetObject = currTargetObject;
			this.gameObject.GetComponent<tk2dButton> ().messageName = currMessageName;
		} else {
			StartCoroutine (EnableDragableCollider ());
		}

		DestroyVideoButton ();
	}

	void DestroyVideoButton(){

		GameObject.Find("WatchVideoHandler").transform.Find("VideoBox").gameObject.SetActive(false);

		this.gameObject.GetComponent<tk2dButton> ().enabled = true;
		if (this.GetComponent<iTweenScaleHelper> () != null) {
			this.gameObject.GetComponent<iTweenScaleHelper> ().enabled = true;
		}
		// Destroy is deferred to the end of the frame, so child indices stay valid through the
		// loop.
		for (int i = 0; i < this.gameObject.transform.childCount; i++) {
			Debug.LogError (this.gameObject.transform.GetChild (i).name);
			if (this.gameObject.transform.GetChild (i).transform.name.Contains ("video")) {
				Destroy(this.gameObject.transform.GetChild (i).transform.gameObject);
			}
		}
	}

	IEnumerator EnableDragableCollider(){

		Destroy (this.gameObject.GetComponent<tk2dButton> ());
		Destroy (this.gameObject.GetComponent<BoxCollider> ());
		// The new BoxCollider2D is added one second after the removed components are gone.
		yield return new WaitForSeconds (1);
		this.gameObject.AddComponent<BoxCollider2D> ();
		this.gameObject.GetComponent<BoxCollider2D> ().size = new Vector2 (.81f, .83f);
	}
}
