/*
 * Shows a rewarded video when the device has network access, trying the Unity Ads "rewardedVideo"
 * placement first and Vungle second. The object persists across scenes. A finished Unity ad sends
 * "VideoWatched" to the object whose name is stored under the "ObjectToFind" preference.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class WatchVieo : MonoBehaviour
{

	public static bool miniGame;
	public static int miniGameStatus = 1;
	public static int miniGameStatus1 = 2;
	public static int miniGameStatus2 = 3;
	public static int miniGameStatus3 = 4;
	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}
	static bool isUnityAd = true;

	public void ShowRewardedAd()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			ShowUnityRewardedAd();
		}
	}
	
	void ShowVungleRewardedAd()
	{


		if (Vungle.isAdvertAvailable())
		{
			Vungle.playAd(true, "TestTag", 6);
			// Set right after starting a Vungle ad; the Unity result callback below is not used on
			// this path.
			InitializeVungle.rewardedAd = true;
		}
		else
		{
			// When neither network has an ad, the camera moves and the child objects "VideoBox"
			// and "VideoNotAvailable" are swapped, so both children must exist.
			Camera.main.transform.position = new Vector3(20f, 0f, -20f);
			this.transform.Find("VideoBox").gameObject.SetActive(false);
			this.transform.Find("VideoNotAvailable").gameObject.SetActive(true);
		}
	}
	
	void ShowUnityRewardedAd()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
		else
		{
			ShowVungleRewardedAd();
		}
	}
	
	private void HandleShowResult(ShowResult result)
	{
		// The camera is reset for every result, but only Finished sends the reward message; the
		// object named in "ObjectToFind" must exist in the loaded scene.
		Camera.main.transform.position = new Vector3(0f, 0f, -20f);

		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");

			GameObject.Find(PlayerPrefs.GetString("ObjectToFind")).SendMessage("VideoWatched");
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}
}
