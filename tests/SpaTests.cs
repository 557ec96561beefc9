/*
 * Checks the face spa tools and per-step detectors by simulating touches, named contacts and
 * elapsed time, then testing what is switched on or off. SpaToolTests builds each btn_scripit
 * through the Tool helper, which creates the child objects and scene references the script is
 * given. FaceSpaStepTests shares the next and current packet fields with its Detector helper, so
 * each test sets them before building detectors. The usual pattern is to call Hit a set number of
 * times and then check that the next packet opens only on the last counted contact.
 */
using UnityEngine;
using Xunit;

public class SpaToolTests : World
{
    /// <summary>
    /// Builds a tool at (3, -2) under a holder, with the particle and full_drop children it is
    /// created with, and steps once so the script starts with every reference in place.
    /// </summary>
    btn_scripit Tool(string msg, GameObject face)
    {
        GameObject tool = Make(msg, 3, -2, Make("holder"));
        tool.AddComponent<BoxCollider2D>();
        tool.AddComponent<AudioSource>();
        tool.AddComponent<SpriteRenderer>();
        // Particle children named small-bubble and water_drop are created under the tool.
        Make<ParticleSystem>("small-bubble", parent: tool);
        Make<ParticleSystem>("water_drop", parent: tool);
        btn_scripit script = tool.AddComponent<btn_scripit>();
        script.msg = msg;
        script.obj = face;
        // full_drop is created as a child of the mask.
        script.mask = Make<SpriteRenderer>("mask").gameObject;
        Make<SpriteRenderer>("full_drop", parent: script.mask);
        script.rash = Make("rash");
        script.col = Make("col");
        script.Indicator = Make("indicator");
        script.next = Make("next", active: false);
        script.stone_next = Make("stone next", active: false);
        script.NextIndicator = Make("next indicator", active: false);
        script.LevelCompleteSound = Make("complete", active: false);
        Engine.Step(0.1f);
        return script;
    }

    [Fact]
    public void ToolIsPickedByTouchFollowsItAndSnapsBack()
    {
        Make<Camera>("Main Camera");
        btn_scripit sponge = Tool("spunch", Make("face"));
        // The touch starts 0.2 right of the tool's centre; moving it to x 0.2 puts the tool at x
        // 0, so the grab offset is kept.
        Touch(TouchPhase.Began, 3.2f, -2);
        Touch(TouchPhase.Moved, 0.2f, 0);
        Assert.Equal(0, sponge.transform.position.x, 3);
        // Ending the touch returns the tool to x 3.
        Touch(TouchPhase.Ended, 0.2f, 0);
        Assert.Equal(3, sponge.transform.position.x, 3);
        // A Moved phase with no Began before it is expected to leave the tool where it is.
        Touch(TouchPhase.Moved, 1, 1);
        Assert.Equal(3, sponge.transform.position.x, 3);
    }

    /// <summary>
    /// Each row gives a tool message and how many face contacts finish its step, for example 4 for
    /// stone and 19 for oil.
    /// </summary>
    [Theory]
    [InlineData("spunch", 11)]
    [InlineData("shower", 11)]
    [InlineData("towel", 12)]
    [InlineData("mask", 11)]
    [InlineData("stone", 4)]
    [InlineData("oil", 19)]
    public void EachContactAdvancesTheRoutineToTheNextStep(string msg, int contacts)
    {
        // These face children are created up front for the scripts that are given the face.
        GameObject face = Make<SpriteRenderer>("face").gameObject;
        foreach (string part in new[] { "bubble-wash", "drop_oil", "normal_drop", "full_drop" })
            Make<SpriteRenderer>(part, parent: face);
        // Four spa stones, each with a collider and an inactive steam child, are created for the
        // stone step.
        for (int i = 0; i < 4; i++)
        {
            GameObject stone = Make<SpriteRenderer>("spa-stone" + i, parent: face).gameObject;
            stone.AddComponent<BoxCollider2D>();
            Make("steam", parent: stone, active: false);
        }
        btn_scripit tool = Tool(msg, face);
        // contacts - 1 hits must leave the step unfinished, and by then the indicator is expected
        // to be off.
        for (int i = 1; i < contacts; i++)
            Hit(tool.gameObject, "face");
        Assert.False(tool.Indicator.activeSelf);
        Assert.False(tool.next.activeSelf || tool.LevelCompleteSound.activeSelf);
        // The final contact plus 3 s opens the next step and the completion sound, hides the tool,
        // and shows the next indicator for every tool except the towel.
        Hit(tool.gameObject, "face");
        Run(3);
        Assert.True(tool.next.activeSelf && tool.LevelCompleteSound.activeSelf);
        Assert.Equal(msg != "towel", tool.NextIndicator.activeSelf);
        Assert.False(tool.gameObject.activeInHierarchy);
    }

