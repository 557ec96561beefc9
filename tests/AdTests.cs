using System.Collections.Generic;
using System.Linq;
using ChartboostSDK;
using OnePF;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RewardedVideoTests : World
{
    /// <summary>
    /// Handler fills these two fields. The tests then check which of the two inactive panels the
    /// scripts turn on: the video offer or the not-available message.
    /// </summary>
    GameObject box, notAvailable;

    /// <summary>
    /// Builds the shared video scene. It holds a main camera, the WatchVideoHandler object carrying
    /// WatchVieo and InitializeVungle, both panels inactive under it, and a watch button at x 20
    /// inside the box that sends WatchVideoCaller.
    /// </summary>
    void Handler()
    {
        Make<Camera>("Main Camera");
        GameObject handler = Make("WatchVideoHandler");
        handler.AddComponent<WatchVieo>();
        handler.AddComponent<InitializeVungle>();
        box = Make("VideoBox", parent: handler, active: false);
        notAvailable = Make("VideoNotAvailable", parent: handler, active: false);
        GameObject watch = Make<BoxCollider>("watch video button", 20, 0, box).gameObject;
        watch.AddComponent<tk2dButton>().messageName = "WatchVideoCaller";
    }

    /// <summary>
    /// Makes a button with a box collider at (x, 0) whose click sends message to target. A null
    /// target is left for the caller to fill in, as LockedDress does for the icon, which targets
    /// itself.
    /// </summary>
    static tk2dButton Button(string name, float x, GameObject target, string message, GameObject parent = null)
    {
        tk2dButton button = Make<BoxCollider>(name, x, 0, parent).gameObject.AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        return button;
    }

    /// <summary>
    /// Builds a dress button at x 0 that sends Down to the listener. It is locked by
    /// WatchVideoHandler, and its scale tween starts off. A video icon at x 3 inside it opens the
    /// dialog. The closing step lets every Start run before the test clicks.
    /// </summary>
    GameObject LockedDress(Listener listener)
    {
        Handler();
        GameObject dress = Button("dress", 0, listener.gameObject, "Down").gameObject;
        dress.AddComponent<WatchVideoHandler>();
        dress.AddComponent<iTweenScaleHelper>().enabled = false;
        GameObject icon = Button("video icon", 3, null, "ShowDialgoueBox", dress).gameObject;
        icon.GetComponent<tk2dButton>().targetObject = icon;
        icon.AddComponent<VideoButtonClicked>();
        Engine.Step(0.1f);
        return dress;
    }

    [Fact]
    public void ALockedButtonOpensOnceItsVideoIsWatchedAndStaysOpen()
    {
        Listener listener = Make<Listener>("listener");
        GameObject dress = LockedDress(listener);
        // While the dress is locked, a click on it reaches no listener and leaves the scale at 1.
        Click(0, 0);
        Assert.Empty(listener.heard);
        Assert.Equal(1, dress.transform.localScale.x);
        // The icon opens the video box and moves the camera to x 20, where the watch button sits,
        // so Click(20, 0) lands on it.
        Click(3, 0);
        Assert.True(box.activeSelf);
        Assert.Equal(20, Camera.main.transform.position.x);
        // After the Unity Ads video, the camera is back at 0 and the box is closed. The dress key
        // is saved as 1 and the icon is destroyed.
        Click(20, 0);
        Assert.True(Logged("Unity Ads: rewardedVideo shown"));
        Assert.Equal(0, Camera.main.transform.position.x);
        Assert.False(box.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("dress"));
        Assert.Null(GameObject.Find("video icon"));
        // Now the click passes Down on and the scale tween grows the dress past 1.
        Click(0, 0);
        Assert.Equal(new[] { "Down" }, listener.heard);
        Assert.True(dress.transform.localScale.x > 1);

        // A fresh scene with the saved PlayerPrefs must come up unlocked, so the first click
        // already reaches the listener.
        Engine.Reset();
        listener = Make<Listener>("listener");
        LockedDress(listener);
        Click(0, 0);
        Assert.Equal(new[] { "Down" }, listener.heard);
    }

    [Fact]
    public void WithoutUnityAdsVungleRewardsThroughInitializeVungleElseNoVideo()
    {
        Handler();
        GameObject button = Make<UnityEngine.UI.Button>("hair button").gameObject;
        WatchVideoCaller overlay = Make<WatchVideoCaller>("hair video", parent: button);
        button.GetComponent<UnityEngine.UI.Button>().enabled = false;
        Engine.Step(0.1f);

        Application.internetReachability = NetworkReachability.NotReachable;
        overlay.WatchVideoCallerHelper();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // With neither Unity Ads nor Vungle holding an ad, the not-available panel shows and the
        // overlay is kept.
        Advertisement.hasAds = false;
        Vungle.hasAds = false;
        overlay.WatchVideoCallerHelper();
        Assert.True(notAvailable.activeSelf && overlay != null);

        // With Vungle stocked, the reward goes through InitializeVungle.rewardedAd. Two steps
        // later the overlay is destroyed and the button is enabled again. The overlay's name is
        // stored as 1 and the flag is cleared.
        Vungle.hasAds = true;
        overlay.WatchVideoCallerHelper();
        Assert.True(InitializeVungle.rewardedAd);
        Engine.Step(0.1f);
        Engine.Step(0.1f);
        Assert.True(overlay == null);
        Assert.True(button.GetComponent<UnityEngine.UI.Button>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("hair video"));
        Assert.False(InitializeVungle.rewardedAd);

        // A plain ad from ShowVungle must leave simpleAd false after a step. It must also send
        // nothing to the object named by the ObjectToFind key.
        ShowVungle show = Make<ShowVungle>("show vungle");
        Listener listener = Make<Listener>("other");
        PlayerPrefs.SetString("ObjectToFind", "other");
        show.ShowAd();
        Engine.Step(0.1f);
        Assert.False(InitializeVungle.simpleAd);
        Assert.Empty(listener.heard);
    }

    [Fact]
    public void ASkippedUnityAdOrAnUnwatchedVungleAdUnlocksNothing()
    {
        Handler();
        WatchVideoCaller overlay = Make<WatchVideoCaller>("hat video", parent: Make<UnityEngine.UI.Button>("hat").gameObject);
        Engine.Step(0.1f);
        // Unity Ads reports Skipped, then Vungle alone reports not watched. Both ads are logged as
        // shown, yet the hat video key stays 0 and no reward flag is left set.
        Advertisement.result = ShowResult.Skipped;
        overlay.WatchVideoCallerHelper();
        Advertisement.hasAds = false;
        Vungle.watched = false;
        overlay.WatchVideoCallerHelper();
        Run(0.2f);
        Assert.True(Logged("Unity Ads: rewardedVideo shown") && Logged("Vungle: rewarded ad shown"));
        Assert.Equal(0, PlayerPrefs.GetInt("hat video"));
        Assert.False(InitializeVungle.rewardedAd);
    }

    [Fact]
    public void AUiButtonUnlockedByAVideoIsStillUnlockedAtTheNextStart()
    {
        // Unlocked through the button itself, then through its overlay.
        for (int start = 0; start < 4; start++)
        {
            Engine.Reset();
            Handler();
            // Starts 0 and 1 use shoes; starts 2 and 3 use hat. Even starts find the button
            // disabled and unlock it. Odd starts reuse the PlayerPrefs saved by the start before,
            // so the button must already be enabled after the first step, as the assertion below
            // checks with start % 2 == 1.
            GameObject button = Make(start < 2 ? "shoes" : "hat", active: false);
            button.AddComponent<UnityEngine.UI.Button>();
            WatchVideoCaller overlay = Make<WatchVideoCaller>(button.name + " video lock", parent: button);
            UI_Button_WatchVideoHandler handler = button.AddComponent<UI_Button_WatchVideoHandler>();
            // The object is activated only after the button, the overlay and the handler are all
            // attached, so none of them starts before the others exist.
            button.SetActive(true);
            Engine.Step(0.1f);
            Assert.Equal(start % 2 == 1, button.GetComponent<UnityEngine.UI.Button>().enabled);
            if (start == 0)
                handler.WatchVideoCaller();
            if (start == 2)
                overlay.WatchVideoCallerHelper();
            Engine.Step(0.1f);
            Assert.True(button.GetComponent<UnityEngine.UI.Button>().enabled);
            Assert.True(overlay == null);
        }
    }
}

