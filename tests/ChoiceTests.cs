/*
 * Checks the dress-up choice scripts and the end of a treatment scene. NextBackGenericSelection
 * pages its items with next and back, puts a chosen sprite and hair in place, messages its target
 * and saves completion. WhichItem, ChangeSprite, ChangeLips, ColorController and SetSortingLayer
 * must each follow a choice. CompletionParticle and SceneEnded_Asf play particles and then return
 * to the Selection scene, unlocking the next one. Scenes are built with Make and Load, driven by
 * Engine.Step, Run and SendMessage, and checked through PlayerPrefs, active flags and
 * Listener.heard.
 */
using UnityEngine;
using Xunit;

public class ChoiceTests : World
{
    [Fact]
    public void NextAndBackStayWithinTheItemsAndAChoiceIsPlaced()
    {
        // The scene is loaded as index 5, named MakeUp; Place later stores MakeUpCompleted as 1.
        Load(5, "MakeUp");
        GameObject camera = Make<Camera>("Main Camera").gameObject;
        Packet_Particle packet = Make<Packet_Particle>("packet");
        packet.particles = new[] { Make<ParticleSystem>("sparkle") };
        Make<CompletionParticle>("complete").gameObject.AddComponent<ParticleSystem>();
        Listener listener = Make<Listener>("girl");
        NextBackGenericSelection selection = Make<NextBackGenericSelection>("selection");
        selection.items = new[] { Make("item0"), Make("item1"), Make("item2") };
        selection.NextBtn = Make("next");
        // Back starts hidden, matching the first item. Next is the button the selection hides at
        // the last item.
        selection.BackBtn = Make("back", active: false);
        selection.DialogBox = Make("dialog");
        selection.target = listener.gameObject;
        selection.onCloseSendMessage = true;
        selection.message = "Down";
        selection.messageOnItemClicked = "Up";
        selection.toFindPlacedObject = "lips";
        selection.sprites = new[] { new Sprite("pink"), new Sprite("red") };
        selection.hairs = new[] { Make("bun"), Make("braid") };
        Make<SpriteRenderer>("lips");
        Engine.Step(0.1f);

        // One Next already reaches item2, the last, which hides Next and shows Back. Two Backs
        // then end on item0 with Back hidden and Next shown.
        selection.SendMessage("Next");
        Assert.True(selection.items[2].activeSelf && !selection.items[1].activeSelf);
        Assert.True(selection.BackBtn.activeSelf && !selection.NextBtn.activeSelf);
        selection.SendMessage("Back");
        selection.SendMessage("Back");
        Assert.True(selection.items[0].activeSelf && !selection.BackBtn.activeSelf && selection.NextBtn.activeSelf);

        // Item 1 puts the red sprite on the lips object, plays the packet's particle and parents
        // the packet to the camera.
        selection.SendMessage("ItemClicked", 1);
        Assert.Equal("red", GameObject.Find("lips").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(packet.particles[0].isPlaying);
        Assert.Same(camera.transform, packet.transform.parent);
        selection.SendMessage("HairItemClicked", 1);
        Assert.True(selection.hairs[1].activeSelf && !selection.hairs[0].activeSelf);
        selection.SendMessage("CloseDialog");
        // After the item, hair and close calls the listener has heard Up and then two Downs.
        Assert.Equal(new[] { "Up", "Down", "Down" }, listener.heard);

        // Place sends no further message, closes the dialog and saves MakeUpCompleted as 1.
        selection.SendMessage("Place");
        Assert.Equal(3, listener.heard.Count);
        Assert.False(selection.DialogBox.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("MakeUpCompleted"));
    }

    [Fact]
    public void ShapesSpritesColoursAndSortingFollowTheChoice()
    {
        Make<CompletionParticle>("complete").gameObject.AddComponent<ParticleSystem>();
        Engine.Step(0.1f);
        // AsfKey heart matches index 1. Only the heart item and plate1 end active, although heart
        // started inactive and the others started active.
        PlayerPrefs.SetString("AsfKey", "heart");
        WhichItem which = Make("which", active: false).AddComponent<WhichItem>();
        which.items = new[] { Make("circle"), Make("heart", active: false), Make("star") };
        which.plates = new[] { Make("plate0", active: false), Make("plate1", active: false), Make("plate2", active: false) };
        which.gameObject.SetActive(true);
        Engine.Step(0.1f);
        Assert.True(which.items[1].activeSelf && which.plates[1].activeSelf);
        Assert.False(which.items[0].activeSelf || which.items[2].activeSelf || which.plates[0].activeSelf);

        SpriteRenderer face = Make<SpriteRenderer>("face");
        ChangeSprite change = face.gameObject.AddComponent<ChangeSprite>();
        change.sp = new Sprite("blush");
        change.setOfSprites = new[] { new Sprite("a"), new Sprite("b") };
        // Two steps through setOfSprites end on b. Change then puts sp back on the renderer.
        change.ChangeNextSprite();
        change.ChangeNextSprite();
        Assert.Equal("b", face.sprite.name);
        change.Change();
        Assert.Equal("blush", face.sprite.name);
        ChangeLips lips = face.gameObject.AddComponent<ChangeLips>();
        lips.laugh = new Sprite("laugh");
        // Cry leaves no sprite, as none was given for it. Laugh uses the laugh sprite.
        lips.Cry();
        Assert.Null(face.sprite);
        lips.Laugh();
        Assert.Equal("laugh", face.sprite.name);

        ColorController colour = Make<Animator>("polish").gameObject.AddComponent<ColorController>();
        colour.StartTransparency();
        colour.StopTransparency();
        colour.SetDefault();
        // Each call sets one Animator trigger, recorded in call order.
        Assert.Equal(new[] { "StartTransparency255", "StartTransparency0", "DefaultState" }, colour.GetComponent<Animator>().triggers);

        SetSortingLayer sorting = face.gameObject.AddComponent<SetSortingLayer>();
        sorting.layer = "Front";
        sorting.sortingOrder = 5;
        // The order 2 is set before the step. SetSorting moves the face to Front, and ReSetSorting
        // restores Default and 2, not the 5 it was given.
        face.sortingOrder = 2;
        Engine.Step(0.1f);
        sorting.SetSorting();
        Assert.Equal("Front", face.sortingLayerName);
        sorting.ReSetSorting();
        Assert.Equal("Default", face.sortingLayerName);
        Assert.Equal(2, face.sortingOrder);
    }
}

public class SceneEndTests : World
{
    [Fact]
    public void TheSceneEndsWithParticlesAndReturnsToTheSelectionUnlockingTheNext()
    {
        // Scene 2 is registered as an empty Selection scene for the ending to load.
        Engine.AddScene(2, "Selection", () => { });
        ParticleSystem particle = Make<ParticleSystem>("complete");
        CompletionParticle completion = particle.gameObject.AddComponent<CompletionParticle>();
        completion.treatmentCompleted = Make("treatment completed", parent: particle.gameObject, active: false);
        // With dealyTime 1, Selection must load between 0.9 and 1.1 seconds after SceneEnd, as the
        // two Runs below check.
        Load(3, "FaceSpa", () => Make<SceneEnded_Asf>("end").dealyTime = 1);
        Engine.Step(0.1f);
        GameObject.Find("end").GetComponent<SceneEnded_Asf>().SceneEnd();
        Assert.True(particle.isPlaying);
        Run(0.9f);
        Assert.Equal("FaceSpa", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("Selection", Application.loadedLevelName);
        // Ending FaceSpa stores None under BodySpa.
        Assert.Equal("None", PlayerPrefs.GetString("BodySpa"));

        // Wait shows treatment completed at once and saves BodySpaCompleted. By 0.5 seconds
        // isFromGamePlay is set. Scene 2 loads between 3.4 and 3.6 seconds, after which the banner
        // is hidden again.
        Load(4, "BodySpa");
        completion.SendMessage("Wait");
        Assert.True(completion.treatmentCompleted.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("BodySpaCompleted"));
        Run(0.5f);
        Assert.True(ProjectManager.isFromGamePlay);
        Run(2.9f);
        Assert.Equal("BodySpa", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal(2, Application.loadedLevel);
        Assert.False(completion.treatmentCompleted.activeSelf);
    }
}
