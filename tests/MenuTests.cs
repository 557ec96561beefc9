/*
 * Covers the main menu buttons, the back-key dialogs, the sound toggle and the more-games
 * analytics hook, each in its own test built with Make. Scenes a test expects to reach are
 * registered first with Engine.AddScene, then time is advanced with Run or Engine.Step. The
 * asserts read audio playback, PlayerPrefs keys, opened URLs, loaded level index and name, and
 * logged messages.
 */
using UnityEngine;
using Xunit;

public class MenuTests : World
{
    [Fact]
    public void MainMenuPlaysTheLogoAndPlayLoadsTheSelection()
    {
        Engine.AddScene(2, "Selection", () => { });
        Camera camera = Make<Camera>("Main Camera");
        SoundManager sounds = Make<SoundManager>("SoundManager");
        AudioSource logo = Make<AudioSource>("logo");
        sounds.soundList.Add(new SoundClass { soundClip = logo, id = SoundName.logo });
        ParticleSystem particle = Make<ParticleSystem>("CompletionParticle");
        particle.gameObject.AddComponent<CompletionParticle>();
        MainMenuButtons menu = Make<MainMenuButtons>("Menu");
        // The logo must start between 1.9 s and 2.1 s; once stopped it must start again between
        // 13.9 s and 14.1 s, so it repeats about every 12 s.
        Run(1.9f);
        // 1.7777778 is 16/9, compared to four decimal places.
        Assert.Equal(1.7777778f, camera.aspect, 4);
        Assert.False(logo.isPlaying);
        Run(0.2f);
        Assert.True(logo.isPlaying);
        logo.Stop();
        Run(11.8f);
        Assert.False(logo.isPlaying);
        Run(0.2f);
        Assert.True(logo.isPlaying);

        // Play starts the completion particle at once; the level is still -1 at 0.9 s and
        // Selection is loaded by 1.1 s.
        menu.Play();
        Assert.True(particle.isPlaying);
        Run(0.9f);
        Assert.Equal(-1, Application.loadedLevel);
        Run(0.2f);
        Assert.Equal("Selection", Application.loadedLevelName);

        menu.PrivacyPolicy();
        menu.SendMessage("GoingToStore");
        // Both links must be opened, in the order the two calls were made.
        Assert.Equal(new[] { "https://studio.example/privacy-policy", "market://details?id=com.example.iceskating.ballerina" }, Application.openedURLs);
    }
}

public class DialogTests : World
{
    /// <summary>
    /// Filled by Menu, which Load also runs as the scene builder, so after each load they point at
    /// that scene's objects.
    /// </summary>
    GameObject play, rate, exit, adFree;
    UnityEngine.UI.Button uiButton;

    void Menu()
    {
        play = Make("Play");
        play.AddComponent<BoxCollider>();
        uiButton = Make<UnityEngine.UI.Button>("More");
        DialogHandler dialogs = Make<DialogHandler>("Dialogs");
        dialogs.RateUsDialog = rate = Make("RateUs", active: false);
        dialogs.ExitDialog = exit = Make("Exit", active: false);
        dialogs.adFreeDialog = adFree = Make("AdFree", active: false);
        // These are switched off while a dialog is open: the Play collider and the UI button.
        dialogs.ButtonsToDeactivate = new[] { play, uiButton.gameObject };
    }

    void Escape()
    {
        // Queues an Escape key-up, then runs one frame so the handler reads it.
        Input.keysUp.Add(KeyCode.Escape);
        Engine.Step(0.1f);
    }

    [Fact]
    public void BackKeyOffersRateUsUntilTheStoreWasOpenedThenExit()
    {
        Load(1, "Main Menu", Menu);
        GameObject dialogs = GameObject.Find("Dialogs");
        // Before the store has been opened, Escape offers RateUs and disables the listed buttons.
        Escape();
        Assert.True(rate.activeSelf);
        Assert.False(play.GetComponent<BoxCollider>().enabled || uiButton.enabled);
        // GoToPlayStore stores RateUs = 1, closes the dialog, re-enables the buttons and opens the
        // store; from then on Escape offers Exit instead.
        dialogs.SendMessage("GoToPlayStore");
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
        Assert.False(rate.activeSelf);
        Assert.True(play.GetComponent<BoxCollider>().enabled && uiButton.enabled);
        Assert.Contains("market://details?id=com.example.iceskating.ballerina", Application.openedURLs);

        Escape();
        Assert.True(exit.activeSelf && !rate.activeSelf);
        dialogs.SendMessage("CloseDialog");
        Assert.True(!exit.activeSelf && play.GetComponent<BoxCollider>().enabled);
        dialogs.SendMessage("ExitApplication");
        Assert.True(Application.quit);
        // The ad-free dialog also disables the listed buttons.
        dialogs.GetComponent<DialogHandler>().ShowAdFreeDialog();
        Assert.True(adFree.activeSelf && !uiButton.enabled);

        // Selection is built by Menu too, so the fields now refer to fresh objects; Escape there
        // must open neither dialog.
        Engine.AddScene(2, "Selection", Menu);
        dialogs.SendMessage("PlayButton");
        Engine.Step(0.1f);
        Assert.Equal(2, Application.loadedLevel);
        Engine.Step(0.1f);
        Escape();
        Assert.False(rate.activeSelf || exit.activeSelf);
    }