public class RemoveAdsTests : World
{
    [Fact]
    public void HundredVideosCountDownAndTheLastRemovesAds()
    {
        // The count text is attached before activation, so the first start already has it to write
        // the count into.
        WatchVideo_100 offer = Make("offer", active: false).AddComponent<WatchVideo_100>();
        offer.text = Make<UnityEngine.UI.Text>("count");
        offer.gameObject.SetActive(true);
        Engine.Step(0.1f);
        // With no saved VideoCount the countdown shows 100, and one watched video stores 99.
        Assert.Equal("100", offer.text.text);
        offer.VideoWatched();
        Assert.Equal(99, PlayerPrefs.GetInt("VideoCount"));

        // A saved count of 1 survives Reset and shows 1. The last video hides the offer and sets
        // RemoveAds to 1.
        PlayerPrefs.SetInt("VideoCount", 1);
        Engine.Reset();
        offer = Make("offer", active: false).AddComponent<WatchVideo_100>();
        offer.text = Make<UnityEngine.UI.Text>("count");
        offer.gameObject.SetActive(true);
        Engine.Step(0.1f);
        Assert.Equal("1", offer.text.text);
        offer.VideoWatched();
        Engine.Step(0.1f);
        Assert.False(offer.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
    }
}

public class InterstitialTests : World
{
    /// <summary>
    /// Resets the scene and stocks every network except those named in without. It preloads
    /// AppLovin, adds AdMob, then activates ChartBoostGeneric with the given call type. It returns
    /// the name before the first colon of the one log line containing shown. The result is null
    /// when nothing showed, and SingleOrDefault throws if two lines did.
    /// </summary>
    static string Shown(ChartBoostGeneric.CallType type, ICollection<string> without)
    {
        Engine.Reset();
        Chartboost.hasAds = !without.Contains("Chartboost");
        AppLovin.hasAds = !without.Contains("AppLovin");
        GoogleMobileAdsDemoScript.hasAds = !without.Contains("AdMob");
        Advertisement.hasAds = !without.Contains("Unity Ads");
        Vungle.hasAds = !without.Contains("Vungle");
        Chartboost.cached.Clear();
        AppLovin.PreloadInterstitial();
        Make<GoogleMobileAdsDemoScript>("AdMob");
        Engine.Step(0.1f);
        ChartBoostGeneric ads = Make("ads", active: false).AddComponent<ChartBoostGeneric>();
        ads.CallTypeName = type;
        ads.gameObject.SetActive(true);
        Engine.Step(0.1f);
        return Debug.messages.Where(m => m.Contains("shown")).Select(m => m.Substring(0, m.IndexOf(':'))).SingleOrDefault();
    }

