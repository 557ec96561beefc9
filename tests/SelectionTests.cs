/*
 * Tests the character and mom choice, the return path from gameplay, and the scene-selection locks
 * that SceneLoader and SS drive. Progress lives in PlayerPrefs: the key named after a scene is
 * empty while locked and becomes None once the scene before it in the chain has been left, while a
 * Completed key and NumberOfUnlockScenes record finished scenes. After a Selection load an item's
 * BoxCollider2D is on only when its lock is open, and SS decides whether a gated scene is reached
 * directly or through the mini game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CharacterTests : World
{
    [Fact]
    public void ChoiceIsSavedAnimatedThenTheSelectionShows()
    {
        GameObject selection = Make("Selection", active: false);
        Animator first = Make<Animator>("girl 1"), second = Make<Animator>("girl 2");
        first.enabled = second.enabled = false;
        CharacterSelection characters = Make("Characters", active: false).AddComponent<CharacterSelection>();
        characters.IsNotSelection = false;
        characters.Selection = selection;
        // Characters is a non-public instance field, so reflection fills it while the object is
        // inactive.
        typeof(CharacterSelection).GetField("Characters", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(characters, new[] { first.gameObject, second.gameObject });
        characters.gameObject.SetActive(true);
        // Choosing 2 stores CharacterValue = 2 at once, but the second animator is enabled only on
        // a later frame and the first stays off.
        characters.SendMessage("CharcterSelectionValue", 2);
        Assert.Equal(2, PlayerPrefs.GetInt("CharacterValue"));
        Assert.False(second.enabled);
        Run(0.1f);
        Assert.True(second.enabled && !first.enabled);
        // Elapsed time is 2.5 s here, too early for Selection, which must appear by 2.6 s while
        // Characters is hidden.
        Run(2.4f);
        Assert.False(selection.activeSelf);
        Run(0.1f);
        Assert.True(selection.activeSelf && !characters.gameObject.activeSelf);

        GameObject shown = Make("Ballerina", active: false);
        Make("1", parent: shown, active: false);
        GameObject chosen = Make("2", parent: shown, active: false);
        // This CharacterSelection has no Selection assigned; it must show the child named after
        // the stored CharacterValue, here 2.
        shown.AddComponent<CharacterSelection>();
        shown.SetActive(true);
        Engine.Step(0.1f);
        Assert.True(chosen.activeSelf);

        Animator body = Make<Animator>("body");
        CharacterAnimationController controller = Make<Animator>("anim").gameObject.AddComponent<CharacterAnimationController>();
        controller.Character = body.gameObject;
        controller.Idel = Make("idle");
        // triggerValue is written to the body animator's integer State, and Idel is hidden.
        controller.triggerValue = 4;
        controller.SendMessage("CharacterAnimation");
        Assert.Equal(4, body.GetInteger("State"));
        Assert.False(controller.Idel.activeSelf);

        Load(2, "Selection");
        Engine.AddScene(3, "FaceSpa", () => { });
        // MomSelected must move on to FaceSpa on the next frame.
        Make<MomSelection>("Mom").MomSelected(2);
        Engine.Step(0.1f);
        Assert.Equal("FaceSpa", Application.loadedLevelName);
    }

    [Fact]
    public void BackFromGameplayShowsTheSceneSelectionOnce()
    {
        GameObject character = Make("Character Selection"), scenes = Make("Scene Selection");
        // true shows the scene selection and hides the character one, false the reverse; either
        // way the flag is cleared, so it acts for one load only.
        foreach (bool fromGamePlay in new[] { true, false })
        {
            ProjectManager.isFromGamePlayForScene = fromGamePlay;
            CheckisFromGamePlay check = Make("Check", active: false).AddComponent<CheckisFromGamePlay>();
            check.CharacterSelection = character;
            check.SceneSelection = scenes;
            check.gameObject.SetActive(true);
            Engine.Step(0.1f);
            Assert.Equal(fromGamePlay, scenes.activeSelf);
            Assert.Equal(!fromGamePlay, character.activeSelf);
            Assert.False(ProjectManager.isFromGamePlayForScene);
        }
    }
}

public class SceneSelectionTests : World
{
    /// <summary>
    /// The item's BoxCollider2D tells whether it is open; the Locker child carries the lock id, a
    /// hidden unlock popup and a scroller.
    /// </summary>
    GameObject Item(string name, LockID lockID)
    {
        GameObject item = Make(name);
        item.AddComponent<BoxCollider2D>();
        Locker locker = Make<Locker>(name + " lock", parent: item);
        locker.lockID = lockID;
        locker.unlockPopUp = Make("PopUp", active: false);
        locker.scroller = Make<UnityEngine.UI.ScrollRect>("Scroller").gameObject;
        return item;
    }

    static bool Open(string item)
    {
        return GameObject.Find(item).GetComponent<BoxCollider2D>().enabled;
    }

    [Fact]
    public void LocksOpenOnceTheSceneBeforeIsLeftAndSsLoadsTheChoice()
    {
        Engine.AddScene(1, "Main Menu", () => { });
        Engine.AddScene(3, "FaceSpa", () => { });
        // Nothing has unlocked BodySpa yet, so its collider is off; the popup disables the
        // scroller until it is closed.
        Load(2, "Selection", () => { Item("BodySpa", LockID.BodySpa); Make<SS>("SS"); });
        Engine.Step(0.1f);
        Assert.False(Open("BodySpa"));
        Locker locker = GameObject.Find("BodySpa lock").GetComponent<Locker>();
        locker.UnlockDialogueBox();
        Assert.True(locker.unlockPopUp.activeSelf);
        Assert.False(locker.scroller.GetComponent<UnityEngine.UI.ScrollRect>().enabled);
        locker.CloseUnlockDialogueBox();
        Assert.True(locker.scroller.GetComponent<UnityEngine.UI.ScrollRect>().enabled);

        // SS loads FaceSpa between 0.1 s and 0.2 s; entering FaceSpa alone must not unlock
        // BodySpa.
        GameObject.Find("SS").GetComponent<SS>().LoadScene("FaceSpa");
        Run(0.1f);
        Assert.Equal("Selection", Application.loadedLevelName);
        Run(0.1f);
        Assert.Equal("FaceSpa", Application.loadedLevelName);
        Assert.NotEqual("None", PlayerPrefs.GetString("BodySpa"));

        // Returning from FaceSpa unlocks BodySpa, so the collider is on and the Locker object is
        // removed.
        SceneLoader.LoadScene("Selection");
        Run(0.2f);
        Assert.True(Open("BodySpa"));
        Assert.Null(GameObject.Find("BodySpa lock"));
        // Home loads Main Menu, index 1.
        GameObject.Find("SS").GetComponent<SS>().Home();
        Engine.Step(0.1f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void RemovedAdsOpenEveryLock()
    {
        // RemoveAds = 1 opens even the last lock of the chain without any progress.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Item("MedalScene", LockID.MedalScene);
        Engine.Step(0.1f);
        Assert.True(Open("MedalScene"));
    }

    [Fact]
    public void LeavingEachSceneOfTheChainUnlocksTheNext()
    {
        // Scenes get indices 3 to 10 in this order; leaving scene i for Selection sets scene i + 1
        // to None and raises both from-gameplay flags, for example FaceSpa unlocks BodySpa.
        string[] chain = { "FaceSpa", "BodySpa", "MakeUp", "NailArt", "DressUp", "GymnasticPractice", "GymnasticStunt", "MedalScene" };
        for (int i = 0; i < chain.Length; i++)
            Engine.AddScene(i + 3, chain[i], () => { });
        Engine.AddScene(2, "Selection", () => { });
        for (int i = 0; i < chain.Length - 1; i++)
        {
            SceneLoader.LoadSceneByName(chain[i]);
            Engine.Step(0.1f);
            Assert.Equal("", PlayerPrefs.GetString(chain[i + 1]));
            SceneLoader.LoadScene("Selection");
            Engine.Step(0.1f);
            Assert.Equal("None", PlayerPrefs.GetString(chain[i + 1]));
            Assert.True(ProjectManager.isFromGamePlayForScene && ProjectManager.isFromGamePlay);
            // Cleared by hand each round so the next check sees it raised again.
            ProjectManager.isFromGamePlayForScene = false;
        }
        // Loading from Selection itself must not set the flag.
        SceneLoader.LoadScene("MedalScene");
        Engine.Step(0.1f);
        Assert.False(ProjectManager.isFromGamePlayForScene);
    }

    [Fact]
    public void TheBackButtonLeavesWithoutUnlockingForOneLoadOnly()
    {
        Engine.AddScene(2, "Selection", () => { });
        // With backButtonCall set, Play returns to Selection within 0.2 s without unlocking
        // BodySpa and leaves ProjectManager.BackButton clear, so the next trip from FaceSpa does
        // unlock it.
        Load(3, "FaceSpa", () => Make<SceneEnded_Asf>("Back").backButtonCall = true);
        Make<CompletionParticle>("Particle").gameObject.AddComponent<ParticleSystem>();
        Engine.Step(0.1f);
        GameObject.Find("Back").GetComponent<SceneEnded_Asf>().Play();
        Run(0.2f);
        Assert.Equal("Selection", Application.loadedLevelName);
        Assert.Equal("", PlayerPrefs.GetString("BodySpa"));
        Assert.False(ProjectManager.BackButton);
        SceneManager.LoadScene("FaceSpa");
        Engine.Step(0.1f);
        SceneLoader.LoadScene("Selection");
        Engine.Step(0.1f);
        Assert.Equal("None", PlayerPrefs.GetString("BodySpa"));
    }

    [Fact]
    public void ACompletedSceneIsCountedOnce()
    {
        Load(3, "FaceSpa");
        Engine.AddScene(4, "BodySpa", () => { });
        SceneLoader.LoadScene("BodySpa");
        Engine.Step(0.1f);
        // Called twice, it must still count one unlocked scene and set BodySpaCompleted = 1, which
        // opens BodySpa in Selection.
        SceneLoader.SceneCompletedUpdateSelectionScene();
        SceneLoader.SceneCompletedUpdateSelectionScene();
        Assert.Equal(1, PlayerPrefs.GetInt("NumberOfUnlockScenes"));
        Assert.Equal(1, PlayerPrefs.GetInt("BodySpaCompleted"));
        Load(2, "Selection", () => Item("BodySpa", LockID.BodySpa));
        Engine.Step(0.1f);
        Assert.True(Open("BodySpa"));
    }

    [Fact]
    public void GatedScenesGoThroughTheMiniGameOnceTheirStatusWasReset()
    {
        // NailArt is gated: the first SS load goes straight there, a reset miniGameStatus sends SS
        // to CMain Scene with NailArt remembered and the status set to 1, and RemoveAds = 1 skips
        // the gate again.
        Engine.AddScene(6, "NailArt", () => { });
        Engine.AddScene(7, "CMain Scene", () => { });
        Load(2, "Selection");
        SS ss = Make<SS>("SS");
        ss.LoadScene("NailArt");
        Run(0.2f);
        Assert.Equal("NailArt", Application.loadedLevelName);

        WatchVieo.miniGameStatus = 0;
        SS again = Make<SS>("SS");
        again.LoadScene("NailArt");
        Engine.Step(0.1f);
        Assert.Equal("CMain Scene", Application.loadedLevelName);
        Assert.Equal("NailArt", DProjectManager.loadSceneName);
        Assert.Equal(1, WatchVieo.miniGameStatus);

        WatchVieo.miniGameStatus = 0;
        PlayerPrefs.SetInt("RemoveAds", 1);
        Make<SS>("SS").LoadScene("NailArt");
        Run(0.2f);
        Assert.Equal("NailArt", Application.loadedLevelName);
    }
}