    [Fact]
    public void PimplesGoOneByOneAndTheLastOpensTheNextStep()
    {
        Make<Camera>("Main Camera");
        GameObject face = Make("face");
        GameObject[] pimples = { Make("pimple0", parent: face), Make("pimple1", parent: face) };
        foreach (GameObject pimple in pimples)
        {
            // Pimple colliders start disabled; the press on the tool is expected to enable them,
            // and the test checks the last one.
            pimple.AddComponent<CircleCollider2D>().enabled = false;
            pimple.AddComponent<SpriteRenderer>();
        }
        btn_scripit tool = Tool("pimple", face);
        Touch(TouchPhase.Began, 3, -2);
        Assert.True(pimples[1].GetComponent<CircleCollider2D>().enabled);
        foreach (GameObject pimple in pimples)
        {
            // Each pimple contact disables that pimple's collider at once; the pimple is gone
            // after 3.1 s and the next step stays closed until the last pimple.
            tool.SendMessage("OnCollisionEnter2D", new Collision2D(pimple));
            Assert.False(pimple.GetComponent<CircleCollider2D>().enabled);
            Assert.False(tool.next.activeSelf);
            Run(3.1f);
            Assert.True(pimple == null);
        }
        // After the second pimple the next step is open and the tool inactive.
        Assert.True(tool.next.activeSelf && !tool.gameObject.activeSelf);
    }
}

public class FaceSpaStepTests : World
{
    /// <summary>
    /// Set before each Detector call: new detectors are placed under current and told to open next.
    /// </summary>
    GameObject next, current;

    /// <summary>
    /// Builds one detector with an overlay layer at the given starting alpha, a face sprite and its
    /// own sound and collider.
    /// </summary>
    SoapDetector Detector(float alpha)
    {
        SoapDetector detector = Make<SoapDetector>("detector", parent: current);
        detector.itemAssistance = Make<SpriteRenderer>("layer").gameObject;
        detector.itemAssistance.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
        detector.faceItem = Make<SpriteRenderer>("face").gameObject;
        detector.sound = detector.gameObject.AddComponent<AudioSource>();
        detector.gameObject.AddComponent<BoxCollider>();
        detector.NextPacket = next;
        detector.CurrentPacket = current;
        return detector;
    }

    [Fact]
    public void SoapFadesTheLayerInThenTheShowerWashesItOff()
    {
        Make<AudioSource>("ToolSound");
        next = Make("shower packet", active: false);
        current = Make("soap packet");
        SoapDetector soap = Detector(0);
        Engine.Step(0.1f);
        // Hits stop as soon as the shower packet opens, with 10 as the upper bound, so the exact
        // soap count is left open.
        for (int n = 0; n < 10 && !next.activeSelf; n++)
            Hit(soap.gameObject, "Soap", "OnCollisionEnter");
        Assert.True(next.activeSelf && !current.activeSelf);
        // The soap step is expected to leave the layer fully visible, the face sprite hidden and
        // ToolSound playing.
        Assert.Equal(1, soap.itemAssistance.GetComponent<SpriteRenderer>().color.a, 3);
        Assert.Equal(0, soap.faceItem.GetComponent<SpriteRenderer>().color.a, 3);
        Assert.True(GameObject.Find("ToolSound").GetComponent<AudioSource>().isPlaying);

        // The shower packet, now open, becomes current for the next detector.
        current = next;
        next = Make("towel packet", active: false);
        SoapDetector shower = Detector(1);
        Engine.Step(0.1f);
        // The shower layer starts at alpha 1; five hits leave the towel packet closed and the
        // sixth opens it.
        for (int n = 0; n < 5; n++)
            Hit(shower.gameObject, "Shower", "OnCollisionEnter");
        Assert.False(next.activeSelf);
        Hit(shower.gameObject, "Shower", "OnCollisionEnter");
        Assert.True(next.activeSelf && !current.activeSelf);
    }

