/*
 * Picks a property-list URL from AccountType, downloads it when the device reports connectivity,
 * and copies selected values into PlayerPrefs. With no connectivity it only stores "NO" for the
 * two promotion flags. manipulateXMLString turns the downloaded text into a key-to-value
 * dictionary, which GetUrl and Links then read by exact key names. A missing key throws
 * KeyNotFoundException and stops the coroutine partway, so only the keys written before it are
 * saved. The object is kept across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class GetLink : MonoBehaviour {
	
	public ResolutionType ResolutionTypeName;
	public AccountName AccountType;
	private	WWW www;
	
	private Dictionary<string, string> ratingDictionary = new Dictionary<string, string>();
	private string mainServerUrl;
	public static string myRatingUrl;
	
	void Awake () {
		
		// Android Links
		if(AccountType == AccountName.TiKTokAndroid)
		mainServerUrl = "https://promo.example/account-a-android.plist";
		
		// If AccountType matches none of these four cases, mainServerUrl keeps its previous value,
		// which is null on the first run.
		if(AccountType == AccountName.VALMEMEXAndroid)
		mainServerUrl = "https://promo.example/account-b-android.plist";
		
		// IOS links
		if(AccountType == AccountName.TikTokIOS)
		mainServerUrl = "https://promo.example/account-a-ios.plist";
		
		if(AccountType == AccountName.RPSIOS)
		mainServerUrl = "https://promo.example/account-b-ios.plist";
		
		myRatingUrl = "https://play.google.com/store/apps/details?id=com.example.game";

		DontDestroyOnLoad(this.gameObject);

		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			PlayerPrefs.SetString("CanshowPromotionIcons", "NO");
			PlayerPrefs.SetString("CanShowPromotionBanner", "NO");
			Debug.Log("Error. Check internet connection!");
		}
		else
		{
			Debug.Log("internet connection is available");
			StartCoroutine(GetUrl(mainServerUrl));
		}
	}
	
	/// <summary>
	/// Checks the links again, as Awake does.
	/// </summary>
	void CheckNow () {
		// Re-runs all of Awake, so each call starts another download coroutine.
		Awake ();
	}

	IEnumerator GetUrl(string url)
	{
		www = new WWW(url);
		yield return www;
		
		// On a failed request nothing is written, so PlayerPrefs keep the values from an earlier
		// run.
		if (string.IsNullOrEmpty(www.error)) 
		{
		
			ratingDictionary  = manipulateXMLString(www.text);
			
			PlayerPrefs.SetString("SwapBanners",ratingDictionary["SwapBanners"].ToString());
			PlayerPrefs.SetString("CanshowPromotionIcons", ratingDictionary["CanshowPromotionIcons"].ToString());
			PlayerPrefs.SetString("CanShowPromotionBanner", ratingDictionary["CanShowPromotionBanner"].ToString());
			
			switch (ResolutionTypeName)
			{
			    case ResolutionType.Portrait:
			      Links("PortraitBottomBanner", 2, "ImageUrl");
				  Links("PortraitDialgueBanner", 2, "ImageUrl");
			    break;
			    case ResolutionType.LandScape:
			      Links("LandScapeBanner", 2, "ImageUrl");
			    break;
			}
			
			Links("Banner", 2, "StoreUrl");
			Links("Image", 7, "Url");
			Links("Dialog", 7, "BannerImageUrl");
			Links("Dialog", 7, "BannerStoreUrl");
		}
	}
	
	private void Links(string before, int count, string after)
	{
		for(int i=1; i <= count; i++)
		{
			// For example, Links("Image", 7, "Url") reads and stores keys Image1Url through
			// Image7Url.
			PlayerPrefs.SetString(before + i + after, ratingDictionary[before + i + after].ToString());
		}
	}
	
	private Dictionary<string, string> manipulateXMLString(string xmlFile){
		
		List<string> keysList = new List<string> ();
		List<string> valuesList = new List<string> ();
		Dictionary<string, string> returnDictionary = new Dictionary<string, string> ();
		string key = string.Empty;
		var value = string.Empty;

		// Splitting on opening tags leaves each key or value at the start of a piece that ends
		// with its closing tag and any following markup.
		string[] tempArray = xmlFile.Split (new string[]{ "<key>", "<string>", "<integer>" }, System.StringSplitOptions.None);
		
		foreach (string item in tempArray) {
			if (item.Contains ("</key>")) {
				key = item.Replace ("</key>", string.Empty);
				key = key.Trim ();
				
				keysList.Add (key);
			}
			if (item.Contains ("</string>")) {
				// The last value in a dict shares its piece with "</dict>", so the text is cut at
				// the first "</" instead of only removing "</string>".
				if (item.Contains ("</dict>")) {
					int index = item.IndexOf("</");
					string d = item;
					if(index >= 0){
						d = d.Substring(0, index);
						d = d.Trim();
						valuesList.Add (d);
					}
					
				} 
				else {
					value = item.Replace("</string>", string.Empty);
					value = value.Trim();
					valuesList.Add (value);
				}
			} 
			else if (item.Contains ("</integer>")) {
				if (item.Contains ("</dict>")) {
					int index = item.IndexOf("</");
					string d = item;
					if(index >= 0){
						d = d.Substring(0, index);
						d = d.Trim();
						valuesList.Add (d);
					}
				} 
				else {
					value = item.Replace("</integer>", string.Empty);
					value = value.Trim();
					valuesList.Add (value);
				}
			}
			
		}
		for (int j = 0; j < keysList.Count; j++) {
			// Keys and values pair by position: a key whose value uses any other tag shifts every
			// later pair, a duplicate key makes Add throw, and more keys than values throws out of
			// range.
			returnDictionary.Add(keysList [j], valuesList [j]);
		}

		return returnDictionary;

	}

}