    /// <summary>
    /// Reads a call type's order by showing again with every network found so far removed. For
    /// MainMenu the first call gives Chartboost; without Chartboost it gives AppLovin, and so on.
    /// The loop stops at the first call that shows nothing.
    /// </summary>
    static string[] Waterfall(ChartBoostGeneric.CallType type)
    {
        List<string> order = new List<string>();
        for (string shown = Shown(type, order); shown != null; shown = Shown(type, order))
            order.Add(shown);
        return order.ToArray();
    }

    [Fact]
    public void TheFirstMenuVisitShowsMainMenuStartGameplayGivesGameEndAndRemovedAdsNothing()
    {
        Make<GoogleMobileAdsDemoScript>("AdMob");
        Make<ChartBoostGeneric>("ads");
        // Nothing shows within the first 3 seconds; by 3.1 seconds the MainMenuStart interstitial
        // has shown.
        Run(3);
        Assert.False(Logged("shown"));
        Run(0.1f);
        Assert.True(Logged("Chartboost: interstitial MainMenuStart shown"));

        // Returning from gameplay turns the call type into GameEnd. It shows GameLoopEnd and
        // clears isFromGamePlay.
        ProjectManager.isFromGamePlay = true;
        ChartBoostGeneric back = Make<ChartBoostGeneric>("ads");
        Engine.Step(0.1f);
        Assert.Equal(ChartBoostGeneric.CallType.GameEnd, back.CallTypeName);
        Assert.True(Logged("Chartboost: interstitial GameLoopEnd shown"));
        Assert.False(ProjectManager.isFromGamePlay);

        Debug.messages.Clear();
        // With RemoveAds set, even a Pause call shows nothing over 4 seconds.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Make<ChartBoostGeneric>("ads").CallTypeName = ChartBoostGeneric.CallType.Pause;
        Run(4);
        Assert.False(Logged("shown"));
    }

