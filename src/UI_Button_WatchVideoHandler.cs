/*
 * Locks a UI button behind a rewarded video. Until a watched flag is stored in PlayerPrefs under
 * the button's name or its first child's name, the Button component stays disabled and the
 * button's name is saved as ObjectToFind. WatchVideoCaller saves the name again and asks the
 * WatchVideoHandler object to show an ad; VideoWatched stores the flag and removes the video
 * overlay. When the ad-removal flag is set, the overlay is removed at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_Button_WatchVideoHandler : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        // GetInt returns 0 for a missing key, so players without the ad-removal flag take this
        // branch.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            if (!hasVideoWatched())
            {
                PlayerPrefs.SetString("ObjectToFind", name);
                gameObject.GetComponent<UnityEngine.UI.Button>().enabled = false;
            }
            else
            {
                DestroyVideoButton();
            }
        }
        else
        {
            DestroyVideoButton();
        }
	}

    void ResetPlayerPrefs()
    {
        PlayerPrefs.SetInt(gameObject.name, 0);
    }

    public bool hasVideoWatched()
    {
        Debug.Log("hasVideoWatched : " + PlayerPrefs.GetInt(gameObject.name));
        // Watched when the flag is stored under this button's name (its own VideoWatched) or under
        // its first child's name (the overlay's WatchVideoCaller.VideoWatched), so it needs a child.
        if (PlayerPrefs.GetInt(gameObject.name) == 1 || PlayerPrefs.GetInt(gameObject.transform.GetChild(0).transform.gameObject.name) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void WatchVideoCaller()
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
        DestroyVideoButton();
    }

    void DestroyVideoButton()
    {
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            // The name match is case-sensitive, so only children whose names contain lowercase
            // "video" are destroyed; Destroy takes effect at the end of the frame, so childCount
            // doesn't change during the loop.
            if (gameObject.transform.GetChild(i).transform.name.Contains("video"))
            {
                Destroy(gameObject.transform.GetChild(i).transform.gameObject);
                
                
            }
        }

        gameObject.GetComponent<UnityEngine.UI.Button>().enabled = true;
    }


    System.Collections.IEnumerator EnableDragableCollider()
    {
        Destroy(gameObject.GetComponent<tk2dButton>());
        Destroy(gameObject.GetComponent<BoxCollider>());
        yield return new WaitForSeconds(1);
        gameObject.AddComponent<BoxCollider2D>();
        gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.81f, 0.83f);

    }
}
