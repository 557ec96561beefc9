using UnityEngine;


public class VideoButtonClicked : MonoBehaviour {

	// Use this for initialization
	void Awake () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ShowDialgoueBox(){
		if(GameObject.Find("WatchVideoHandler") != null){
			// The dialog sits at x 20; closing moves the camera back to x 0.
			Camera.main.transform.position = new Vector3(20f, 0, -20f);
			// Activate VideoBox first, because the GameObject.Find calls below only find active
			// objects.
			GameObject.Find ("WatchVideoHandler").transform.Find ("VideoBox").gameObject.SetActive (true);
			
			GameObject.Find ("VideoBox").transform.Find ("watch video button").GetComponent<tk2dButton>().targetObject = transform.parent.gameObject; //Setting button handler target gameObject
			GameObject.Find ("VideoBox").transform.Find ("watch video button").GetComponent<tk2dButton>().viewCamera = Camera.main; // Setting button handler target camera

		}
	}

	void CloseDialgoueBox(){
		Camera.main.transform.position = new Vector3(0f, 0, -20f);
		// Hides the dialog by deactivating this object's parent.
		gameObject.transform.parent.gameObject.SetActive (false);
	}
}