    [Fact]
    public void EachCallTypeTriesTheNetworksInItsOwnOrder()
    {
        Shown(ChartBoostGeneric.CallType.MainMenu, new string[0]);
        Assert.Equal(new[] { "Chartboost", "AppLovin", "AdMob", "Unity Ads", "Vungle" }, Waterfall(ChartBoostGeneric.CallType.MainMenu));
        Assert.Equal(new[] { "Chartboost", "AdMob", "AppLovin", "Unity Ads", "Vungle" }, Waterfall(ChartBoostGeneric.CallType.Selection));
        Assert.Equal(new[] { "AppLovin", "AdMob", "Unity Ads", "Vungle" }, Waterfall(ChartBoostGeneric.CallType.Pause));
        // GameEnd alternates across calls even through the Reset inside Shown. With Chartboost
        // out, one call shows AppLovin and the next shows AdMob. None shows no network at all.
        Assert.Equal("AppLovin", Shown(ChartBoostGeneric.CallType.GameEnd, new[] { "Chartboost" }));
        Assert.Equal("AdMob", Shown(ChartBoostGeneric.CallType.GameEnd, new[] { "Chartboost" }));
        Assert.Null(Shown(ChartBoostGeneric.CallType.None, new string[0]));
    }
}

public class PurchaseTests : World
{
    /// <summary>
    /// AdMob is made first so that a pro purchase has a banner to destroy. The step lets InAppBtn
    /// start and handle purchases recorded as paid before it existed.
    /// </summary>
    InAppBtn Store()
    {
        Make<GoogleMobileAdsDemoScript>("AdMob");
        InAppBtn store = Make<InAppBtn>("InApp");
        Engine.Step(0.1f);
        return store;
    }

    [Fact]
    public void UnpaidPurchasesChangeNothingAndTheFailureIsLogged()
    {
        // Nothing is recorded as paid, so both purchases fail. Ads stay on, MedalScene stays empty
        // and the banner is kept.
        InAppBtn store = Store();
        store.PurchaseCall(InAppBtn.SKU_BUY_PRO);
        store.PurchaseCall(InAppBtn.SKU_PREMIUM_PACK);
        Assert.True(Logged("purchaseFailedEvent"));
        Assert.True(Logged("User HAS NOT purchased pro"));
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Equal("", PlayerPrefs.GetString("MedalScene"));
        Assert.False(Logged("banner destroyed"));
    }

    [Fact]
    public void PurchasesThatATestRecordsAsPaidAreApplied()
    {
        // Both are paid before the store starts. The coins are consumed at start, and the premium
        // pack sets MedalScene to None without removing ads.
        OpenIAB.recordPaid(InAppBtn.SKU_100_COINS);
        OpenIAB.recordPaid(InAppBtn.SKU_PREMIUM_PACK);
        InAppBtn store = Store();
        Assert.True(Logged("consumePurchaseSucceededEvent: Purchase buy_100_coins_1"));
        Assert.Equal("None", PlayerPrefs.GetString("MedalScene"));
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));

        // Buying before the purchase is recorded as paid consumes nothing. Once recorded, pro sets
        // RemoveAds and destroys the AdMob banner, and the 150 coins are consumed.
        store.PurchaseCall(InAppBtn.SKU_150_COINS);
        Assert.False(Logged("consumePurchaseSucceededEvent: Purchase buy_150"));
        OpenIAB.recordPaid(InAppBtn.SKU_BUY_PRO);
        OpenIAB.recordPaid(InAppBtn.SKU_150_COINS);
        store.PurchaseCall(InAppBtn.SKU_BUY_PRO);
        store.PurchaseCall(InAppBtn.SKU_150_COINS);
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.True(Logged("AdMob: banner destroyed"));
        Assert.True(Logged("consumePurchaseSucceededEvent: Purchase buy_150_coins_2"));
    }
}
