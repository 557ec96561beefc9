// Stand-ins for the ad networks the game calls (Chartboost, AppLovin, the AdMob component, Vungle): not
// the services. Each shows nothing and logs every ad it shows; hasAds says whether it has one to give.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation MainMenuStart = new CBLocation("MainMenuStart");
        public static readonly CBLocation Static = new CBLocation("Static");
        public static readonly CBLocation GameLoopEnd = new CBLocation("GameLoopEnd");
        public static readonly CBLocation MainMenuEnd = new CBLocation("MainMenuEnd");
        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class Chartboost
    {
        public static bool hasAds = true;
        public static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location)
        {
            if (hasAds)
                cached.Add(location);
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return cached.Contains(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location))
                UnityEngine.Debug.Log("Chartboost: interstitial " + location + " shown");
        }
    }
}

public static class AppLovin
{
    public static bool hasAds = true;
    public static bool preloaded;

    public static void PreloadInterstitial()
    {
        preloaded = hasAds;
    }

    public static bool HasPreloadedInterstitial()
    {
        return preloaded;
    }

    public static void ShowInterstitial()
    {
        if (!preloaded)
            return;
        preloaded = false;
        Debug.Log("AppLovin: interstitial shown");
    }
}

// The AdMob component on the "AdMob" object: its interstitial loads on Start.
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static bool hasAds = true;
    bool interstitialLoaded;

    void Start()
    {
        interstitialLoaded = hasAds;
    }

    public bool IsInterstitialReady()
    {
        return interstitialLoaded;
    }

    public void ShowInterstitial()
    {
        if (!interstitialLoaded)
            return;
        interstitialLoaded = false;
        Debug.Log("AdMob: interstitial shown");
    }

    public void DestroyBanner()
    {
        Debug.Log("AdMob: banner destroyed");
    }
}

// An ad ends in the frame after it starts; adFinished says whether it was watched through (watched,
// true by default).
public static class Vungle
{
    public static bool hasAds = true;
    public static bool watched = true;
    public static event Action<bool> adFinished;

    public static bool isAdvertAvailable()
    {
        return hasAds;
    }

    public static void playAd(bool incentivized = false, string user = "", int orientation = 6)
    {
        if (!hasAds)
            return;
        Debug.Log("Vungle: " + (incentivized ? "rewarded " : "") + "ad shown");
        Engine.Later(() => { if (adFinished != null) adFinished(watched); });
    }
}
