/*
 * Tests for the game's scenes. Each test starts a scene with Host.Run and continues it with
 * Host.Steps, then reads static game fields, GUITexture rects and colours, the loaded level name,
 * and what the engine recorded (opened URLs, interstitials, GUI labels). Steps are string tokens:
 * "wait" takes seconds, "enter" and "hit" take two object names, "click" and "touch" take screen
 * coordinates, "set" and "pref" take key=value, and "key", "press" and "release" name their input.
 * Any static a test depends on is set before Host.Run, because values left by earlier tests would
 * otherwise carry into it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test builds its scene with the example's host, so the game's own scripts run as the scenes join them.
// All tests are in this one class, so they run one at a time: the engine's state is static.
public class GameTests
{
    static GameObject Find(string name) => GameObject.Find(name);
    static GUITexture Texture(string name) => GameObject.Find(name).guiTexture;
    /// <summary>
    /// The name of the last loaded scene. Tests compare it before and after a wait to tell whether
    /// a level switch has happened yet.
    /// </summary>
    static string Level => Application.loadedLevelName;

    static void AssertRect(float x, float y, float width, float height, Rect actual)
    {
        // Compares x, y, width and height within 0.01 each, so computed layouts such as 1142.857
        // match without exact float equality.
        Assert.Equal(new[] { x, y, width, height }, new[] { actual.x, actual.y, actual.width, actual.height }, (a, b) => Math.Abs(a - b) < 0.01);
    }

    [Fact]
    public void LevelSelectScalesTheStarsAndShowsTheAskedOnesInTurn()
    {
        Host.Run("LevelSelect", "set", "StarController.showStar=2");
        // Changed after the scene starts but before its first frame runs, so the layout is
        // computed for a 2560-pixel-wide screen.
        Screen.width = 2560;
        Host.Steps("wait", "0.85");
        AssertRect(0, 0, 128, 64, Texture("TEX_STAR5").pixelInset);
        // At 0.85 s the first star is fully shown while the second is still part-way through its
        // fade, so the stars appear one after another.
        Assert.Equal(1, Texture("TEX_STAR1").color.a);
        Assert.InRange(Texture("TEX_STAR2").color.a, 0.01f, 0.99f);
        Host.Steps("wait", "1");
        // After one more second, star 2 is opaque with x scale 0. Star 3 lies beyond the asked
        // count of 2, so it stays transparent at scale 0.1.
        Assert.Equal((1f, 0f), (Texture("TEX_STAR2").color.a, Find("TEX_STAR2").transform.localScale.x));
        Assert.Equal((0f, 0.1f), (Texture("TEX_STAR3").color.a, Find("TEX_STAR3").transform.localScale.x));
    }

    [Fact]
    public void LevelSelectAnimatesNoStarForACountOutsideOneToFive()
    {
        // 6 is outside 1 to 5, so even after two seconds the first star must still be fully
        // transparent.
        Host.Run("LevelSelect", "set", "StarController.showStar=6", "wait", "2");
        Assert.Equal(0, Texture("TEX_STAR1").color.a);
    }

    [Fact]
    public void EachSelectionSoundPlaysItsClipOnTheOneSource()
    {
        // The short wait lets the scene's scripts set up bikeSelSound.mee before the test calls it
        // directly.
        Host.Run("MenuNew", "wait", "0.1");
        var source = Find("bikeSelSound").audio;
        Assert.False(source.isPlaying);
        bikeSelSound.mee.playBikeSound();
        Assert.Equal("nextBike", source.clip.name);
        bikeSelSound.mee.playLevelSound();
        Assert.Equal("nextLevel", source.clip.name);
        bikeSelSound.mee.playTitleFadeOffSound();
        Assert.Equal("titleFadeOff", source.clip.name);
        // Each call swaps the clip on the same AudioSource, and the last clip is still playing.
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void ASavePointShowsThenHidesTheNoticeOnlyOnce()
    {
        camer.savePoint1 = true;
        // The camera flags start false, so the asserts below show that the save point itself sets
        // them. savePoint1 starts true so the next assert can see the level clear it.
        CameraAnimScript.playCameraAnim = CameraAnimScript.cameraAnimCompleted = false;
        Host.Run("GameLevel_2", "wait", "1");
        var notice = Texture("savePointText");
        Assert.False(camer.savePoint1);
        Assert.Equal(0, notice.color.a);
        // Two and a half seconds after the bike enters SavePoint1, the notice has faded in to
        // alpha 1 and moved up to y 0.1.
        Host.Steps("enter", "bike", "SavePoint1", "wait", "2.5");
        Assert.True(camer.savePoint1 && CameraAnimScript.playCameraAnim && CameraAnimScript.cameraAnimCompleted);
        Assert.Equal((1f, 0.1f), (notice.color.a, notice.transform.position.y));
        Host.Steps("wait", "4");
        Assert.Equal((0f, 0f), (notice.color.a, notice.transform.position.y));
        // A second entry into the same point must leave the notice hidden.
        Host.Steps("enter", "bike", "SavePoint1", "wait", "2.5");
        Assert.Equal(0, notice.color.a);
    }

    [Fact]
    public void EnteringTheCircleSetsItsFlagForThreeSeconds()
    {
        // The flag is checked at 2.9 s after entry and again at 3.1 s, which brackets the
        // three-second window on both sides.
        Host.Run("GameLevel_3", "wait", "0.1", "enter", "bike", "circle", "wait", "2.9");
        Assert.True(camTrigger.iscirclepoint);
        Host.Steps("wait", "0.2");
        Assert.False(camTrigger.iscirclepoint);
    }

    [Fact]
    public void TheMenuBikeTurnsByItsAnglesEachFrame()
    {
        // 60 frames of 2 degrees: 120 degrees around y.
        Host.Run("MenuNew", "set", "carRevolveAnim.y=2", "wait", "1");
        var turn = Find("menuBike").transform.rotation;
        // A rotation of angle a about y is the quaternion (0, sin(a/2), 0, cos(a/2)). For a = 120
        // degrees that is (0, sin 60°, 0, 0.5).
        Assert.Equal(new[] { 0, Math.Sin(Math.PI / 3), 0, 0.5 }, new double[] { turn.x, turn.y, turn.z, turn.w }, (a, b) => Math.Abs(a - b) < 0.001);
    }

    [Fact]
    public void AWheelAtTheFinishUnlocksTheNextLevelASecondLaterWithTheSecondsPlayed()
    {
        destinationCheck.levelsUnlocked = 1;
        destinationCheck.totalSeconds = 0;
        // Forty-five seconds of play, then a wheel reaches the finish. At 0.9 s later the level
        // has not changed yet.
        Host.Run("GameLevel_4", "wait", "45", "enter", "front wheel", "finish", "wait", "0.9");
        Assert.Equal("GameLevel_4", Level);
        Host.Steps("wait", "0.2");
        // By 1.1 s the level has switched. 5 is the level after level 4, and 46 is the 45 s waited
        // plus about one second before the switch.
        Assert.Equal(("LevelComplete", 5, 46), (Level, destinationCheck.levelsUnlocked, destinationCheck.totalSeconds));
        // Replaying an earlier level keeps the later levels unlocked.
        Host.Run("GameLevel_2", "wait", "1", "enter", "front wheel", "finish", "wait", "1.5");
        Assert.Equal(5, destinationCheck.levelsUnlocked);
    }

    [Fact]
    public void TheLastLevelGoesToTheVictoryScreenWhichRatesItsOwnTime()
    {
        destinationCheck.totalSeconds = 0;
        gameWin.levelscore = 0;
        Host.Run("GameLevel_15", "wait", "45", "enter", "rear wheel", "finish", "wait", "1.5");
        // 46 seconds lies between the 30 s and 50 s rows of the theory below, so the score is 400.
        // The level unlocked after level 15 is 16.
        Assert.Equal(("gameWin", 46, 400, 16), (Level, destinationCheck.totalSeconds, gameWin.levelscore, gameWin.unlocklevel));
    }

    [Fact]
    public void AnythingElseAtTheFinishLoadsNothing()
    {
        // Only a wheel counts at the finish: the bike body entering it leaves the level unchanged
        // after two seconds.
        Host.Run("GameLevel_4", "wait", "0.1", "enter", "bike", "finish", "wait", "2");
        Assert.Equal("GameLevel_4", Level);
    }

    [Fact]
    public void PauseButtonsAreSizedFromTheScreenWidthAndCentredOverAFullScreenBackground()
    {
        Host.Run("GameLevel_1");
        Screen.width = 1920;
        Host.Steps("wait", "0.1");
        AssertRect(-150, -75, 300, 150, Texture("resume").pixelInset);
        // At a width of 1920 the resume button is 300 by 150 and centred on the origin, and the
        // background spans the full width.
        AssertRect(-960, -400, 1920, 800, Texture("pauseBg").pixelInset);
    }

    [Theory]
    [InlineData(29, 500)]
    [InlineData(30, 400)]
    [InlineData(50, 300)]
    [InlineData(80, 200)]
    [InlineData(120, 100)]
    public void TheVictoryScreenScoresEachTimeBand(int seconds, int score)
    {
        // Reset so a score left by an earlier test cannot leak into the label.
        gameWin.levelscore = 0;
        Host.Run("gameWin", "set", "destinationCheck.totalSeconds=" + seconds, "wait", "0.1");
        // The first GUI label drawn holds the score rated from the time.
        Assert.Equal(score.ToString(), GUI.labels[0].text);
    }

    [Fact]
    public void TheVictoryScreenShowsTheSavedScoreAndAnInterstitialAfterOnePointEightSeconds()
    {
        Host.Run("gameWin", "pref", "Score=1200", "wait", "1.7");
        // The saved Score is shown as the second label.
        Assert.Equal("1200", GUI.labels[1].text);
        Assert.Empty(AdNetwork.interstitials);
        Host.Steps("wait", "0.2");
        // The interstitial is asked for between 1.7 s and 1.9 s, once, with the level-complete
        // page.
        Assert.Equal(new[] { gameConfigs.LEVELCOMPLETE_page }, AdNetwork.interstitials);
    }

    [Fact]
    public void TheVictoryScreenShowsNoInterstitialOnceNoAdsIsBought()
    {
        Host.Run("gameWin", "pref", "NoAdsDone=true", "wait", "2");
        Assert.Empty(AdNetwork.interstitials);
    }

    [Fact]
    public void HomeAndReplayGoThroughTheLoadingSceneToTheMenu()
    {
        // Both flags are set to the opposite of what Home must leave, so the assert below shows
        // that Home changed them.
        selectedBikeData.cameFromLevelCompeter = false;
        CameraAnimScript.playCameraAnim = true;
        // The click at (1000, 740) goes to LoadingScene with MenuNew as its target and clears both
        // flags. After one more short wait the menu itself is loaded.
        Host.Run("gameWin", "wait", "2", "click", "1000", "740");
        Assert.Equal(("LoadingScene", "MenuNew", false, false), (Level, Loading.levelName, selectedBikeData.cameFromLevelCompeter, CameraAnimScript.playCameraAnim));
        Host.Steps("wait", "0.1");
        Assert.Equal("MenuNew", Level);
        // The click at (1000, 40) also goes through LoadingScene but sets cameFromLevelCompeter.
        Host.Run("gameWin", "wait", "2", "click", "1000", "40");
        Assert.Equal(("LoadingScene", true), (Level, selectedBikeData.cameFromLevelCompeter));
    }

    [Fact]
    public void MoreGamesAndShareOpenTheirPages()
    {
        // More games is clicked first, then share, and the URLs are expected in that order.
        Host.Run("gameWin", "wait", "2", "click", "700", "40", "click", "600", "240");
        Assert.Equal(new[] { "https://example.com/more-games",
            "https://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.example.game" }, Application.openedURLs);
    }

    [Fact]
    public void VictoryScreenClicksAreIgnoredWhileMoreGamesShows()
    {
        WebViewTest.ismoreGamesShowing = true;
        Host.Run("gameWin", "wait", "2", "click", "1000", "740");
        // Cleared before asserting, so a failed assert cannot leave the flag set for later tests.
        WebViewTest.ismoreGamesShowing = false;
        Assert.Equal("gameWin", Level);
    }

    [Fact]
    public void TheLoadingScreenFillsTheScreenAndLoadsTheAskedLevel()
    {
        Host.Run("LoadingScene", "set", "Loading.levelName=LevelSelect");
        var background = Texture("Loading");
        var text = Texture("LoadingText");
        Host.Steps("wait", "0.01");
        AssertRect(0, 0, 1280, 800, background.pixelInset);
        AssertRect(0, 16, 426, 53, text.pixelInset);
        // One frame of 0.01 s is enough for the background and text to be laid out and for the
        // asked level to load.
        Assert.Equal("LevelSelect", Level);
    }

    [Fact]
    public void TheLoadingLabelBlinksEveryInterval()
    {
        Host.Run("LoadingScene");
        // Switching the loader off before any frame runs keeps the scene in place, so only the
        // label's blinking is observed.
        Find("loader").SetActive(false);
        var label = Find("flashingLabel");
        // The label is visible at 0.45 s, hidden by 0.55 s and visible again by 1.05 s, a toggle
        // about every half second.
        Host.Steps("wait", "0.45");
        Assert.True(label.activeSelf);
        Host.Steps("wait", "0.1");
        Assert.False(label.activeSelf);
        Host.Steps("wait", "0.5");
        Assert.True(label.activeSelf);
    }

    [Fact]
    public void HelpAndPromoAreLaidOutFromTheScreen()
    {
        Host.Run("GameLevel_1", "wait", "0.1");
        AssertRect(-102.4f, -320, 1600, 1142.857f, Texture("helpClose").pixelInset);
        Host.Run("MenuNew", "wait", "0.1");
        AssertRect(0, 0, 640, 320, Texture("promo").pixelInset);
    }

    [Fact]
    public void TheMoreGamesStripShowsThePngReadFromAFileAddress()
    {
        Host.Run("MenuNew", "set", "mGamesStrip.gameImg=" + new Uri(Path.GetFullPath("strip.png")), "wait", "0.5");
        var texture = Texture("moreGamesStrip").texture;
        Assert.Equal((64, 32), (texture.width, texture.height));
    }

    [Fact]
    public void ThePadSetsTheFlagOfEachBoxTouchedAndNoTouchClearsThem()
    {
        // The three touch steps each land in one pad box, and all three flags are set together.
        Host.Run("GameLevel_1", "wait", "0.1", "touch", "200", "150", "touch", "500", "150", "touch", "650", "150");
        Assert.True(multipletouch.acc && multipletouch.left && multipletouch.right);
        // A frame with no touches clears every flag.
        Host.Steps("wait", "0.02");
        Assert.False(multipletouch.acc || multipletouch.left || multipletouch.right);
        // A finger lifted from Left clears it while another still holds Accelarate.
        Touch At(float x, TouchPhase phase) => new Touch { position = new Vector2(x, 150), phase = phase };
        Input.touches = new[] { At(200, TouchPhase.Began), At(500, TouchPhase.Began) };
        // Input.touches is set by hand here so the phases can be chosen. Each Engine.Frame runs
        // one frame with those touches.
        Engine.Frame();
        Input.touches = new[] { At(200, TouchPhase.Stationary), At(500, TouchPhase.Ended) };
        Engine.Frame();
        Assert.True(multipletouch.acc && !multipletouch.left);
    }

    [Fact]
    public void DriveButtonsSetTheirFlagForTheFrameOfATouchAClickOrAKey()
    {
        Host.Run("GameLevel_1");
        Screen.width = 1920;
        Host.Steps("touch", "1750", "450");
        Assert.Equal(160, Texture("Drive").pixelInset.width);
        Assert.True(multitouchdemo.accelG);
        // The click sets Left, and accelG from the earlier touch is already clear, so these flags
        // last only one frame.
        Host.Steps("click", "1200", "450");
        Assert.True(multitouchdemo.Left);
        Assert.False(multitouchdemo.accelG);
        // Holding the key for 0.02 s sets Right. The next 0.02 s without the key clears it.
        Host.Steps("key", "RightArrow", "0.02");
        Assert.True(multitouchdemo.Right);
        Host.Steps("wait", "0.02");
        Assert.False(multitouchdemo.Right);
    }

    [Fact]
    public void DriveClicksAreIgnoredWhileMoreGamesShows()
    {
        WebViewTest.ismoreGamesShowing = true;
        Host.Run("GameLevel_1", "wait", "0.1", "click", "800", "450");
        WebViewTest.ismoreGamesShowing = false;
        Assert.False(multitouchdemo.Left);
    }

    [Fact]
    public void OwnedProductsSavedInPrefsHideTheirLocksAtStart()
    {
        // No-ads and every bike are saved as owned, but no level unlock is, so only the third lock
        // remains.
        Host.Run("MenuNew", "pref", "NoAdsDone=true", "pref", "Bike2UnLocked=true", "pref", "Bike3UnLocked=true", "pref", "Bike4UnLocked=true",
            "pref", "Bike5UnLocked=true", "pref", "Bike6UnLocked=true", "pref", "Bike7UnLocked=true", "pref", "Bike8UnLocked=true", "wait", "0.1");
        Assert.Null(Find("Storerebuy1"));
        Assert.Null(Find("Storerebuy2"));
        Assert.NotNull(Find("Storerebuy3"));
    }

    [Fact]
    public void AnUnpaidPurchaseKeepsTheLockAndAsksTheInventoryAgain()
    {
        // This purchase is not paid, so the no-ads lock stays visible.
        Host.Run("MenuNew", "wait", "0.1", "click", "200", "100");
        var noAds = Find("Storerebuy1");
        Assert.True(noAds.activeSelf);
        // Saved as an earlier purchase would be: only asking the inventory again checks the locks.
        PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
        // The click at (600, 100) asks the inventory again, which reads the saved pref and hides
        // the lock.
        Host.Steps("click", "600", "100");
        Assert.False(noAds.activeSelf);
    }

    [Fact]
    public void ABoughtProductSavesItsUnlocksAndHidesItsLock()
    {
        Host.Run("MenuNew", "wait", "0.1");
        var (noAds, bikes, levels) = (Find("Storerebuy1"), Find("Storerebuy2"), Find("Storerebuy3"));
        // Marks the combined bikes-and-levels product as bought before its button is clicked.
        GoogleIAB.bought.Add("com.obrono.stuntzone.unlockallbikesandlevels");
        Host.Steps("click", "1000", "100");
        // Buying it saves 15 unlocked levels and the last bike. The no-ads lock stays, while the
        // bike and level locks hide.
        Assert.Equal((15, "true"), (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs), PlayerPrefs.GetString(GameEnums.Bike8UnLocked)));
        Assert.Equal((true, false, false), (noAds.activeSelf, bikes.activeSelf, levels.activeSelf));
    }

    [Fact]
    public void LeanButtonsHoldTheirFlagWhilePressed()
    {
        // Each flag holds while its button is pressed and clears on release.
        Host.Run("GameLevel_1", "wait", "0.1", "press", "leanLeft", "press", "leanRight");
        Assert.True(tiltleft.leftrot && tiltrigth.rightrot);
        Host.Steps("release", "leanLeft", "release", "leanRight");
        Assert.False(tiltleft.leftrot || tiltrigth.rightrot);
    }

    [Fact]
    public void TheCarrierRaisesItsBackGateRisesToItsTopAndOpensItsFrontGateOnce()
    {
        // Both wheels touch the carrier. At 1.9 s the back gate is still at 0, and by 2.3 s it has
        // risen to 2.
        Host.Run("GameLevel_1", "wait", "0.1", "hit", "front wheel", "truckCarrier", "hit", "rear wheel", "truckCarrier", "wait", "1.9");
        var (back, front, carrier) = (Find("backGate").transform, Find("frontGate").transform, Find("truckCarrier").transform);
        Assert.Equal(0, back.position.y);
        Host.Steps("wait", "0.4");
        Assert.Equal(2, back.position.y);
        Host.Steps("wait", "2");
        // Two seconds later the carrier is above 5 and the front gate has opened to -2.
        Assert.True(carrier.position.y > 5);
        Assert.Equal(-2, front.position.y);
        Host.Steps("wait", "3");
        // Three more seconds leave the front gate at -2, so it opens only once.
        Assert.Equal(-2, front.position.y);
    }
}