    [Fact]
    public void TheToolClosesEachDetectorAndTheThirdOpensTheNextPacket()
    {
        Make<AudioSource>("ToolSound");
        next = Make("next", active: false);
        current = Make("current");
        // Three detectors share the same packets, so the next packet is expected to open only on
        // the third Tool contact.
        SoapDetector[] detectors = { Detector(1), Detector(1), Detector(1) };
        Engine.Step(0.1f);
        Hit(detectors[0].gameObject, "Tool", "OnCollisionEnter");
        Hit(detectors[1].gameObject, "Tool", "OnCollisionEnter");
        // A Tool contact disables that detector's collider and destroys its overlay layer.
        Assert.False(detectors[0].GetComponent<BoxCollider>().enabled);
        Assert.True(detectors[0].itemAssistance == null);
        Assert.False(next.activeSelf);
        Hit(detectors[2].gameObject, "Tool", "OnCollisionEnter");
        Assert.True(next.activeSelf && !current.activeSelf);
    }

    [Fact]
    public void TwoCucumberSlicesThenTheSteamerEndsTheScene()
    {
        Make<AudioSource>("ToolSound");
        // These named objects are created because the cucumber steps look them up by name.
        foreach (string name in new[] { "cucumber-use", "cucumber-use (1)", "cucumber-use (1)(hintobject)" })
        {
            Make<SpriteRenderer>(name).gameObject.AddComponent<BoxCollider2D>();
        }
        Make("Packet_Cucumber");
        Make("FaceItems");
        CucumberScript_f eyes = Make<AudioSource>("eyes").gameObject.AddComponent<CucumberScript_f>();
        eyes.itemAssistance = Make<SpriteRenderer>("slices").gameObject;
        eyes.itemAssistance.AddComponent<BoxCollider2D>();
        eyes.NextPacket = Make("steamer packet", active: false);
        eyes.CurrentPacket = Make("cucumber packet");
        eyes.SceneEnded = Make("SceneEnded", active: false);
        // The first cucumber-use (1) contact is expected to turn on the cucumber-use sprite.
        Hit(eyes.gameObject, "cucumber-use (1)");
        Assert.True(GameObject.Find("cucumber-use").GetComponent<SpriteRenderer>().enabled);
        // Touching cucumber-use disables its collider.
        Hit(eyes.gameObject, "cucumber-use");
        Assert.False(GameObject.Find("cucumber-use").GetComponent<BoxCollider2D>().enabled);
        // The second cucumber-use (1) contact plus 2 s swaps in the steamer packet and destroys
        // Packet_Cucumber.
        Hit(eyes.gameObject, "cucumber-use (1)");
        Run(2);
        Assert.True(eyes.NextPacket.activeSelf && !eyes.CurrentPacket.activeSelf);
        Assert.Null(GameObject.Find("Packet_Cucumber"));
        // A steamer contact plus 3 s shows SceneEnded and destroys FaceItems.
        Hit(eyes.gameObject, "steamer");
        Run(3);
        Assert.True(eyes.SceneEnded.activeSelf);
        Assert.Null(GameObject.Find("FaceItems"));
    }

    [Fact]
    public void ThreeWipesOpenTheNextPacket()
    {
        Make<AudioSource>("ToolSound");
        Drop_WipingScript_f face = Make<AudioSource>("face").gameObject.AddComponent<Drop_WipingScript_f>();
        // Seven drops, each with a sprite and an Animator, are given to the wiping script.
        GameObject[] drops = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            drops[i] = Make<SpriteRenderer>("drop" + i).gameObject;
            drops[i].AddComponent<Animator>();
        }
        face.drop1 = drops[0]; face.drop2 = drops[1]; face.drop3 = drops[2]; face.drop4 = drops[3];
        face.drop5 = drops[4]; face.drop6 = drops[5]; face.drop7 = drops[6];
        face.NextPacket = Make("next", active: false);
        face.CurrentPacket = Make("current");
        // Each wipe comes after 1 s of time passing, and the next packet stays closed until all
        // three wipes are done.
        for (int n = 0; n < 3; n++)
        {
            Run(1);
            Assert.False(face.NextPacket.activeSelf);
            Hit(face.gameObject, "Drop_Wiping_Cloth", "OnCollisionEnter");
        }
        // Half a second after the third wipe the next packet is open, the current one is off, and
        // the seventh drop's sprite and Animator are both disabled.
        Run(0.5f);
        Assert.True(face.NextPacket.activeSelf && !face.CurrentPacket.activeSelf);
        Assert.False(drops[6].GetComponent<SpriteRenderer>().enabled || drops[6].GetComponent<Animator>().enabled);
    }
}
