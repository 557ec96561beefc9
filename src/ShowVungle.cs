/*
 * A persistent ad entry point. ShowAd plays a Vungle ad and marks it as a simple ad. ShowRewarded
 * plays a Vungle rewarded ad when one is available, and otherwise asks the WatchVideoHandler
 * object to show its rewarded ad.
 */
using UnityEngine;

public class ShowVungle : MonoBehaviour {

    // Use this for initialization
    void Start () {
        DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ShowAd()
    {
        InitializeVungle.simpleAd = true;
        Vungle.playAd();
    }

    public void ShowRewarded()
    {
        if(Vungle.isAdvertAvailable())
        {
            ShowVungleRewardedAd();
        }
        else
        {
            ShowUnityRewardedAd();
        }
    }

    void ShowVungleRewardedAd()
    {
        Vungle.playAd(true, "TestTag");
        InitializeVungle.rewardedAd = true;
    }

    void ShowUnityRewardedAd()
    {
        GameObject.Find("WatchVideoHandler").SendMessage("ShowRewardedAd");
    }
}
