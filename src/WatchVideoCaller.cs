/*
 * An overlay on a locked button: it saves its own name as ObjectToFind before requesting a
 * rewarded ad, and once the video is watched it stores a flag under that name, re-enables the
 * parent's Button and removes itself.
 */
using UnityEngine;

public class WatchVideoCaller : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void WatchVideoCallerHelper()
    {
        if (GameObject.Find("WatchVideoHandler") != null)
        {
            PlayerPrefs.SetString("ObjectToFind", gameObject.name);
            GameObject.Find("WatchVideoHandler").GetComponent<WatchVieo>().SendMessage("ShowRewardedAd");
        }

     
    }

    public void VideoWatched()
    {
        PlayerPrefs.SetInt(gameObject.name, 1);
        gameObject.transform.parent.gameObject.transform.GetComponent<UnityEngine.UI.Button>().enabled = true;
        Destroy(gameObject);
    }

    
}
