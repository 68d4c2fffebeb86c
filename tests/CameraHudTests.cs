// Jobs 28-36: cameras, followers and the HUD.
using UnityEngine;
using Xunit;

public class CameraTests
{
    /// <summary>
    /// Each row pairs a screen size with the gauge x, field of view and checkpoint z that the
    /// layout should give. Only the 1024x768 row expects a field of view other than 60.
    /// </summary>
    [Theory]
    [InlineData(480, 320, -0.65f, 60, 0.633f)]
    [InlineData(800, 480, -0.667f, 60, 0.833f)]
    [InlineData(1024, 768, -0.87f, 75, 1f)]
    public void TheFollowCameraSetsTheDeviceLayout(int width, int height, float gaugeX, float fieldOfView, float checkpointZ)
    {
        Play.Fresh(RuntimePlatform.Android, width, height);
        Play.Level();
        GameObject camera = Play.Find("Main Camera");
        Assert.True(camera.audio.isPlaying);
        Assert.Equal(0.5f, camera.audio.volume);
        // The gauge is parented to the camera, so the x checked next is relative to it. The third
        // argument makes xUnit round both values to four decimal places before comparing.
        Assert.Same(camera.transform, SpecialFollow.hlevelgui.transform.parent);
        Assert.Equal(gaugeX, SpecialFollow.hlevelgui.transform.localPosition.x, 4);
        Assert.Equal(fieldOfView, camera.camera.fieldOfView);
        Assert.Equal(checkpointZ, Play.Find("GUIFcheckpoint").transform.localPosition.z, 4);
    }

    [Fact]
    public void TheFollowCameraRisesWithAltezzaAndSpinAndLooksAtTheBall()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        Transform camera = Play.Find("Main Camera").transform;
        player.transform.position = new Vector3(3, 5, 7);
        player.rigidbody.angularVelocity = new Vector3(2, 0, 2);
        Play.Frames(400);
        // The expected height is the ball's y of 5 plus 2 plus 4 times 0.06, about 7.24. The x and
        // z equal the ball's, and a forward.y of -1 means the camera looks straight down on the
        // ball.
        Assert.Equal(5 + 2 + 4 * 0.06f, camera.position.y, 2);
        Assert.Equal(3, camera.position.x, 3);
        Assert.Equal(7, camera.position.z, 3);
        Assert.Equal(-1, camera.forward.y, 3);
    }

    [Fact]
    public void CameraZonesChangeHeightAndDistanceWhileTheBallIsInside()
    {
        Play.Fresh();
        GameController.CameraTiltBolInt = 0;
        GameObject player = Play.Spawned();
        GameObject zone = new GameObject("CameraZone");
        zone.AddComponent<CameraTrigger>().distanceChange = 4;
        GameObject mill = new GameObject("MillZone");
        mill.AddComponent<MillCameraTrigger>().distanceChange = 2.5f;
        Play.Frames(1);
        // The two-argument calls are the entering counterpart of the "Exit" calls. Entering a zone
        // whose distanceChange is 4 is expected to lift altezza to 6, and leaving it restores 3
        // and 0.
        Host.Trigger(zone, player);
        Assert.Equal(6, SpecialFollow.altezza);
        Play.Frames(1);
        Assert.Equal(4, Play.Find("Main Camera").transform.position.x, 3);
        Host.Trigger(zone, player, "Exit");
        Assert.Equal(3, SpecialFollow.altezza);
        Assert.Equal(0, SpecialFollow.distanza);
        // The ball is placed at x -2.5, so the camera x read after the next frame is the ball's
        // -2.5 plus the mill's distanza of 2.5, which gives 0. Leaving the mill zone then gives
        // altezza 2, not 3.
        player.transform.position = new Vector3(-2.5f, 1, 0);
        Host.Trigger(mill, player);
        Assert.Equal(3, SpecialFollow.altezza);
        Assert.Equal(2.5f, SpecialFollow.distanza);
        Play.Frames(1);
        Assert.Equal(0, Play.Find("Main Camera").transform.position.x, 3);
        Host.Trigger(mill, player, "Exit");
        Assert.Equal(2, SpecialFollow.altezza);
        Assert.Equal(0, SpecialFollow.distanza);
    }

    [Fact]
    public void SmoothFollowKeepsBehindAndAboveTheTarget()
    {
        Play.Fresh();
        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(0, 1, 20);
        SmoothFollow follow = new GameObject("Camera").AddComponent<SmoothFollow>();
        follow.target = target.transform;
        Play.Frames(300);
        // The expected pose is 10 units behind and 5 above the target at (0, 1, 20). Forward is
        // the normalized (0, -5, 10), which is the step from (0, 6, 10) to the target, so the
        // camera faces it.
        Assert.Equal(0, Vector3.Distance(new Vector3(0, 6, 10), follow.transform.position), 2);
        Assert.Equal(0, Vector3.Distance(new Vector3(0, -5, 10).normalized, follow.transform.forward), 2);
    }

    [Fact]
    public void FollowersKeepToTheBallAndTheSkyboxToTheCamera()
    {
        Play.Fresh(RuntimePlatform.Android, 1024, 768);
        GameController.ActualWorld = 4;
        GameObject player = Play.Spawned("Level01_OuterSpace");
        player.transform.position = new Vector3(2, 3, 4);
        Play.Frames(1);
        // The light is expected 2.237 above the ball at (2, 3, 4) and the blob shadow 1.0507 above
        // it, with x and z unchanged. The skybox is found under its instantiated name, with
        // "(Clone)" added.
        Assert.Equal(new Vector3(2, 5.237f, 4), Play.Find("Directional light").transform.position);
        Assert.Equal(new Vector3(2, 4.0507f, 4), Play.Find("BlobShadow").transform.position);
        Assert.Equal(Play.Find("Main Camera").transform.position, Play.Find("bSkybox_ipad(Clone)").transform.position);
    }
}

