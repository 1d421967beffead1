/*
 * Checks the game end to end by feeding command lines to Program.Do, then reading both the
 * captured console output and the live objects in Host. xUnit builds a new Jobs for every test, so
 * the constructor resets the time scale, captures the console and restarts at MenuLevel before
 * each one. Play returns the whole log since that restart, not only the new lines, so Contains may
 * match earlier output and EndsWith looks at the last line written. Time stamps in the log are
 * Host time, which restarts at 0.00 with every scene load.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each thing the game does, played through the start as a player types it, then the
// rules these rest on. The engine stand-in is static, so the tests of this class run one by one.
public class Jobs
{
    readonly StringWriter log = new StringWriter();

    public Jobs()
    {
        // Time.timeScale is static and no scene load resets it, so a test that ends paused would
        // leave the next one at 0 without this.
        Time.timeScale = 1;
        // Host.Print and Program both write through Console, so every log line lands in this
        // writer.
        Console.SetOut(log);
        Program.Begin();
    }

    string Play(params string[] lines)
    {
        foreach (var line in lines) Program.Do(line);
        return log.ToString();
    }

    /// <summary>
    /// These throw NullReferenceException when no object has the name, which fails the test.
    /// </summary>
    static Transform At(string name) => Host.Find(name).transform;
    static bool Shown(string name) => Host.Find(name).activeSelf;
    static float Alpha(string name) => Host.Find(name).GetComponent<CanvasGroup>().alpha;

    [Fact]
    public void MenuIntroFadesThePanelThenBringsInMusicButtonsAndTitle()
    {
        // 3.78 s is 189 frames; Muzik's line carries the Host time of its play, 1.00.
        Assert.Contains("[  1.00] Muzik plays", Play("wait 3.78"));
        Assert.Equal(0, At("CikisTusu").localPosition.y);
        // 3.78 + 0.22 makes 4 s, where the panel is expected fully faded and the exit button
        // already on its way down.
        Play("wait 0.22");
        Assert.Equal(0, Alpha("Panel"), 0.001f);
        Assert.True(At("CikisTusu").localPosition.y < 0);
        Play("wait 3.78");
        Assert.Equal(0, At("BaslaTusu").localPosition.y);
        Play("wait 2");
        Assert.Equal(0, At("Name").localScale.x);
        Assert.True(At("BaslaTusu").localPosition.y < 0);
        Play("wait 2.6");
        // After 12.38 s in all, every tween is expected to have landed exactly.
        Assert.Equal(-350, At("CikisTusu").localPosition.y, 0.001f);
        Assert.Equal(-100, At("BaslaTusu").localPosition.y, 0.001f);
        Assert.Equal(1, At("Name").localScale.x, 0.001f);
    }

    [Fact]
    public void StartGameLevelLoadsTheLevel()
    {
        Assert.Contains("scene Denemee 2 loaded", Play("click StartGameLevel"));
        Assert.NotNull(Host.Find("EvilTwin"));
    }

    [Fact]
    public void LoopButtonPlaysTheLoopMusic() => Assert.Contains("MuzikLoop plays", Play("click MuzikLoopButon"));

    [Fact]
    public void ExitAndQuitButtonsQuit()
    {
        Assert.EndsWith("quit\n", Play("click ExitGame"));
        // Begin clears Host.Quitted, so the second half can run after the first quit.
        Program.Begin();
        // The level loads and quits in the same instant, with no frame run, so the quit line is
        // stamped 0.00, and the handler's own line comes just before it.
        Assert.EndsWith("çıkıldı.\n[  0.00] quit\n", Play("click StartGameLevel", "click QuitButton"));
        Assert.True(Host.Quitted);
    }

    [Fact]
    public void StoryCanvasFadesInAndIsHiddenAndShownByItsButtons()
    {
        Play("click StartGameLevel", "wait 2.5");
        // Halfway through the 5 s, the alpha must be strictly between fully transparent and fully
        // shown.
        Assert.InRange(Alpha("StoryCanvas"), 0.1f, 0.9f);
        Play("wait 2.5");
        Assert.Equal(1, Alpha("StoryCanvas"), 0.001f);
        Play("click StoryCanvasExit");
        Assert.False(Shown("StoryCanvas"));
        Play("click StoryCanvasActive");
        Assert.True(Shown("StoryCanvas"));
    }

    [Fact]
    public void EscapeTogglesThePauseAlsoAfterAReturnThroughTheMainMenu()
    {
        var played = Play("click StartGameLevel", "press Escape");
        Assert.True(Shown("ESCMenu"));
        Assert.Contains("close plays", played);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("open plays", Play("press Escape"));
        Assert.False(Shown("ESCMenu"));
        Assert.Equal(1, Time.timeScale);
        // The pause must still work in a scene rebuilt after a trip through the main menu, where
        // the static time scale carries over.
        Play("press Escape", "click MainMenuButton", "click StartGameLevel", "press Escape");
        Assert.True(Shown("ESCMenu"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseMenuButtonsResumeShowShortcutsRetryAndGoToTheMenu()
    {
        Play("click StartGameLevel", "press Escape", "click ResumeButton");
        Assert.False(Shown("ESCMenu"));
        Assert.Equal(1, Time.timeScale);
        Play("press Escape", "click ShortcutsButton");
        Assert.True(Shown("ESCMenu"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("ShortcutsMenu"));
        Play("click ShortcutsExitButton");
        Assert.False(Shown("ShortcutsMenu"));
        // EndsWith means the load line is the last thing the click wrote.
        Assert.EndsWith("scene Denemee 2 loaded\n", Play("click RetryButton"));
        // One 0.02 s frame runs Start in the new scene; the time scale is expected back at 1 by
        // then.
        Play("wait 0.02");
        Assert.Equal(1, Time.timeScale);
        Assert.EndsWith("scene MenuLevel loaded\n", Play("click MainMenuButton"));
    }

    [Fact]
    public void CharacterWalksAndSprintsWhileShiftIsHeld()
    {
        // The key is held for 50 frames of the 51, so 0.8 after one held second means 0.8 units
        // per second of walking.
        var played = Play("click StartGameLevel", "hold RightArrow 1", "wait 1.02");
        Assert.Equal(0.8f, At("Character").position.x, 0.001f);
        Assert.Contains("Character Horizontal = 1", played);
        Assert.Contains("Character Speed = 1", played);
        Assert.Contains("Character Speed = 0", played);
        // Shift covers only the first D second, so that second must add 3 − 0.8 − 0.8 = 1.4.
        Play("hold LeftShift 2", "hold D 1", "wait 2", "hold D 1", "wait 1.02");
        Assert.Equal(3f, At("Character").position.x, 0.001f);
    }

    [Fact]
    public void TwinMovesWithTheArrowsAndFollowsTheCharacter()
    {
        Play("click StartGameLevel", "hold D 1", "wait 1");
        Assert.Equal(0.2f, At("EvilTwin").position.x, 0.01f);
        Play("hold RightArrow 1", "wait 1");
        // RightArrow adds 0.4 to the twin on top of the 0.2 from D.
        Assert.Equal(0.6f, At("EvilTwin").position.x, 0.01f);
    }

    [Fact]
    public void EyeTogglesTheRoom()
    {
        var played = Play("click StartGameLevel", "press E");
        Assert.False(Shown("PressEText"));
        Assert.True(Shown("menu"));
        Assert.False(Shown("Map2BlackRoom"));
        Assert.Contains("eyeAnimator IsClosed = 1", played);
        Assert.True(Shown("Map3DeathLights"));
        Assert.Contains("eyeAnimator IsClosed = 0", Play("press E"));
        Assert.False(Shown("menu"));
        Assert.True(Shown("Map2BlackRoom"));
        Assert.False(Shown("Map3DeathLights"));
    }

    [Fact]
    public void HoldingRPullsTheTwinAndTheHintsHide()
    {
        // The teleporter puts the twin at x 9.85, then R is held for 5 frames.
        Play("click StartGameLevel", "touch Character 1To2Teleporter", "hold R 0.1", "wait 0.1");
        Assert.False(Shown("HoldRText"));
        Assert.Equal(9.85f + 0.5f + 0.02f, At("EvilTwin").position.x, 0.001f);
        Play("press LeftShift");
        Assert.False(Shown("HoldShiftText"));
    }

    [Fact]
    public void DeathLightsEndTheRunWithTheGameOverScreen()
    {
        var played = Play("click StartGameLevel", "wait 3", "press E", "touch EvilTwin Map3DeathLights");
        Assert.False(Shown("EyeCanvas"));
        Assert.True(Shown("GameOverCanvas"));
        played = Play("wait 1");
        // 3.00 after the wait, plus 0.04 for the press, gives 3.04 at the contact, so the twin
        // goes 0.5 s later and the character 1.5 s later.
        Assert.Contains("[  3.54] EvilTwin destroyed", played);
        Assert.InRange(At("GameOverText").localScale.x, 0.1f, 0.9f);
        played = Play("wait 1.1");
        Assert.Contains("[  4.54] Character destroyed", played);
        Assert.Equal(1, At("GameOverText").localScale.x, 0.001f);
        Assert.Equal(1.5f, At("RetryButton").localScale.x, 0.001f);
        Assert.Equal(1.5f, At("MainMenuButton").localScale.x, 0.001f);
    }

    [Fact]
    public void CrystalsFillTheHudAndThenOpenTheDoor()
    {
        Play("click StartGameLevel");
        foreach (var n in new[] { 1, 2, 3 })
        {
            // After 4 frames the picked crystal still exists; Host removes it in the fifth, 0.1 s
            // after the contact.
            Play($"touch EvilTwin KeyCrystal{n}", "wait 0.08");
            Assert.True(Shown($"Crystal{n}") && !Shown($"BlackCrystal{n}") && Host.Find($"KeyCrystal{n}") != null);
            Play("wait 0.02");
            Assert.Null(Host.Find($"KeyCrystal{n}"));
        }
        // Play returns the whole log, so four pieces mean three CrystalSound plays in all: the
        // third pickup's and those before it.
        Assert.Equal(4, Play("touch EvilTwin Character").Split("CrystalSound plays").Length);
        Assert.False(Shown("DarkMageClosedDoor"));
        Assert.True(Shown("DarkMageDoorCollider"));
    }

    [Fact]
    public void DoorStaysClosedUntilTheContactAfterTheThirdCrystal()
    {
        // Two crystals and a contact must not open the door, and neither does the third crystal
        // until another contact follows it.
        Play("click StartGameLevel", "touch EvilTwin KeyCrystal1", "touch EvilTwin KeyCrystal2", "touch EvilTwin Character");
        Assert.True(Shown("DarkMageClosedDoor"));
        Play("touch EvilTwin KeyCrystal3");
        Assert.True(Shown("DarkMageClosedDoor"));
        Assert.False(Shown("DarkMageDoorCollider"));
    }

    [Fact]
    public void CrystalHudStartsHiddenAndShowsTheFirstNForACountFrom0To3()
    {
        Play("click StartGameLevel");
        Assert.DoesNotContain(Enumerable.Range(1, 3), n => Shown($"Crystal{n}"));
        var hud = Host.Find("GrabedCrystal").GetComponent<GrabedCrystal>();
        foreach (var count in new[] { 3, 0, 2, 1 })
        {
            // Called directly, with no frame run in between.
            hud.CheckCrystals(count);
            Assert.Equal(Enumerable.Range(1, 3).Select(n => n <= count), Enumerable.Range(1, 3).Select(n => Shown($"Crystal{n}")));
        }
        // Counts outside 0 to 3 are expected to leave the HUD as the last valid count, 1, left it.
        hud.CheckCrystals(4);
        hud.CheckCrystals(-1);
        Assert.Equal(new[] { true, false, false }, Enumerable.Range(1, 3).Select(n => Shown($"Crystal{n}")));
    }

    /// <summary>
    /// Each row gives x then y for the camera, the character and the twin; a tag no teleporter
    /// knows leaves all six at 0.
    /// </summary>
    [Theory]
    [InlineData("1To2Teleporter", 13.66f, 3.92f, 10.85f, 3.21f, 9.85f, 3.21f)]
    [InlineData("2To1Teleporter", 7.08f, 0.61f, 9.9f, -0.23f, 10.9f, 0f)]
    [InlineData("BaslangicToKoridor", 7.11f, 0.61f, 4.3f, 0.34f, 3.3f, 0.34f)]
    [InlineData("KoridorToBaslangic", 0f, 0f, 2.92f, 0f, 3.92f, 0f)]
    [InlineData("KoridorTo3", 13.64f, -1.93f, 10.853f, -1.54f, 9.853f, -1.54f)]
    [InlineData("3ToKoridor", 7.08f, 0.61f, 9.82f, 1.22f, 10.82f, 1.22f)]
    [InlineData("KoridorToDarkMageRoom", 7f, 4.5f, 7.03f, 3.28f, 7.03f, 2.28f)]
    [InlineData("AnyOtherTag", 0f, 0f, 0f, 0f, 0f, 0f)]
    public void TeleportersPlaceCameraCharacterAndTwin(string tag, params float[] places)
    {
        // Trigger makes the missing teleporter object and tags it with its own name.
        Play("click StartGameLevel", "touch Character " + tag);
        var names = new[] { "Camera", "Character", "EvilTwin" };
        // Exact float equality, with no tolerance.
        Assert.Equal(places, names.SelectMany(n => new[] { At(n).position.x, At(n).position.y }));
    }

    [Fact]
    public void DarkMagePlaysTheClosingDialogueThenTheFinishedPanel()
    {
        // Trigger makes DarkMage, tagged DarkMage, and the contact starts the dialogue at time
        // 0.00.
        var played = Play("click StartGameLevel", "touch DarkMage BebesHit", "wait 14");
        Assert.Contains("[  0.00] DarkMageSpeech shown", played);
        var times = new[] { 0, 2.5, 5, 8, 10.5, 13 };
        for (var n = 1; n <= 5; n++)
            Assert.Contains($"[{times[n - 1],6:0.00}] Text{n} shown\n[{times[n],6:0.00}] Text{n} hidden", played);
        Assert.Contains("[ 13.00] DarkMageSpeech hidden\n[ 13.00] GameFinished shown\n[ 13.00] GameFinishedPanel shown", played);
        Assert.InRange(At("GameFinishedPanel").localScale.x, 0.1f, 0.9f);
        Play("wait 1");
        Assert.Equal(1, At("GameFinishedPanel").localScale.x, 0.001f);
    }

    [Fact]
    public void NothingMovesWhilePaused()
    {
        // With the time scale at 0, Run adds nothing to the fixed-step time, so no FixedUpdate
        // runs, and each Update gets a deltaTime of 0.
        Play("click StartGameLevel", "touch Character 1To2Teleporter", "press Escape");
        var (character, twin) = (At("Character").position, At("EvilTwin").position);
        Play("hold RightArrow 1", "hold R 1", "wait 1");
        Assert.Equal((character, twin), (At("Character").position, At("EvilTwin").position));
    }
}
