/*
 * Drives the game as the console host does, through Game.Run commands and Engine.RunFrame, then
 * checks the positions, activity, texts and saved prefs of the objects Game builds. Each test gets
 * its own prefs file in the temp folder and captures console output, and Dispose deletes that
 * file. Objects are looked up by name in Engine.objects, so after a reload a lookup finds the new
 * scene's objects. References still held to the old ones compare equal to null.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job through the scenes as example/ builds them; the stand-in's state is static, so the tests run one at a time.
public class GameTests : IDisposable
{
    /// <summary>
    /// Catches everything written to the console, so the tests can check messages such as "Ad
    /// shown".
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // A fresh file per test keeps best times from leaking between tests. Setting the path also
        // drops the cached prefs.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        Console.SetOut(output);
    }

    public void Dispose() => File.Delete(PlayerPrefs.path);

    static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    static T Script<T>(string name) => Find(name).GetComponent<T>();

    static Vector3 At(string name) => Find(name).transform.position;

    static void Run(params string[] lines) => Array.ForEach(lines, Game.Run);

    /// <summary>
    /// Runs at most 2000 frames, about 33 seconds at 1/60 each, and stops as soon as the condition
    /// holds. The final assert fails the test if the condition is never reached, rather than
    /// looping forever.
    /// </summary>
    static void FramesUntil(Func<bool> done)
    {
        for (int i = 0; i < 2000 && !done(); i++)
        {
            Engine.RunFrame();
        }
        Assert.True(done());
    }

    [Fact]
    public void MenuButtonsLoadTheScenesAndQuitEndsTheProgram()
    {
        foreach (var (button, scene) in new[] { ("PlayTheGamelvl1", "lvl1"), ("PlayTheGamelvl2", "NewMod!"), ("PlayTheMenu", "Main") })
        {
            Game.Open("Main");
            // A scene change takes effect only at the end of a frame, hence "frames 1" after the
            // click.
            Run("click Menu " + button, "frames 1");
            Assert.Equal(scene, Game.scene);
        }
        output.GetStringBuilder().Clear();
        Console.SetIn(new StringReader("click Menu QuiteGame\nframes 1\n"));
        Game.Main();
        Assert.True(Application.quitCalled);
        // QuiteGame sets the quit flag during the click itself. "Scene Main" would be printed by
        // Show if "frames 1" had run, so its absence shows the loop ended right after the click.
        Assert.DoesNotContain("Scene Main", output.ToString());
    }

    [Theory]
    [InlineData("lvl1", "Player")]
    [InlineData("lvl1", "TestPlayer")]
    [InlineData("NewMod!", "LanePlayer")]
    public void PlayersClimbAndSpeedUpPastEachMilestone(string scene, string name)
    {
        Game.Open(scene);
        // dynamic lets one test read MovSpeed from three unrelated script types; the first script
        // on the object is used.
        dynamic player = Find(name).GetComponents<MonoBehaviour>()[0];
        foreach (var (speed, milestone) in new[] { (3f, 3f), (4.5f, 6f), (6.75f, 10.5f) })
        {
            // Each milestone multiplies the speed by 1.5: 2 becomes 3 at y 3, 4.5 at y 6 and 6.75
            // at y 10.5. The position is checked within 0.15 of the milestone in the frame the new
            // speed is first seen.
            FramesUntil(() => player.MovSpeed >= speed);
            Assert.Equal(speed, (float)player.MovSpeed);
            Assert.InRange(At(name).y, milestone, milestone + 0.15f);
        }
    }

    [Fact]
    public void MouseSteeringEasesXTowardTheMouse()
    {
        Game.Open("lvl1");
        // Mouse x 600 is 200 pixels right of the centre, which is 2 world units at 100 pixels per
        // unit with the camera at x 0. After 10 frames all three players are part way there; after
        // 200 more they are at 2 to two decimals.
        Run("mouse 600 300", "frames 10");
        var names = new[] { "Player", "TestPlayer", "OldPlayer" };
        Assert.All(names, name => Assert.InRange(At(name).x, 0.2f, 1.8f));
        Run("frames 200");
        Assert.All(names, name => Assert.Equal(2, At(name).x, 2));
    }

    [Fact]
    public void TouchingTheEnemyKillsTheLevelPlayers()
    {
        Game.Open("lvl1");
        // Touching the fuel or the point kills no one.
        Run("hit Player Fuel", "hit TestPlayer Point", "frames 1");
        Assert.True(Find("Player").activeSelf && Find("TestPlayer").activeSelf);
        Assert.False(Find("DeathMenu").activeSelf);

        Run("hit Player Enemy", "frames 1");
        Assert.False(Find("Player").activeSelf);
        Assert.All(new[] { "DeathMenu", "DeathSound", "DeathSplash" }, name => Assert.True(Find(name).activeSelf));
        Assert.Contains("Ad shown", output.ToString());

        Game.Open("lvl1");
        // Output is cleared so the ad check covers only TestPlayer's death.
        output.GetStringBuilder().Clear();
        Run("hit TestPlayer Enemy", "frames 1");
        Assert.False(Find("TestPlayer").activeSelf);
        Assert.True(Find("DeathMenu").activeSelf && Find("DeathSound").activeSelf && Find("DeathSplash").activeSelf);
        Assert.DoesNotContain("Ad shown", output.ToString());
    }

    [Fact]
    public void TouchingTheEnemyDestroysTheLanePlayersAndTarStopsFollowing()
    {
        Game.Open("NewMod!");
        var runner = Find("Player");
        Run("frames 30", "hit Player Enemy", "hit LanePlayer Enemy", "frames 1");
        // The overloaded == makes a destroyed object equal null, and LanePlayer has been removed
        // from the scene altogether.
        Assert.True(runner == null);
        Assert.Null(Find("LanePlayer"));
        Assert.True(Find("DeathMenu").activeSelf && Find("DeathSound").activeSelf && Find("DeathSplash").activeSelf);
        Assert.Contains("Ad shown", output.ToString());
        var camera = At("MainCamera");
        Run("frames 30");
        // Once the followed Player is gone, the camera stays where it was.
        Assert.Equal(camera, At("MainCamera"));
    }

    [Fact]
    public void DeathMenusShowAndRestartTheirScenes()
    {
        Game.Open("lvl1");
        var menu = Find("DeathMenu");
        Run("click DeathMenu MenuUp", "frames 1");
        Assert.True(menu.activeSelf);
        Run("click DeathMenu RestartTheGame", "frames 1");
        // The menu from the old scene compares equal to null after the reload.
        Assert.True(menu == null);
        Assert.Equal("lvl1", Game.scene);
        Assert.False(Find("DeathMenu").activeSelf);

        Game.Open("NewMod!");
        menu = Find("DeathMenu");
        Run("click DeathMenu RestartTheGame", "frames 1");
        Assert.True(menu == null);
        Assert.Equal("NewMod!", Game.scene);
    }

    [Fact]
    public void KeysStepOneLaneAndTheEdgeLanesHold()
    {
        Game.Open("NewMod!");
        // Each key moves one lane, and the lanes run from x -2 to 2. A key at an edge leaves x
        // unchanged.
        foreach (var (key, x) in new[] { ("D", 1f), ("D", 2f), ("D", 2f), ("A", 1f), ("A", 0f), ("A", -1f), ("A", -2f), ("A", -2f), ("D", -1f) })
        {
            Run("key " + key, "frames 2");
            Assert.Equal(x, At("Player").x);
            Assert.Equal(x, At("LanePlayer").x);
        }
    }

    [Fact]
    public void OnScreenButtonsStepLanesAndNudge()
    {
        Game.Open("NewMod!");
        foreach (var (button, x) in new[] { ("R", 1f), ("R", 2f), ("L", 1f), ("L", 0f), ("L", -1f) })
        {
            Run("click Player " + button, "frames 1");
            Assert.Equal(x, At("Player").x);
        }
        Run("click Button L");
        // No frame runs here, so each nudge of one unit happens inside the click call itself.
        Assert.Equal(-1, At("Button").x, 3);
        Run("click Button R", "click Button R");
        Assert.Equal(1, At("Button").x, 3);
    }

    [Fact]
    public void CameraFollowsWithinItsBoundsAndTarFollowsExactly()
    {
        Game.Open("lvl1");
        Run("mouse 700 300", "frames 60");
        var player = Find("Player").transform;
        Assert.Equal(0, At("MainCamera").x);
        // The camera stays at x 0 and trails the player by at most 0.05 in y.
        Assert.InRange(At("MainCamera").y, player.position.y - 0.05f, player.position.y);
        player.position = new Vector3(0, -5, 0);
        Run("frames 1");
        // With the player moved to y -5, the camera stays at y 0.
        Assert.Equal(new Vector3(0, 0, -10), At("MainCamera"));

        Game.Open("NewMod!");
        Run("key D", "frames 60");
        var before = At("Player");
        Run("frames 1");
        // The camera and background copy the runner's x and y exactly, keeping their own z of -10
        // and 0.
        Assert.Equal(new Vector3(before.x, before.y, -10), At("MainCamera"));
        Assert.Equal(new Vector3(before.x, before.y, 0), At("Background"));
    }

    [Theory]
    [InlineData("lvl1")]
    [InlineData("NewMod!")]
    public void MapSectionSpawnsOncePerMarkerPassed(string scene)
    {
        Game.Open(scene);
        Func<GameObject[]> sections = () => Engine.objects.Where(o => o.name.EndsWith("(Clone)")).ToArray();
        FramesUntil(() => At("MainCamera").y > 4);
        var section = Assert.Single(sections());
        var marker = At("CamReach");
        // The marker now sits 6 units above the camera, and the first section was placed where the
        // marker had been.
        Assert.Equal(At("MainCamera").y + 6, marker.y, 3);
        Assert.Equal(marker, section.transform.position);
        FramesUntil(() => At("MainCamera").y > marker.y - 0.1f);
        Assert.Single(sections());
        FramesUntil(() => sections().Length == 2);
        Assert.True(At("MainCamera").y > marker.y);
    }

    [Fact]
    public void TimerShowsTheRunAndKeepsTheBestTime()
    {
        Game.Open("lvl1");
        Run("frames 91");
        var timer = Find("Timer").GetComponents<Text>();
        // 1.50 is 90 frames of 1/60 second.
        Assert.Equal("0:1.50", timer[0].text);
        Assert.Equal("BestTime 1", timer[1].text);
        Assert.Equal(1.5f, PlayerPrefs.GetFloat("BestTime"), 3);

        // Assigning the path to itself drops the cached prefs, so the next read comes from the
        // file.
        PlayerPrefs.path = PlayerPrefs.path;
        Game.Open("lvl1");
        Run("frames 2");
        Assert.Equal(1.5f, Script<Timer>("Timer").BestTimeCounter, 3);
        // 0.02 is one frame of 1/60 second, rounded to two places.
        Assert.Equal("0:0.02", Find("Timer").GetComponents<Text>()[0].text);
    }

    [Fact]
    public void TrailPickupLengthensOnlyThePlayersTrail()
    {
        Game.Open("lvl1");
        Run("hit TestPlayer Point", "frames 1");
        Assert.True(Find("Point").activeSelf);
        Run("hit Player Point", "frames 1");
        Assert.False(Find("Point").activeSelf);
        Assert.Equal(0.14f, Script<Player>("Player").PlayerTrail, 4);
        Assert.Equal(0.14f, Script<TrailRenderer>("Player").time, 4);
    }

    [Fact]
    public void EnergyDrainsRefillsFromFuelAndEndsTheRunAtZero()
    {
        Game.Open("lvl1");
        Run("frames 10");
        var energy = Script<Slider>("Energy");
        // Energy starts at 2 and drains 0.00023 each frame. TestPlayer's own slider reads 0.5.
        Assert.Equal(2 - 10 * 0.00023f, energy.value, 4);
        Assert.Equal(0.5f, Script<Slider>("TestPlayer").value);

        energy.value = 1;
        Run("hit Fuel Player", "frames 1");
        // Fuel adds 0.5, less one frame's drain.
        Assert.Equal(1.5f - 0.00023f, energy.value, 4);
        Assert.False(Find("Fuel").activeSelf);

        // Less than one frame's drain, so the energy reaches zero in the next frame.
        energy.value = 0.0002f;
        Run("frames 1");
        Assert.False(Find("Player").activeSelf);
        Assert.True(Find("DeathMenu").activeSelf && Find("DeathSound").activeSelf);
    }

    [Fact]
    public void SwipeStepsOneLaneTowardItsSide()
    {
        Game.Open("NewMod!");
        // A swipe from 500 to 300 moves leftward to x -1. The swipe from 300 to 700 moves right,
        // back to 0.
        Run("swipe 500 300", "frames 10");
        Assert.Equal(-1, At("SwipePlayer").x);
        Run("swipe 300 700", "frames 10");
        Assert.Equal(0, At("SwipePlayer").x);
    }

    [Fact]
    public void LeftButtonStepsItsLaneFlagsLeft()
    {
        Game.Open("NewMod!");
        var button = Script<LEFTBUTT>("Button");
        Run("click Button L");
        Assert.True(button.IsLeft1 && !button.IsMiddle && !button.IsRight1);
        Run("click Button L", "click Button L");
        Assert.True(button.IsLeft2 && !button.IsLeft1);
    }

    [Fact]
    public void NewModeTimerStartsAgainAfterRestartAndReadsBackTheBest()
    {
        Game.Open("NewMod!");
        Run("frames 120", "click DeathMenu RestartTheGame", "frames 1", "frames 1");
        var timer = Script<TimeBestC>("Timer");
        Assert.Equal("0:0.00", timer.TimerTextNew.text);
        Assert.Equal(PlayerPrefs.GetFloat(""), timer.BestTimeCounterNew);
        // After 120 frames, the best time saved in the prefs lies between 1.95 and 2 seconds, and
        // the timer reads it back.
        Assert.InRange(timer.BestTimeCounterNew, 1.95f, 2);
    }
}
