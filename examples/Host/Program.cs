// The host's part, as Unity would do it: the build list, each visited scene's objects built from the
// game's own components and wired as the scene holds them, input and time. The game does the rest.
using System;
using UnityEngine;

/// <summary>
/// Plays one scripted session. It registers ten scenes, starts the menu, clicks through to
/// Selection and plays the FaceSpa sponge step with touches and collisions sent by hand. It prints
/// which Selection items are open before that step and after it.
/// </summary>
static class Program
{
    static void Main()
    {
        // Saved preferences are wiped first, so the run starts with nothing stored by an earlier
        // one.
        PlayerPrefs.DeleteAll();
        Engine.AddScene(1, "Main Menu", MainMenu);
        Engine.AddScene(2, "Selection", Selection);
        // Build indices follow the array, so FaceSpa is 3 and MedalScene is 10. Only FaceSpa gets
        // real content; the others hold just a camera.
        string[] chain = { "FaceSpa", "BodySpa", "MakeUp", "NailArt", "DressUp", "GymnasticPractice", "GymnasticStunt", "MedalScene" };
        for (int i = 0; i < chain.Length; i++)
            Engine.AddScene(i + 3, chain[i], chain[i] == "FaceSpa" ? (Action)FaceSpa : () => Make("Main Camera", 0, 0).AddComponent<Camera>());
        // Engine builds a requested scene at the end of a Step, so nothing of the menu exists
        // until Run steps time.
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
        Run(2.5f);

        Click(0, -2);   // the Play button
        Run(1.5f);
        PrintLocks();

        Click(-2, 0);   // the FaceSpa item
        Run(0.5f);

        Touch(TouchPhase.Began, 3, -2);   // pick up the sponge
        Touch(TouchPhase.Moved, 0, 0);    // and rub it over the face
        // Engine.Step runs no physics, so the contact between sponge and face is delivered by
        // hand. Each round sends OnCollisionEnter2D with a Collision2D built on face, then moves
        // the touch for one frame.
        GameObject face = GameObject.Find("face");
        for (int i = 0; i < 11; i++)
        {
            GameObject.Find("sponge").SendMessage("OnCollisionEnter2D", new Collision2D(face));
            Touch(TouchPhase.Moved, 0, 0);
        }
        // Find only returns active objects, and the Next Button was made inactive in FaceSpa, so a
        // hit here means the game switched it on.
        Console.WriteLine("Sponge step done: " + (GameObject.Find("Next Button") != null ? "the next step shows" : "not yet"));
        Click(4, 3);    // the Next button
        Run(0.5f);
        PrintLocks();
    }

    static void MainMenu()
    {
        Console.WriteLine("== Scene 1: Main Menu ==");
        Make("Main Camera", 0, 0).AddComponent<Camera>();
        SoundManager sounds = Make("SoundManager", 0, 0).AddComponent<SoundManager>();
        foreach (SoundName id in new[] { SoundName.logo, SoundName.btn_press })
        {
            AudioSource clip = Make(id.ToString(), 0, 0, sounds.gameObject).AddComponent<AudioSource>();
            sounds.soundList.Add(new SoundClass { soundClip = clip, id = id });
        }
        GameObject particle = Make("CompletionParticle", 0, 0);
        particle.AddComponent<ParticleSystem>();
        particle.AddComponent<CompletionParticle>();
        GameObject menu = Make("Menu", 0, 0);
        menu.AddComponent<MainMenuButtons>();
        GameObject play = Button("Play", 0, -2, menu, "Play");
        GameObject sound = Make("Sound", 3, -2);
        sound.AddComponent<SpriteRenderer>();
        sound.AddComponent<GenericSoundOnOff>().OnOffSprites = new[] { new Sprite("sound-on"), new Sprite("sound-off") };
        DialogHandler dialogs = Make("Dialogs", 0, 0).AddComponent<DialogHandler>();
        // The three dialogs are created inactive under Dialogs, so Find cannot reach them until
        // something activates them.
        dialogs.ExitDialog = Make("Exit Dialog", 0, 0, dialogs.gameObject, false);
        dialogs.RateUsDialog = Make("RateUs Dialog", 0, 0, dialogs.gameObject, false);
        dialogs.adFreeDialog = Make("AdFree Dialog", 0, 0, dialogs.gameObject, false);
        dialogs.ButtonsToDeactivate = new[] { play };
    }

