/*
 * Counts down 100 rewarded videos toward removing ads. The count lives in PlayerPrefs
 * "VideoCount": it is set to 100 once, and each VideoWatched lowers it by one. When it reaches 0,
 * Update hides this object and sets RemoveAds to 1. If ads are already removed, the optional
 * Remove100Videos object is hidden instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchVideo_100 : MonoBehaviour
{
    public Text text;
    public GameObject Remove100Videos;
    int count = 100;
    private void Awake()
    {

        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            // The "forOnce" flag limits the reset to 100 to the first run, so progress carries
            // over between launches.
            if (PlayerPrefs.GetInt("forOnce") == 0)
            {
                Reset();
                PlayerPrefs.SetInt("forOnce", 1);
            }
            count = PlayerPrefs.GetInt("VideoCount");
            // At 0 the label keeps its inspector text.
            if (PlayerPrefs.GetInt("VideoCount") != 0)
            {
                text.text = string.Empty + PlayerPrefs.GetInt("VideoCount");
            }

        }
        else
        {
            if (Remove100Videos != null)
                Remove100Videos.SetActive(false);
        }
    }
    void Reset()
    {
        PlayerPrefs.SetInt("VideoCount", 100);
    }
    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("VideoCount") == 0)
        {
            this.gameObject.SetActive(false);
            PlayerPrefs.SetInt("RemoveAds", 1);
        }
    }
    public void WatchVideoCaller()
    {
        if (GameObject.Find("WatchVideoHandler") != null)
        {
            Debug.LogError("WatchVideoCaller");
            // Stores this object's name in PlayerPrefs before asking the WatchVieo component on
            // WatchVideoHandler to run ShowRewardedAd.
            PlayerPrefs.SetString("ObjectToFind", gameObject.name);
            GameObject.Find("WatchVideoHandler").GetComponent<WatchVieo>().SendMessage("ShowRewardedAd");
        }
    }
    public void VideoWatched()
    {
        // Lowers the cached count and saves it; for example, 100 becomes 99, shown as "99". After
        // the 100th call, Update sees 0.
        text.text = string.Empty + (count -= 1);

        PlayerPrefs.SetInt("VideoCount", count);
    }
}
