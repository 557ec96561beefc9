using UnityEngine;

/// <summary>
/// Sits beside WatchVieo. When a Vungle ad ends watched through and it was the rewarded one, the
/// object named by "ObjectToFind" gets VideoWatched, as WatchVieo does for Unity's ads.
/// </summary>
public class InitializeVungle : MonoBehaviour
{
    public static bool simpleAd;
    public static bool rewardedAd;

    void Start()
    {
        Vungle.adFinished += AdFinished;
    }

    void AdFinished(bool watched)
    {
        if (watched && rewardedAd)
        {
            GameObject.Find(PlayerPrefs.GetString("ObjectToFind")).SendMessage("VideoWatched");
        }
        simpleAd = false;
        rewardedAd = false;
    }
}
