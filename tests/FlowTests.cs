// Jobs 1-7: game flow and GameController.
using UnityEngine;
using Xunit;

public class FlowTests
{
    [Fact]
    public void LogoScreenZoomsByFrameAndLoadsTheMenuAtFrame1000OrOnATap()
    {
        Play.Fresh();
        // Darkening is switched on first, so the check after 30 frames shows the logo screen
        // turning it off. The orthographic size is then expected at 90.
        iPhoneSettings.screenCanDarken = true;
        Host.LoadLevel("logoscreen");
        Play.Frames(30);
        Assert.False(iPhoneSettings.screenCanDarken);
        Assert.Equal(90, Play.Get<Camera>("Main Camera").orthographicSize);
        // A mouse press is expected to load the menu on the very next frame.
        Host.MouseDown(0);
        Play.Frames(1);
        Assert.Equal("mainscreen", Host.Scene);

        // Reloading starts the count again. The size is 8 at frame 600 and 67 at frame 999, and
        // the scene changes only on frame 1000.
        Host.LoadLevel("logoscreen");
        Play.Frames(600);
        Assert.Equal(8, Play.Get<Camera>("Main Camera").orthographicSize);
        Play.Frames(399);
        Assert.Equal(67, Play.Get<Camera>("Main Camera").orthographicSize);
        Assert.Equal("logoscreen", Host.Scene);
        Play.Frames(1);
        Assert.Equal("mainscreen", Host.Scene);
    }

    [Fact]
    public void IntroScreenPlaysTurnsSlidesAndOnFire1SetsEastLevel1()
    {
        Play.Fresh();
        GameController.ActualWorld = 0;
        Host.LoadLevel("introscreen");
        Play.Frames(200);
        Assert.True(Play.Get<AudioSource>("GameControllerObj").isPlaying);
        Assert.True(Play.Find("player").transform.eulerAngles.y < 360 - 10);
        // The expected light x is 0.1 times 141 plus 0.05 times 49, that is 14.1 + 2.45 = 16.55,
        // compared to two decimal places.
        Assert.Equal(0.1f * 141 + 0.05f * 49, Play.Find("IntroLight").transform.position.x, 2);
        // Holding Fire1 is expected to set world 3 and level 1 and pass through DummyScene, which
        // one frame later opens Level01_East. World 3 is East in WorldStrings.
        Host.Hold("Fire1", true);
        Play.Frames(1);
        Assert.Equal(3, GameController.ActualWorld);
        Assert.Equal(1, GameController.ActualLevel);
        Assert.Equal("DummyScene", Host.Scene);
        Play.Frames(1);
        Assert.Equal("Level01_East", Host.Scene);
    }

    [Fact]
    public void IntroScreenLoadsDummySceneAfterFrame750()
    {
        Play.Fresh();
        Host.LoadLevel("introscreen");
        // After 750 frames the intro is still showing; frame 751 loads DummyScene.
        Play.Frames(750);
        Assert.Equal("introscreen", Host.Scene);
        Play.Frames(1);
        Assert.Equal("DummyScene", Host.Scene);
    }

    /// <summary>
    /// Level scenes are named Level, the level in two digits, an underscore and the world name. So
    /// level 6 in world 1 is Level06_West, and level 12 in world 2 is Level12_North.
    /// </summary>
    [Theory]
    [InlineData("DummyScene", 6, 1, "Level06_West")]
    [InlineData("DummyScene", 12, 2, "Level12_North")]
    [InlineData("DummyMenu", 1, 1, "mainscreen")]
    [InlineData("DummyTutorial", 1, 1, "tutorial")]
    public void RoutingScenesLoadTheirTarget(string router, int level, int world, string target)
    {
        Play.Fresh();
        Play.Controller();
        GameController.ActualLevel = level;
        GameController.ActualWorld = world;
        Host.LoadLevel(router);
        Play.Frames(1);
        Assert.Equal(target, Host.Scene);
    }
}