    /// <summary>
    /// FaceSpa is a plain clickable item here. BodySpa holds a Lock child whose Locker gets its
    /// lock id, the unlock pop-up and the scroller.
    /// </summary>
    static void Selection()
    {
        Console.WriteLine("== Scene 2: Selection ==");
        Make("Main Camera", 0, 0).AddComponent<Camera>();
        GameObject ss = Make("SS", 0, 0);
        ss.AddComponent<SS>();
        GameObject scroller = Make("Scroller", 0, 0);
        scroller.AddComponent<UnityEngine.UI.ScrollRect>();
        GameObject popUp = Make("Unlock PopUp", 0, 0, null, false);
        GameObject faceSpa = Make("FaceSpa", -2, 0, scroller);
        faceSpa.AddComponent<BoxCollider2D>();
        ButtonClicked pick = faceSpa.AddComponent<ButtonClicked>();
        pick.TragetObject = ss;
        pick.SendMessageToTraget = "LoadScene";
        pick.StringParameters = "FaceSpa";
        GameObject bodySpa = Make("BodySpa", 2, 0, scroller);
        bodySpa.AddComponent<BoxCollider2D>();
        Locker locker = Make("Lock", 2, 0, bodySpa).AddComponent<Locker>();
        locker.lockID = LockID.BodySpa;
        locker.unlockPopUp = popUp;
        locker.scroller = scroller;
    }

    static void FaceSpa()
    {
        Console.WriteLine("== Scene 3: FaceSpa ==");
        Make("Main Camera", 0, 0).AddComponent<Camera>();
        GameObject face = Make("face", 0, 0);
        face.AddComponent<BoxCollider2D>();
        Make("bubble-wash", 0, 0, face, false).AddComponent<SpriteRenderer>().enabled = false;
        GameObject sceneEnded = Make("SceneEnded", 0, 0);
        sceneEnded.AddComponent<SceneEnded_Asf>();
        // Button builds the object active, so its components are in place before SetActive(false)
        // hides it.
        GameObject next = Button("Next Button", 4, 3, sceneEnded, "SceneEnd");
        next.SetActive(false);
        GameObject sponge = Make("sponge", 3, -2);
        sponge.AddComponent<BoxCollider2D>();
        sponge.AddComponent<AudioSource>();
        Make("small-bubble", 3, -2, sponge).AddComponent<ParticleSystem>();
        btn_scripit tool = sponge.AddComponent<btn_scripit>();
        tool.msg = "spunch";
        tool.obj = face;
        tool.col = Make("sponge area", 0, 0);
        tool.next = next;
        tool.Indicator = Make("sponge indicator", 3, -1);
        tool.LevelCompleteSound = Make("LevelCompleteSound", 0, 0, null, false);
    }

    // After the Selection scene has started: an item is open when its collider takes touches.
    static void PrintLocks()
    {
        Console.WriteLine("Locks: FaceSpa " + State("FaceSpa") + ", BodySpa " + State("BodySpa"));
    }

    static string State(string item)
    {
        return GameObject.Find(item).GetComponent<BoxCollider2D>().enabled ? "open" : "locked";
    }

    // A 2D Toolkit button: pressed, it sends the message to the target.
    static GameObject Button(string name, float x, float y, GameObject target, string message)
    {
        GameObject go = Make(name, x, y);
        // This is a 3D BoxCollider, and Engine's mouse hit test takes any enabled collider, so
        // Click reaches this object as it does the 2D ones.
        go.AddComponent<BoxCollider>();
        tk2dButton button = go.AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        return go;
    }

    /// <summary>
    /// The parent is set before the position, so (x, y, 0) is a world position stored as an offset
    /// from the parent. For example, Lock at (2, 0) under BodySpa at (2, 0) keeps a local offset of
    /// (0, 0). An inactive object gets no Awake for scripts added later until it is activated.
    /// </summary>
    static GameObject Make(string name, float x, float y, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform);
        go.transform.position = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Steps whole 0.1-second frames while the float counter stays under seconds. Run(0.5f) goes 0,
    /// 0.1, 0.2, 0.3, 0.4, then reaches 0.5 and stops after five frames.
    /// </summary>
    static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.1f)
            Engine.Step(0.1f);
    }

    /// <summary>
    /// Holds the mouse at (x, y) for one frame and releases it in the next, so the press and the
    /// release land in separate Steps.
    /// </summary>
    static void Click(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseHeld = true;
        Engine.Step(0.1f);
        Input.mouseHeld = false;
        Engine.Step(0.1f);
    }

    static void Touch(TouchPhase phase, float x, float y)
    {
        Input.touches = new[] { new UnityEngine.Touch { phase = phase, position = new Vector2(x, y) } };
        Engine.Step(0.1f);
    }
}