public class HudTests
{
    [Fact]
    public void TheHudFadesInAtSpawnAndFadeReversesWithoutAJump()
    {
        Play.Fresh();
        Play.Spawned();
        GUIHUD hud = Play.Get<GUIHUD>("GUIHUD");
        Assert.Equal("redStyle", hud.redStyle.name);
        Assert.Equal("blueStyle", hud.blueStyle.name);
        // The test waits until the fade-in flag clears. The HUD texture then rests at alpha 0.33
        // and the mph gauge at 0.66.
        Play.Until(() => !GUIHUD.fadeIn, 200);
        Assert.Equal(0.33f, hud.guiTexture.color.a);
        Assert.Equal(0.66f, Play.Get<GUITexture>("GUImphg").color.a, 4);
        hud.Fade();
        Play.Frames(50);
        float alpha = hud.guiTexture.color.a;
        Assert.InRange(alpha, 0.05f, 0.3f);
        // After 50 frames of fading out, alpha lies between 0.05 and 0.3. A second Fade turns back
        // from that value: one frame later alpha may rise by at most 0.01 and must not fall, and
        // fadeIn is set again.
        hud.Fade();
        Play.Frames(1);
        Assert.InRange(hud.guiTexture.color.a - alpha, 0f, 0.01f);
        Assert.True(GUIHUD.fadeIn);
    }

    [Fact]
    public void OnAnIPadTheHudTakesTheLargeSkinAndLayout()
    {
        Play.Fresh(RuntimePlatform.Android, 1024, 768);
        Play.Spawned();
        GUIHUD hud = Play.Get<GUIHUD>("GUIHUD");
        // On a 1024x768 Android screen, the red style is the very object at the start of the iPad
        // skin's custom styles.
        Assert.Same(hud.iPadgSkin.customStyles[0], hud.redStyle);
        Assert.Equal(-4, hud.redStyle.overflow.left);
        // The inset starts at x -512, half the 1024-pixel width to the left, and spans the full
        // width.
        Assert.Equal(new Rect(-512, 284, 1024, 98), hud.guiTexture.pixelInset);
        Assert.Equal("maingui", hud.guiTexture.texture.name);
    }

