/*
 * Exercises the tap mini game, the MiniGame gate that sits between the selection and a scene, and
 * the stunt tutorial. Static fields on CCAppController, DProjectManager, WatchVieo and
 * ProjectManager carry state between these components, so each test sets them before building
 * objects and asserts their reset values afterwards. Watched videos go through WatchVideoCaller,
 * and rewards show up as PlayerPrefs keys such as MedalRewarded and a per-scene Completed flag.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TapGameTests : World
{
    // Both taps in each of the first rounds, then none until the 60 s are up; 0 is game over.
    [Theory]
    [InlineData(9, 0)]
    [InlineData(10, 3)]
    [InlineData(11, 2)]
    [InlineData(15, 2)]
    [InlineData(16, 1)]
    public void TapsScoreAndTheScoreGivesTheMedal(int scoredRounds, int medal)
    {
        // From the data: 90 points ends in game over, exactly 100 gives medal 3, 110 to 150 give
        // medal 2 and 160 gives medal 1.
        Make<Camera>("Main Camera");
        GameObject game = Make("game", active: false);
        RandomPositionGenerate taps = game.AddComponent<RandomPositionGenerate>();
        taps.controlOn = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            taps.controlOn[i] = Make("control" + i, active: false);
            Make("dollor sign", parent: taps.controlOn[i], active: false);
            Make("Layer", parent: taps.controlOn[i], active: false);
        }
        taps.ScoreText = Make<Text>("score");
        taps.TimerText = Make<Text>("timer");
        taps.ScoreBar = Make<Animator>("bar").gameObject;
        taps.TimerBar = Make("timer bar", active: false);
        taps.GameOverObject = Make("game over", active: false);
        taps.SceneEnded = Make("scene ended", active: false);
        // Activated only after every field is assigned, so the component starts with all its
        // objects present.
        game.SetActive(true);
        Engine.Step(0.1f);
        // After the first frame exactly one of the three controls is shown.
        Assert.Single(taps.controlOn, c => c.activeSelf);
        for (int round = 0; round < scoredRounds; round++)
        {
            game.SendMessage("LeftCliked");
            game.SendMessage("RightClicked");
            Run(1);
        }
        // Each scored round adds 10 points, for example 10 rounds give 100 / 100.
        Assert.Equal(scoredRounds * 10 + " / 100", taps.ScoreText.text);
        // Whatever the round count, elapsed time here is 0.1 + rounds + 50.5 - rounds = 50.6 s,
        // when the timer must read 09 Sec; the game must still run at 58.6 s and be off at 59.6 s.
        Run(50.5f - scoredRounds);
        Assert.Equal("09 Sec", taps.TimerText.text);
        Run(8);
        Assert.True(game.activeSelf);
        Run(1);
        Assert.False(game.activeSelf);
        Assert.Equal(medal == 0, taps.GameOverObject.activeSelf);
        Assert.Equal(medal != 0, taps.SceneEnded.activeSelf);
        Load(2, "Selection");
        // Two seconds in Selection must add no log messages from the ended game.
        int logged = Debug.messages.Count;
        Run(2);
        Assert.Equal(logged, Debug.messages.Count);
        if (medal == 0)
            return;
        // MedalAwarded must show the child of neck named after the stored medal number.
        Assert.Equal(medal, PlayerPrefs.GetInt("MedalRewarded"));
        GameObject neck = Make("neck", active: false);
        GameObject shown = Make(medal.ToString(), parent: neck, active: false);
        neck.AddComponent<MedalAwarded>();
        neck.SetActive(true);
        Engine.Step(0.1f);
        Assert.True(shown.activeSelf);
    }
}

public class MiniGateTests : World
{
    /// <summary>
    /// Builds a gate with its dialogs and three disabled Image markers named 3, 2 and 1, sets the
    /// scene it leads to, then activates it and runs one frame so its start-up has run before any
    /// assert.
    /// </summary>
    MiniGame Gate(string scene)
    {
        DProjectManager.loadSceneName = scene;
        Make<Camera>("Main Camera");
        Make("WatchVideoHandler").AddComponent<WatchVieo>();
        MiniGame gate = Make("gate", active: false).AddComponent<MiniGame>();
        gate.miniGame = Make("mini game", active: false);
        gate.miniGameTapOddOne = Make("odd one", active: false);
        gate.gamePlayDialog = Make("play dialog");
        gate.gameReplayDialog = Make("replay dialog", active: false);
        gate.score300 = Make("score 300", active: false);
        gate.playGame = Make("play game");
        gate.replayText = Make("replay text");
        gate.replayTextTimes = Make("replay times", active: false);
        foreach (string marker in new[] { "3", "2", "1" })
            Make<Image>(marker).enabled = false;
        gate.gameObject.SetActive(true);
        Engine.Step(0.1f);
        return gate;
    }

    [Fact]
    public void ThreeVideosUnlockTheReplayAndLoadTheScene()
    {
        // Leftover values from a finished game must be reset when the gate starts, and score 300
        // shown in place of playGame.
        CCAppController.Fscore = 40;
        CCAppController.gameOver = true;
        MiniGame gate = Gate("GymnasticPractice");
        Engine.AddScene(8, "GymnasticPractice", () => { });
        Assert.Equal(0, CCAppController.Fscore);
        Assert.False(CCAppController.gameOver);
        Assert.True(gate.score300.activeSelf && !gate.playGame.activeSelf);

        // Replay opens the dialog with the times counter; each video removes the current marker
        // and enables the next, and only the third marks GymnasticPracticeCompleted = 1 and loads
        // that scene on the next frame.
        gate.Replay();
        Assert.True(gate.gameReplayDialog.activeSelf && gate.replayTextTimes.activeSelf && !gate.replayText.activeSelf);
        Assert.True(GameObject.Find("3").GetComponent<Image>().enabled);
        gate.WatchVideoCaller();
        Assert.Null(GameObject.Find("3"));
        Assert.True(GameObject.Find("2").GetComponent<Image>().enabled);
        gate.WatchVideoCaller();
        Assert.Equal(0, PlayerPrefs.GetInt("GymnasticPracticeCompleted"));
        gate.WatchVideoCaller();
        Assert.Equal(1, PlayerPrefs.GetInt("GymnasticPracticeCompleted"));
        Engine.Step(0.1f);
        Assert.Equal("GymnasticPractice", Application.loadedLevelName);
    }

    [Fact]
    public void TheGateStartsTheRightGameReplaysAndReturnsToTheSelection()
    {
        MiniGame gate = Gate("NailArt");
        // Starts at -1; with NailArt as target the gate opens the odd-one-out game, with MakeUp
        // the ordinary mini game.
        Assert.Equal(-1, MiniGame.replayTextCount);
        gate.StartMiniGame();
        Assert.True(gate.miniGameTapOddOne.activeSelf && !gate.miniGame.activeSelf && !gate.gamePlayDialog.activeSelf);

        DProjectManager.loadSceneName = "MakeUp";
        gate.StartMiniGame();
        Assert.True(gate.miniGame.activeSelf);

        // isReplay is consumed by the next gate, which clears it and shows the replay dialog
        // without the times counter.
        DProjectManager.isReplay = true;
        MiniGame replay = Gate("DressUp");
        Assert.False(DProjectManager.isReplay);
        Assert.True(replay.gameReplayDialog.activeSelf && !replay.replayTextTimes.activeSelf);

        Engine.AddScene(2, "Selection", () => { });
        // SceneSelection clears miniGameStatus1, sets isFromGamePlay and loads Selection, index 2,
        // on the next frame.
        WatchVieo.miniGameStatus1 = 2;
        replay.SceneSelection();
        Assert.Equal(0, WatchVieo.miniGameStatus1);
        Assert.True(ProjectManager.isFromGamePlay);
        Engine.Step(0.1f);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void StuntTutorialStartsTheGameAndAWatchedVideoGivesTheMedal()
    {
        // The tutorial sits under a panel; after CrossButton and one second the game starts and
        // the panel itself is hidden, so it is shown again before the video reward is checked.
        Tutorail tutorial = Make<Tutorail>("tutorial", parent: Make("tutorial panel"));
        tutorial.LetsGo = Make("lets go", active: false);
        tutorial.Box = Make("box");
        tutorial.GameStart = Make("game", active: false);
        tutorial.SceneEnded = Make("scene ended", active: false);
        Engine.Step(0.1f);
        tutorial.SendMessage("CrossButton");
        Assert.True(tutorial.LetsGo.activeSelf && !tutorial.Box.activeSelf);
        Run(1);
        Assert.True(tutorial.GameStart.activeSelf && !tutorial.LetsGo.activeSelf);
        Assert.False(tutorial.transform.parent.gameObject.activeSelf);

        Make<Camera>("Main Camera");
        Make("WatchVideoHandler").AddComponent<WatchVieo>();
        tutorial.transform.parent.gameObject.SetActive(true);
        // A watched video here must grant medal 3, show SceneEnded and set WatchVieo.miniGame.
        tutorial.WatchVideoCaller();
        Assert.Equal(3, PlayerPrefs.GetInt("MedalRewarded"));
        Assert.True(tutorial.SceneEnded.activeSelf && WatchVieo.miniGame);
    }
}