public class GameControllerTests
{
    [Fact]
    public void FirstLaunchWritesDefaultsAndALaterLaunchReadsThemBack()
    {
        Play.Fresh();
        GameController gc = Play.Controller();
        // A first launch is expected to store defaults, such as 30 under Sensit and 100 under
        // NumSvL, and to record an init call on the facade.
        Assert.Equal(1, PlayerPrefs.GetInt("FirstLaunch"));
        Assert.Equal(30, PlayerPrefs.GetFloat("Sensit"));
        Assert.Equal(100, PlayerPrefs.GetInt("NumSvL"));
        Assert.Equal("Network not reachable", PlayerPrefs.GetString("Item9Title"));
        Assert.Equal("NA", GameController.priceShopItems[0]);
        Assert.Equal("East", GameController.WorldStrings[3]);
        Assert.Equal(1, gc.multipw);
        Assert.Equal(7, GameController.loginOffset);
        Assert.Contains("Init Mad O Ball 3D Zero", ((OpenFeintFacade)GameController.openFeint).Calls);

        Host.LoadLevel("DummyMenu");
        Assert.NotNull(Play.Find("GameControllerObj"));

        GameController.Sensib = 45;
        GameController.HydrogenLeft = 60;
        // Quit writes the current Sensib and HydrogenLeft back to Sensit and NumSvL and records
        // Dispose on the facade.
        Host.Quit();
        Assert.Equal(45, PlayerPrefs.GetFloat("Sensit"));
        Assert.Equal(60, PlayerPrefs.GetInt("NumSvL"));
        Assert.Contains("Dispose", ((OpenFeintFacade)GameController.openFeint).Calls);

        // The statics are reset to their defaults after clearing the scene. That way the 45 and 60
        // read next can only come from the stored prefs.
        Host.Clear();
        GameController.Sensib = 30;
        GameController.HydrogenLeft = 100;
        Play.Controller();
        Assert.Equal(1, GameController.FirstLaunch);
        Assert.Equal(45, GameController.Sensib);
        Assert.Equal(60, GameController.HydrogenLeft);
    }

    /// <summary>
    /// Each expected multipw equals the width over 480: 800/480 = 1.666, 1024/480 = 2.1333 and
    /// 480/480 = 1.
    /// </summary>
    [Theory]
    [InlineData(800, 480, true, false, 1.666f, 2)]
    [InlineData(1024, 768, false, true, 2.1333f, 4)]
    [InlineData(480, 320, false, false, 1f, 7)]
    public void DeviceClassComesFromTheScreenSizeOnAndroid(int width, int height, bool fourthGen, bool iPad, float multipw, int loginOffset)
    {
        Play.Fresh(RuntimePlatform.Android, width, height);
        GameController gc = Play.Controller();
        Assert.Equal(fourthGen, GameController.fourthGen);
        Assert.Equal(iPad, GameController.oniPad);
        Assert.Equal(multipw, gc.multipw);
        Assert.Equal(loginOffset, GameController.loginOffset);
    }

    [Fact]
    public void OffAndroidThereIsNoOpenFeintAndNoDeviceClass()
    {
        Play.Fresh(RuntimePlatform.WindowsPlayer, 1024, 768);
        Play.Controller();
        // Off Android no facade is made, and quitting leaves NumSvL at its default of 100.
        Assert.Null(GameController.openFeint);
        Assert.False(GameController.oniPad);
        Host.Quit();
        Assert.Equal(100, PlayerPrefs.GetInt("NumSvL"));
    }

    /// <summary>
    /// Each entry ends in % and holds a name, a time and a rank separated by commas. The third name
    /// is longer than the list column, and its time is negative.
    /// </summary>
    const string Scores = "alice,1'02''.00,1%bob,0'58''.50,12%averyveryverylongname,-0'01''.00,345%";