    [Fact]
    public void TheSpeedTextShowsTheSpinFadesAndStops()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GUIText mph = Play.Get<GUIText>("GUImph");
        Assert.Equal(new Vector2(208, -119), mph.pixelOffset);
        player.rigidbody.angularVelocity = new Vector3(3, 1, -2);
        Play.Frames(1);
        Assert.Equal("12", mph.text);
        Play.Until(() => !GUImph.fadeIn, 300);
        Assert.Equal(1, mph.material.color.a);
        GUImph script = Play.Get<GUImph>("GUImph");
        script.Fade();
        Play.Frames(100);
        float alpha = mph.material.color.a;
        script.Fade();
        Play.Frames(1);
        Assert.InRange(mph.material.color.a - alpha, 0f, 0.01f);
        // After StopMph the text keeps its last value, so stopping the ball still leaves 12 on
        // screen.
        script.StopMph();
        player.rigidbody.angularVelocity = Vector3.zero;
        Play.Frames(1);
        Assert.Equal("12", mph.text);
    }

    /// <summary>
    /// Both larger sizes take iPadfont and shift the text by -18 or -16. At 480x320 the default
    /// font and an offset of 0 stay, and the last assert ties the offset to the font choice.
    /// </summary>
    [Theory]
    [InlineData(1024, 768, -18)]
    [InlineData(800, 480, -16)]
    [InlineData(480, 320, 0)]
    public void TheEndTimeTakesTheLargeFontOnLargeDevices(int width, int height, float offsetY)
    {
        Play.Fresh(RuntimePlatform.Android, width, height);
        Play.Controller();
        GameObject text = Scenes.Text("ENDtime");
        GUIEndtime endTime = text.AddComponent<GUIEndtime>();
        endTime.iPadfont = new Font { name = "large" };
        Play.Frames(1);
        Assert.Equal(offsetY, text.guiText.pixelOffset.y);
        Assert.Equal(offsetY != 0, text.guiText.font == endTime.iPadfont);
    }

    /// <summary>
    /// The rows cover the ordinal suffix for 12 and 1, the logged-out strip with no best time, and
    /// the challenge line. That line names sender and player and takes the time stored under
    /// IncomingChallengeTime.
    /// </summary>
    [Theory]
    [InlineData(true, 12, false, "Your rank: 12th Your best: 0'58''.50 WR: 0'40''.00")]
    [InlineData(true, 1, false, "Your rank: 1st Your best: 0'58''.50 WR: 0'40''.00")]
    [InlineData(false, 0, false, "Your rank: Not ranked  WR: 0'40''.00")]
    [InlineData(true, 12, true, "zed vs bob time to beat: 0'45''.10")]
    public void TheRankStripShowsRankBestAndRecordOrTheChallenge(bool loggedIn, int rank, bool challenge, string line)
    {
        Play.Fresh();
        Play.Level();
        GameController.OFLoggedIn = loggedIn;
        GameController.PlayerRank = rank;
        GameController.ChallengeActive = challenge;
        GameController.PlayerScore = "0'58''.50";
        GameController.firstOnActualTrackScore = "0'40''.00";
        GameController.ChallengeSender = "zed";
        GameController.OFplayername = "bob";
        PlayerPrefs.SetString("IncomingChallengeTime", "0'45''.10");
        Play.Frames(25);
        Assert.Equal(line, Play.Get<GUIText>("GUIfps").text);
    }

    [Fact]
    public void TheSteeringDebugTextShowsDir()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GameObject text = Scenes.Text("Score");
        text.AddComponent<scoreGUI>().theplayerobj = player.transform;
        // Tilt is given as a device acceleration and read back, after 100 frames, as the dir x and
        // z shown in the debug text.
        Host.Acceleration = new Vector3(-0.5f, -0.5f, -0.7f);
        Play.Frames(100);
        Assert.Equal("x: 0.225 | z:-0.225", text.guiText.text);
    }

    /// <summary>
    /// Expected x and y are a device base plus dir (0.1, 0, 0.2) times a scale of 64, 128 or 144.
    /// Uninverted rows add 0.1 to x and 0.2 to y; inverted rows add 0.2 to x and subtract 0.1 from
    /// y. The two 800x480 rows start from different bases.
    /// </summary>
    [Theory]
    [InlineData(480, 320, false, 11, 209 + 0.1f * 64, 132 + 0.2f * 64)]
    [InlineData(480, 320, true, 11, 209 + 0.2f * 64, 132 - 0.1f * 64)]
    [InlineData(800, 480, false, 17, 348 + 0.1f * 128, 198 + 0.2f * 128)]
    [InlineData(800, 480, true, 17, 417 + 0.2f * 128, 270 - 0.1f * 128)]
    [InlineData(1024, 768, true, 21, 446 + 0.2f * 144, 312 - 0.1f * 144)]
    public void TheTiltIndicatorFollowsDirPerDevice(int width, int height, bool inverted, float size, float x, float y)
    {
        Play.Fresh(RuntimePlatform.Android, width, height);
        Play.Level();
        RigidController.InvertControls = inverted;
        RigidController.dir = new Vector3(0.1f, 0, 0.2f);
        Play.Frames(1);
        Rect inset = Play.Get<GUITexture>("GUIxz").pixelInset;
        Assert.Equal(size, inset.width);
        Assert.Equal(x, inset.x, 3);
        Assert.Equal(y, inset.y, 3);
    }

    /// <summary>
    /// On Windows at 480x320, gravity x is expected at 0.06 and the indicator moves 64 per unit. On
    /// Android at 854x480, gravity x is -3, the step is 128 and the width is 21.
    /// </summary>
    [Theory]
    [InlineData(RuntimePlatform.WindowsPlayer, 480, 320, 0.2f * 0.3f, -8 + 0.2f * 64, -136 - 0.1f * 64, 11)]
    [InlineData(RuntimePlatform.Android, 854, 480, -0.1f * 30, -8 - 0.1f * 128, -282 + 0.2f * 128, 21)]
    public void TheMenuIndicatorTiltsGravityAndThePlayerCountsItsContacts(RuntimePlatform platform, int width, int height, float gravityX, float x, float y, float size)
    {
        Play.Fresh(platform, width, height);
        Host.Acceleration = new Vector3(0.2f, 0.1f, -0.97f);
        Play.Controller();
        Host.LoadLevel("mainscreen");
        Host.Axis("Mouse X", -0.2f);
        Host.Axis("Mouse Y", 0.1f);
        Play.Frames(2);
        Assert.Equal(gravityX, Physics.gravity.x, 4);
        Rect inset = Play.Get<GUITexture>("GUIpoint").pixelInset;
        Assert.Equal(x, inset.x, 3);
        Assert.Equal(y, inset.y, 3);
        Assert.Equal(size, inset.width);
        GameObject player = Play.Find("Player_tweak");
        GameObject floor = new GameObject("Floor");
        GameObject wall = new GameObject("Wall");
        // Contacts are counted. Leaving the wall while the floor is still touched keeps grounded
        // true, and only leaving the floor as well clears it.
        Host.Collide(player, floor, Vector3.up, "Enter");
        Host.Collide(player, wall, Vector3.left, "Enter");
        Host.Collide(player, wall, Vector3.left, "Exit");
        Assert.True(playermenu.grounded);
        Host.Collide(player, floor, Vector3.up, "Exit");
        Assert.False(playermenu.grounded);
    }
}
