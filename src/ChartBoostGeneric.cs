/*
 * Picks and shows one interstitial ad each time this object is enabled, based on which screen it
 * belongs to, unless the "RemoveAds" preference is nonzero. Awake runs first and requests
 * Chartboost ads for four locations. When ProjectManager.isFromGamePlay is set, Awake switches the
 * screen type to GameEnd and clears the flag so the switch happens only once. OnEnable then tries
 * ad networks in a fixed order for each screen and stops at the first one that reports an ad
 * ready. Two static flags, kept across instances and scene loads, delay the first main menu ad and
 * alternate the fallback order at game end.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartBoostGeneric : MonoBehaviour
{
	/// <summary>
	/// Screen context, set on the component; None makes OnEnable show nothing.
	/// </summary>
	public enum CallType
	{
		MainMenu,
		Selection,
		Pause,
		GameEnd,
		None

	}

	public CallType CallTypeName;
	/// <summary>
	/// Looked up by name in Awake; every fallback that reaches the GoogleMobileAdsDemoScript calls
	/// GetComponent on it, so an object named "AdMob" must exist in the scene by then.
	/// </summary>
	GameObject adMob;

	/// <summary>
	/// Seconds that Invoke waits before MainMenuDelay shows the first main menu ad.
	/// </summary>
	float delay = 3f;
	void Awake()
	{
		// Awake runs before OnEnable, so setting GameEnd here makes the return from gameplay use
		// the GameEnd branch on this same enable.
		if(ProjectManager.isFromGamePlay)
		{
			CallTypeName = CallType.GameEnd;
			ProjectManager.isFromGamePlay = false;
		}
		adMob = GameObject.Find("AdMob");

		// Each location is requested only when Chartboost reports none already held, so repeated
		// scene loads do not issue duplicate requests.
		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			if(!Chartboost.hasInterstitial(CBLocation.MainMenuStart))
			{
				Chartboost.cacheInterstitial(CBLocation.MainMenuStart);
			}
			if(!Chartboost.hasInterstitial(CBLocation.Static))
			{
				Chartboost.cacheInterstitial(CBLocation.Static);
			}
			if(!Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
			{
				Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
			}
			if(!Chartboost.hasInterstitial(CBLocation.MainMenuEnd))
			{
				Chartboost.cacheInterstitial(CBLocation.MainMenuEnd);
			}
		}

	}
	/// <summary>
	/// Static, so it stays false for the rest of the process after the first main menu visit,
	/// across all instances and scenes.
	/// </summary>
	static bool firstTimeOnMainMenu = true;
	/// <summary>
	/// Called by name through Invoke; if no MainMenuStart ad has arrived after the delay, nothing
	/// is shown and nothing is requested.
	/// </summary>
	void MainMenuDelay()
	{
		if(Chartboost.hasInterstitial(CBLocation.MainMenuStart))
		{
			Chartboost.showInterstitial(CBLocation.MainMenuStart);
		}
	}
	/// <summary>
	/// Flipped on every GameEnd miss of Chartboost. The first miss tries AppLovin before AdMob, the
	/// next tries AdMob before AppLovin, and the pattern then repeats.
	/// </summary>
	static bool firstEnd = true;
	void OnEnable()
	{
		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			switch(CallTypeName)
			{
			case CallType.None:

				break;
			case CallType.MainMenu:
				// The first visit schedules the delayed MainMenuStart ad. Later visits use
				// MainMenuEnd, then AppLovin, AdMob, Unity Ads and Vungle.
				if(!firstTimeOnMainMenu)
				{
					if(Chartboost.hasInterstitial(CBLocation.MainMenuEnd))
					{
						Chartboost.showInterstitial(CBLocation.MainMenuEnd);
					}
					else
					{
						// On a miss, an ad is requested for the next visit and the other networks
						// are tried right away; this enable does not wait for the request.
						Chartboost.cacheInterstitial(CBLocation.MainMenuEnd);
						if(AppLovin.HasPreloadedInterstitial())
						{
							AppLovin.ShowInterstitial();
						}
						else
						{
							// AppLovin is only preloaded here, so its ad can appear on a later
							// enable while this call moves on to the remaining networks.
							AppLovin.PreloadInterstitial();
							if(adMob.GetComponent<GoogleMobileAdsDemoScript>().IsInterstitialReady())
							{
								adMob.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
							}
							else if (UnityEngine.Advertisements.Advertisement.IsReady())
							{
								UnityEngine.Advertisements.Advertisement.Show();
							}
							else if (Vungle.isAdvertAvailable()) {
								Vungle.playAd(false, "", 6);
							}
						}
					}
				}
				else
				{
					// Invoke takes the method name as a string, so renaming MainMenuDelay stops
					// this ad without any compile error.
					Invoke("MainMenuDelay", delay);
					firstTimeOnMainMenu = false;
				}
				break;
			// Order here is Chartboost Static, AdMob, AppLovin, Unity Ads, then Vungle.
			case CallType.Selection:
				if(Chartboost.hasInterstitial(CBLocation.Static))
				{
					Chartboost.showInterstitial(CBLocation.Static);
				}
				else
				{
					Chartboost.cacheInterstitial(CBLocation.Static);
					if(adMob.GetComponent<GoogleMobileAdsDemoScript>().IsInterstitialReady())
					{
						adMob.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
					}
					else if(AppLovin.HasPreloadedInterstitial())
					{
						AppLovin.ShowInterstitial();
					}
					else
					{
						AppLovin.PreloadInterstitial();
						if (UnityEngine.Advertisements.Advertisement.IsReady())
						{
							UnityEngine.Advertisements.Advertisement.Show();
						}
						else if (Vungle.isAdvertAvailable())
						{
							Vungle.playAd(false, "", 6);
						}
					}
				}
				break;
			// Pause never uses Chartboost; it starts with AppLovin and falls back to AdMob, Unity
			// Ads and Vungle.
			case CallType.Pause:
				if(AppLovin.HasPreloadedInterstitial())
				{
					AppLovin.ShowInterstitial();
				}
				else
				{
					AppLovin.PreloadInterstitial();
					if(adMob.GetComponent<GoogleMobileAdsDemoScript>().IsInterstitialReady())
					{
						adMob.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
					}
					else if (UnityEngine.Advertisements.Advertisement.IsReady())
					{
						UnityEngine.Advertisements.Advertisement.Show();
					}
					else if (Vungle.isAdvertAvailable()) 
					{
						Vungle.playAd(false, "", 6);
					}
				}
				break;
			case CallType.GameEnd:
				if(Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
				{
					Chartboost.showInterstitial(CBLocation.GameLoopEnd);
				}
				else
				{
					Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
					// Example: if Chartboost misses at both the first and second game end, the
					// first uses AppLovin first and sets the flag false, and the second uses AdMob
					// first and sets it back to true.
					if(firstEnd)
					{
						firstEnd = false;
						if(AppLovin.HasPreloadedInterstitial())
						{
							AppLovin.ShowInterstitial();
						}
						else 
						{
							AppLovin.PreloadInterstitial();
							if(adMob.GetComponent<GoogleMobileAdsDemoScript>().IsInterstitialReady()) 
							{
								adMob.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
							}
							else if (UnityEngine.Advertisements.Advertisement.IsReady()) 
							{
								UnityEngine.Advertisements.Advertisement.Show();
							}
							else if (Vungle.isAdvertAvailable()) 
							{
								Vungle.playAd(false, "", 6);
							}
						}
					}
					else
					{
						firstEnd = true;
						if(adMob.GetComponent<GoogleMobileAdsDemoScript>().IsInterstitialReady())
						{
							adMob.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
						}
						else if (AppLovin.HasPreloadedInterstitial())
						{
							AppLovin.ShowInterstitial();
						}
						else
						{
							AppLovin.PreloadInterstitial();
							if (UnityEngine.Advertisements.Advertisement.IsReady())
							{
								UnityEngine.Advertisements.Advertisement.Show();
							}
							else if (Vungle.isAdvertAvailable()) 
							{
								Vungle.playAd(false, "", 6);
							}
						}
					}
				}
				break;
			}
		}
	}
	void Start()
	{
		
	}
	void Update() 
	{
			
	}
}