    [Fact]
    public void WithAdsRemovedStartDestroysTheBannerAndTheAdObjects()
    {
        // RemoveAds = 1 before the scene starts means the first frame must destroy the banner and
        // remove the ad objects, of which ad-free and Banner6 are checked.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Load(1, "Main Menu", () =>
        {
            Make<GoogleMobileAdsDemoScript>("AdMob");
            foreach (string name in new[] { "ad-free", "Canvas Potrait", "Check Links", "Banner1", "Banner6" })
                Make(name);
            Menu();
        });
        Engine.Step(0.1f);
        Assert.True(Logged("AdMob: banner destroyed"));
        Assert.Null(GameObject.Find("Banner6"));
        Assert.Null(GameObject.Find("ad-free"));
    }
}

public class SoundTests : World
{
    [Fact]
    public void ToggleMutesAndUnmutesAndStartRestoresTheChoice()
    {
        SoundManager sounds = Make<SoundManager>("SoundManager");
        AudioSource coin = Make<AudioSource>("coin");
        sounds.soundList.Add(new SoundClass { soundClip = coin, id = SoundName.coin });
        Sprite on = new Sprite("on"), off = new Sprite("off");
        GenericSoundOnOff toggle = Make<SpriteRenderer>("Sound").gameObject.AddComponent<GenericSoundOnOff>();
        toggle.OnOffSprites = new[] { on, off };
        // With no IsSoundOn key stored, the toggle starts on the on sprite.
        Engine.Step(0.1f);
        Assert.Same(on, toggle.GetComponent<SpriteRenderer>().sprite);

        // The second argument makes the clip loop; a later call without it must clear loop.
        ProjectManager.PlaySound(SoundName.coin, true);
        Assert.True(coin.isPlaying && coin.loop);
        // shock has no entry in soundList, so this covers the missing-sound path.
        ProjectManager.PlaySound(SoundName.shock, true);
        // Muting stores IsSoundOn = 1 and unmuting stores 0, so 1 means muted.
        toggle.SoundOnOff();
        Assert.Equal(0, AudioListener.volume);
        Assert.Same(off, toggle.GetComponent<SpriteRenderer>().sprite);
        Assert.False(coin.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("IsSoundOn"));

        toggle.SoundOnOff();
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("IsSoundOn"));
        ProjectManager.PlaySound(SoundName.coin);
        Assert.False(coin.loop);
        ProjectManager.StopSound(SoundName.coin);
        Assert.False(coin.isPlaying);

        // Mutes again, resets and rebuilds: on the first frame the stored IsSoundOn = 1 must
        // override the volume of 1 set just before, giving 0 and the off sprite.
        toggle.SoundOnOff();
        Engine.Reset();
        Make<SoundManager>("SoundManager");
        toggle = Make<SpriteRenderer>("Sound").gameObject.AddComponent<GenericSoundOnOff>();
        toggle.OnOffSprites = new[] { on, off };
        AudioListener.volume = 1;
        Engine.Step(0.1f);
        Assert.Equal(0, AudioListener.volume);
        Assert.Same(off, toggle.GetComponent<SpriteRenderer>().sprite);
        Assert.False(Logged("Error"));
    }
}

public class AnalyticsTests : World
{
    [Fact]
    public void MoreGamesLogsItsEventOnTheAnalyticsObject()
    {
        Make<GoogleAnalyticsV4>("GAv4");
        GAMoreGames moreGames = Make<GAMoreGames>("More Games");
        moreGames.callName = "Banner2";
        Engine.Step(0.1f);
        moreGames.OnClickedShowLog();
        // The logged line joins the event name, callName Banner2, the screen MainMenu and the
        // value 3.
        Assert.True(Logged("Analytics event: MoreGames, Banner2, MainMenu, 3"));
    }
}
