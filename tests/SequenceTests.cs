/*
 * Drives the drag, stage and button components through simulated mouse, touch and time, then
 * checks where objects end up, which objects are on or off and which messages a receiver got. Each
 * test builds its scene with World's Make helpers, calls Engine.Step once so the new components
 * initialise, and only then sends input. Step-based tests call a component's entry method or
 * SendMessage directly, and use Run to let delays pass. Listener is the shared receiver whose
 * heard list records the order in which messages arrived.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Stands where a scene's own receiver would: records the messages it gets.
public class Listener : MonoBehaviour
{
    /// <summary>
    /// Messages are appended in arrival order, so assertions on this list check both which messages
    /// came and their sequence.
    /// </summary>
    public readonly List<string> heard = new List<string>();

    /// <summary>
    /// Each parameterless handler records its own method name, so the message names tests assign to
    /// senders must match these methods exactly.
    /// </summary>
    void Down() { heard.Add("Down"); }
    void Up() { heard.Add("Up"); }
    void Poured() { heard.Add("Poured"); }
    /// <summary>
    /// Records the string argument itself rather than the method name, so a caller passing
    /// "lipstick" leaves "lipstick" in heard.
    /// </summary>
    void Say(string value) { heard.Add(value); }
}

/// <summary>
/// Both tests follow the same cycle: press on an object, move the pointer while held, release, then
/// check the position and side effects.
/// </summary>
public class DragTests : World
{
    /// <summary>
    /// Each call is one frame: it sets the pointer position and button state, then advances 0.1 s
    /// so the components see the new input.
    /// </summary>
    static void Mouse(bool held, float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseHeld = held;
        Engine.Step(0.1f);
    }

    [Fact]
    public void BottleDragsAboveTheFingerSnapsBackAndTellsItsTarget()
    {
        // The camera named "Main Camera" is created first in each test so screen positions can be
        // turned into world positions.
        Make<Camera>("Main Camera");
        Listener listener = Make<Listener>("target");
        // The target collider sits at (0, 3); a bottle dragged to (0, 2) is lifted by moveAway to
        // y 2.5, which is where the test expects the "Poured" contact.
        listener.gameObject.AddComponent<BoxCollider2D>().transform.position = new Vector3(0, 3, 0);
        bottleDraging bottle = Make<BoxCollider2D>("bottle", 2, 0).gameObject.AddComponent<bottleDraging>();
        // moveAway is the vertical gap the test expects between the pointer and the dragged
        // bottle.
        bottle.moveAway = 0.5f;
        bottle.detectCollisionWithThisObject = bottle.targetMouseUpDown = listener.gameObject;
        bottle.messageNameOnCollision = "Poured";
        bottle.SendMessageOnMouseDown = bottle.SendMessageOnMouseUp = true;
        bottle.messageNameDown = "Down";
        bottle.messageNameUp = "Up";
        bottle.particle = Make<ParticleSystem>("drops");
        // One step before any input lets the bottle record (2, 0) as the spot it returns to.
        Engine.Step(0.1f);

        // Pressing on the bottle's own position is expected to start the particle effect.
        Mouse(true, 2, 0);
        Assert.True(bottle.particle.isPlaying);
        Mouse(true, 1, 0);
        // The pointer is at y 0, so the bottle is expected at 0 + moveAway = 0.5.
        Assert.Equal(0.5f, bottle.transform.position.y, 3);
        // Releasing away from the target gives only Down then Up, puts the bottle back at x 2 and
        // stops the particles.
        Mouse(false, 1, 0);
        Assert.Equal(new[] { "Down", "Up" }, listener.heard);
        Assert.Equal(2, bottle.transform.position.x, 3);
        Assert.False(bottle.particle.isPlaying);

        // Second drag: heard now holds Down, Up, Down, so the collision message is expected at
        // index 3.
        Mouse(true, 2, 0);
        Mouse(true, 0, 2);
        Assert.Equal("Poured", listener.heard[3]);
        // The contact is expected to have cleared detected again.
        Assert.False(bottle.detected);
        Mouse(false, 0, 2);
        Assert.Equal(0, bottle.transform.position.y, 3);

        // The bottle is moved back by hand because the next drag checks the position it is left
        // at.
        bottle.transform.position = new Vector3(2, 0, 0);
        bottle.dontMoveToInitialPos = true;
        bottle.dontDetectCollision = true;
        Mouse(true, 2, 0);
        Mouse(true, 0, 2);
        Mouse(false, 0, 2);
        // With return-to-start and collision detection both off, the bottle stays where the drag
        // left it: pointer y 2 plus moveAway 0.5 gives 2.5.
        Assert.Equal(2.5f, bottle.transform.position.y, 3);
    }

    [Fact]
    public void MouseAndTouchDragsFollowAndSnapBack()
    {
        Make<Camera>("Main Camera");
        // Three drag components are tested side by side; their start points, (2, 0), (-2, 0) and
        // (0, -3), are far enough apart that each press picks a single object.
        Drag_object jar = Make<BoxCollider2D>("jar", 2, 0).gameObject.AddComponent<Drag_object>();
        // The hint starts inactive; the jar is expected to show it only while it is held.
        jar.HintObject = Make("hint", active: false);
        FaceSpa cloth = Make<BoxCollider2D>("cloth", -2, 0).gameObject.AddComponent<FaceSpa>();
        Drag_Asf sugar = Make<BoxCollider2D>("sugar", 0, -3).gameObject.AddComponent<Drag_Asf>();
        sugar.gameObject.AddComponent<SpriteRenderer>();
        // Index 0 is expected while the sugar rests and index 1 while it is held, as the
        // sprite-name checks below show.
        sugar.spriteToChange = new[] { new Sprite("rest"), new Sprite("held") };
        sugar.indicator = Make("indicator");
        sugar.moveAway = 0.5f;
        Engine.Step(0.1f);

        Mouse(true, 2, 0);
        Assert.True(jar.HintObject.activeSelf);
        // With the pointer at y 1 the jar is expected at y 2.5, a lift of 1.5 above the pointer.
        Mouse(true, 1, 1);
        Assert.Equal(2.5f, jar.transform.position.y, 3);
        Mouse(false, 1, 1);
        Assert.Equal(0, jar.transform.position.y, 3);
        Assert.False(jar.HintObject.activeSelf);

        // The cloth is expected to follow the pointer with no lift: x -1 while held, back to -2 on
        // release.
        Mouse(true, -2, 0);
        Mouse(true, -1, 1);
        Assert.Equal(-1, cloth.transform.position.x, 3);
        Mouse(false, -1, 1);
        Assert.Equal(-2, cloth.transform.position.x, 3);

        // Touch phases drive the sugar: Began swaps in the held sprite and hides the indicator.
        Touch(TouchPhase.Began, 0, -3);
        Assert.Equal("held", sugar.GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(sugar.indicator.activeSelf);
        Touch(TouchPhase.Moved, 1, 1);
        // Pointer y 1 plus moveAway 0.5 gives the expected 1.5.
        Assert.Equal(1.5f, sugar.transform.position.y, 3);
        // Ending the touch restores both the start position, y -3, and the resting sprite.
        Touch(TouchPhase.Ended, 1, 1);
        Assert.Equal(-3, sugar.transform.position.y, 3);
        Assert.Equal("rest", sugar.GetComponent<SpriteRenderer>().sprite.name);
    }
}

/// <summary>
/// Covers the stage switcher, nail fading, the item buttons, the step destroyer and the icon
/// hand-off.
/// </summary>
public class StepTests : World
{
    [Fact]
    public void NextStageComesAfterTheDelay()
    {
        // delayTime 2 splits into two checks: after 1 s the cut nails are hidden again but the
        // next stage is not yet active, and after 2 s it is.
        NextObjectToActivate stage = Make<NextObjectToActivate>("stage");
        stage.delayTime = 2;
        stage.IndicatorOff = Make("indicator");
        stage.CuttedNails = Make("cut nails", active: false);
        stage.CurrentObjectOff = Make("current");
        stage.NextObject = Make("next", active: false);
        stage.NextCollider = Make("next collider", active: false);
        // The group is expected to stay active while its child is switched off at the end of the
        // delay.
        stage.ActiveInHericay = Make("group");
        GameObject child = Make("child", parent: stage.ActiveInHericay);
        Engine.Step(0.1f);
        // Right away the cut nails are shown and the indicator hidden.
        stage.SendMessage("CallNextAfterDelay");
        Assert.True(stage.CuttedNails.activeSelf && !stage.IndicatorOff.activeSelf);
        Run(1);
        Assert.False(stage.CuttedNails.activeSelf);
        Assert.False(stage.NextObject.activeSelf);
        Run(1);
        Assert.True(stage.NextObject.activeSelf && stage.NextCollider.activeSelf);
        // The current object and the group's child are both expected to be off once the delay has
        // passed.
        Assert.False(stage.CurrentObjectOff.activeSelf || child.activeSelf);
        Assert.True(stage.ActiveInHericay.activeSelf);
    }

    [Fact]
    public void NailsFadeInByMatchingContactsAndStartOverOnTheNextStage()
    {
        GameObject hands = Make("hands");
        // The nail sits two levels under hands, so switching hands' hierarchy off also switches
        // off the nail's finger.
        CollisionDectatorNails nail = Make<CollisionDectatorNails>("nail", parent: Make("finger", parent: hands));
        nail.msg2 = "polish";
        // Alpha starts at 0, so any rise shows the contacts that matched.
        nail.gameObject.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        CollisionDectatorNails brush = Make<BoxCollider2D>("brush").gameObject.AddComponent<CollisionDectatorNails>();
        brush.msg1 = "polish";
        CollisionDectatorNails file = Make<BoxCollider2D>("file").gameObject.AddComponent<CollisionDectatorNails>();
        file.msg1 = "file";
        // Only contacts whose msg1 equals the nail's msg2 count: the two brush contacts give alpha
        // 0.5 and the file contact in between changes nothing.
        nail.SendMessage("OnTriggerEnter2D", brush.GetComponent<Collider2D>());
        nail.SendMessage("OnTriggerEnter2D", file.GetComponent<Collider2D>());
        nail.SendMessage("OnTriggerEnter2D", brush.GetComponent<Collider2D>());
        Assert.Equal(0.5f, nail.GetComponent<SpriteRenderer>().color.a, 3);

        // A stage with msg "nails" pointed at hands is expected to reset the nail's alpha to 0 and
        // switch off its parent finger.
        NextObjectToActivate stage = Make<NextObjectToActivate>("stage");
        stage.msg = "nails";
        stage.ActiveInHericay2 = hands;
        stage.NextObjectActivateCall();
        Assert.Equal(0, nail.GetComponent<SpriteRenderer>().color.a);
        Assert.False(nail.transform.parent.gameObject.activeSelf);
    }

    /// <summary>
    /// The Down and Say handlers of the shared listener are reused as the targets of the two item
    /// buttons.
    /// </summary>
    [Fact]
    public void ButtonsSendTheirMessageAndTheNextIconWaitsForEveryItem()
    {
        Make<Camera>("Main Camera");
        Listener listener = Make<Listener>("listener");
        // The holder starts inactive and is activated only after numberOfItems and NextIcon are
        // set.
        ClickedCheckForNext items = Make("items", active: false).AddComponent<ClickedCheckForNext>();
        items.numberOfItems = 2;
        items.NextIcon = Make("next icon", active: false);
        items.gameObject.SetActive(true);
        for (int i = 1; i <= 2; i++)
        {
            // Item i is placed at x = 2i, so item 1 is at x 2 and item 2 at x 4; both are children
            // of the holder.
            ButtonClicked button = Make<BoxCollider2D>("item" + i, i * 2, 0, items.gameObject).gameObject.AddComponent<ButtonClicked>();
            button.nextButtonValue = true;
            button.itemNumber = i;
            button.TragetObject = listener.gameObject;
            // Item 1 calls Down, whose parameter "none" never reaches heard; item 2 calls Say with
            // "lipstick", which heard records.
            button.SendMessageToTraget = i == 1 ? "Down" : "Say";
            button.StringParameters = i == 1 ? "none" : "lipstick";
        }
        Engine.Step(0.1f);
        // Touching item 2 first: its message arrives but the next icon stays off with one of two
        // items used.
        Touch(TouchPhase.Began, 4, 0);
        Assert.Equal(new[] { "lipstick" }, listener.heard);
        Assert.False(items.NextIcon.activeSelf);
        // x 7 is expected to hit neither item and add nothing to heard.
        Touch(TouchPhase.Began, 7, 0);
        Touch(TouchPhase.Began, 2, 0);
        Assert.Equal(new[] { "lipstick", "Down" }, listener.heard);
        // With both items touched, in either order, the next icon appears.
        Assert.True(items.NextIcon.activeSelf);
    }

    [Fact]
    public void DestroyingAStepFreesTheNextDraggableAndIconsHandOn()
    {
        DestroyObj step = Make<DestroyObj>("step");
        step.objToDestroy = Make("used item");
        step.nextObjectdraggable = Make<BoxCollider2D>("next item").gameObject;
        // The next item's collider starts disabled so the test can show that destroying the step
        // turns it back on.
        step.nextObjectdraggable.GetComponent<BoxCollider2D>().enabled = false;
        Engine.Step(0.1f);
        // Destruction takes effect only after the following step, so the check comes after one
        // more Engine.Step.
        step.DestroyObject();
        Engine.Step(0.1f);
        Assert.True(step == null && step.objToDestroy == null);
        Assert.True(GameObject.Find("next item").GetComponent<BoxCollider2D>().enabled);

        // Activate turns the next icon on and this icon off; ActivateLipStick instead switches off
        // the icon's parent group.
        GameObject group = Make("group");
        ActivateNextIcon icon = Make<ActivateNextIcon>("icon", parent: group);
        icon.NextIcon = Make("next icon", active: false);
        icon.Activate();
        Assert.True(icon.NextIcon.activeSelf && !icon.gameObject.activeSelf);
        icon.gameObject.SetActive(true);
        icon.NextIcon.SetActive(false);
        icon.ActivateLipStick();
        Assert.True(icon.NextIcon.activeSelf && !group.activeSelf);
        // With isLastIcon set, Activate is expected to leave the next icon off.
        icon.isLastIcon = true;
        icon.NextIcon.SetActive(false);
        icon.Activate();
        Assert.False(icon.NextIcon.activeSelf);
    }
}