    [Fact]
    public void ScoresForThisTrackGiveTheListsThePlayersRankAndTheLeader()
    {
        Play.Fresh();
        GameController gc = Play.Controller();
        GameController.OFplayername = "bob";
        gc.MyScoresResultHandler(Scores, GameController.OFLBcode[0][3]);
        // Rank and dot are padded to five characters and names to twelve, with longer names cut to
        // eleven characters plus "..". Times are right-aligned to ten, so the negative time has no
        // leading space.
        Assert.Equal("1.   alice       \n12.  bob         \n345. averyveryve..\n", GameController.longString);
        Assert.Equal(" 1'02''.00\n 0'58''.50\n-0'01''.00\n", GameController.shortString);
        // Bob's entry, matched by OFplayername, gives the rank and score; the first entry gives
        // the leader.
        Assert.Equal(12, GameController.PlayerRank);
        Assert.Equal("0'58''.50", GameController.PlayerScore);
        Assert.Equal("alice       ", GameController.firstOnActualTrackName);
        Assert.Equal("1'02''.00", GameController.firstOnActualTrackScore);
    }

    [Fact]
    public void TheGlobalBoardSetsTheGlobalRankAndAnotherBoardWaits()
    {
        Play.Fresh();
        GameController gc = Play.Controller();
        GameController.OFplayername = "bob";
        GameController.PlayerRank = 0;
        // Board 106664 sets only the global rank and leaves PlayerRank at 0. An unknown board such
        // as 999 puts the lists back to their waiting text.
        gc.MyScoresResultHandler(Scores, "106664");
        Assert.Equal(12, GameController.PlayerGlobalRank);
        Assert.Equal(0, GameController.PlayerRank);
        gc.MyScoresResultHandler(Scores, "999");
        Assert.Equal("Downloading data...", GameController.longString);
        Assert.Equal(string.Empty, GameController.shortString);
    }

    [Fact]
    public void LoginAndFailureHandlers()
    {
        Play.Fresh(RuntimePlatform.Android, 800, 480);
        GameController gc = Play.Controller();
        gc.MyScoresFailedHandler(false);
        Assert.Equal("Oops, Retrival failed", GameController.longString);
        // On an 800x480 screen, logging in changes loginOffset from 2 to -10. The user login
        // handler then resets the global rank and the image link.
        gc.TheUserLogInHandler("u1");
        Assert.True(GameController.OFLoggedIn);
        Assert.Equal(-10, GameController.loginOffset);
        GameController.PlayerGlobalRank = 5;
        gc.MyUserLogInHandler("u1");
        Assert.Equal(0, GameController.PlayerGlobalRank);
        Assert.Equal(string.Empty, GameController.UserImageUrl);
        GameController.OFLoggedIn = false;
    }

    /// <summary>
    /// In the first row, 10000 - 9495 = 505 shows as 5.05 seconds. In the last row, 123456 splits
    /// into 12, 34 and 56.
    /// </summary>
    [Theory]
    [InlineData("9495", 10000, "0'5''.05")]
    [InlineData("1500", 10000, "1'25''.00")]
    [InlineData("500", 20000, "2'35''.00")]
    [InlineData("0", 123456, "12'34''.56")]
    public void ConvertScore2TimeTurnsTheMarginIntoTimeText(string score, int target, string time)
    {
        Play.Fresh();
        Assert.Equal(time, Play.Controller().ConvertScore2Time(score, target));
    }

    [Fact]
    public void CalibrationMakesTheHeldPoseFlatAndFlagsAFaceDownDevice()
    {
        Play.Fresh();
        GameController gc = Play.Controller();
        // (0.5, 0, -0.866) is a unit vector tilted 30 degrees from the flat reading (0, 0, -1).
        // Calibrating on it makes the same reading come back flat, and the _m1 pair is checked the
        // same way.
        Vector3 tilted = new Vector3(0.5f, 0, -0.866f);
        Host.Acceleration = tilted;
        gc.CalibrateAccelerometer();
        Assert.False(GameController.invertedZ);
        Vector3 flat = gc.FixAcceleration(tilted);
        Assert.Equal(0, flat.x, 3);
        Assert.Equal(-1, flat.z, 3);
        gc.CalibrateAccelerometer_m1();
        Assert.Equal(-1, gc.FixAcceleration_m1(tilted).z, 3);

        // A reading with positive z, the device face down, sets invertedZ.
        Host.Acceleration = new Vector3(0.1f, 0, 0.995f);
        gc.CalibrateAccelerometer();
        Assert.True(GameController.invertedZ);
    }
}
