// Jobs 37-49: props, traffic, sprite sheets, editor calls and OpenFeint.
using System;
using UnityEngine;
using Xunit;

public class PropTests
{
    /// <summary>
    /// Builds a mesh with a clip named after it plus "Sound" and places it. The script is added
    /// only after the position and sound are set.
    /// </summary>
    static GameObject Prop(string name, Type script, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = Scenes.Sound(Scenes.Mesh(name), name + "Sound");
        go.transform.position = new Vector3(x, y, z);
        go.AddComponent(script);
        return go;
    }

    /// <summary>
    /// Fetched on every use because each test loads its own player.
    /// </summary>
    static Rigidbody Body { get { return Play.Get<Rigidbody>("Player"); } }


    [Theory]
    [InlineData(typeof(Carousel), 5, 0.5f, 1, 15)]
    [InlineData(typeof(RollingHammer), 5, 0.5f, 1, 15)]
    [InlineData(typeof(wheelRotator), 1, 1, 2, 15)]
    [InlineData(typeof(e), 1, 1, 2, 345)]
    public void HoldingPlatformsTurnAndSlowTheBallWhileItTouches(Type script, float spin, float drag, float angularDrag, float yaw)
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        // The platform gets a ParticleEmitter before the row's script is added.
        GameObject platform = Prop("Platform", typeof(ParticleEmitter));
        platform.AddComponent(script);
        Play.Frames(50);
        Assert.Equal(yaw, platform.transform.eulerAngles.y, 2);
        Host.Collide(player, platform, Vector3.up, "Stay");
        Assert.Equal(spin, Body.maxAngularVelocity);
        Assert.Equal(drag, Body.drag);
        Assert.Equal(angularDrag, Body.angularDrag);
        Host.Collide(player, platform, Vector3.up, "Exit");
        Assert.Equal(17, Body.maxAngularVelocity);
        Assert.Equal(0.05f, Body.drag);
        Assert.Equal(0.5f, Body.angularDrag);
    }

    [Fact]
    public void TheRollingHammersParticlesFollowItsVisibility()
    {
        Play.Fresh();
        Play.Spawned();
        GameObject hammer = Prop("Hammer", typeof(RollingHammer));
        // The sparks sit under the hammer. Hiding the hammer stops both the emission and the
        // script, and showing it restarts both.
        ParticleEmitter particles = new GameObject("Sparks").AddComponent<ParticleEmitter>();
        particles.transform.parent = hammer.transform;
        Play.Frames(1);
        Host.Visible(hammer, false);
        Assert.False(particles.emit || hammer.GetComponent<RollingHammer>().enabled);
        Host.Visible(hammer, true);
        Assert.True(particles.emit && hammer.GetComponent<RollingHammer>().enabled);
    }

    [Fact]
    public void ALiftGoesUpStopsWithAClangAndComesDown()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GameObject lift = Prop("Lift", typeof(LiftMover));
        LiftMover mover = lift.GetComponent<LiftMover>();
        // The top is at y 1. The lift must reach it within 110 frames and clang 2 frames later,
        // with its own audio off.
        mover.ylimitmax = 1;
        mover.ClangSfx = Scenes.Clip("clang");
        Play.Until(() => lift.transform.position.y >= 1, 110);
        Play.Frames(2);
        Assert.Contains("clang", Host.Sounds);
        Assert.False(lift.audio.isPlaying);
        // The lift rests at the top for 148 frames and is below it 2 frames later, with its audio
        // on again.
        Play.Frames(148);
        Assert.True(lift.transform.position.y >= 1);
        Play.Frames(2);
        Assert.True(lift.transform.position.y < 1 && lift.audio.isPlaying);
        // Standing on the lift raises the follow camera to 7 and puts the lift on layer 0. Leaving
        // returns it to layer 10.
        Host.Collide(player, lift, Vector3.up, "Stay");
        Assert.Equal(7, SpecialFollow.altezza);
        Assert.Equal(0, lift.layer);
        Host.Collide(player, lift, Vector3.up, "Exit");
        Assert.Equal(10, lift.layer);
    }

    [Fact]
    public void ATriggerLiftMovesOnlyWhileActivatedAndRestsLongerAtTheTop()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GameObject lift = Prop("Lift", typeof(LiftMoverTrigger));
        lift.GetComponent<LiftMoverTrigger>().ylimitmax = 0.3f;
        // Without the trigger the lift stays at 0. After the trigger it reaches 0.3 within 10
        // frames and caps the ball's spin at 4.
        Play.Frames(10);
        Assert.Equal(0, lift.transform.position.y);
        Host.Trigger(lift, player);
        Assert.Equal(4, Body.maxAngularVelocity);
        Play.Frames(10);
        Assert.Equal(0.3f, lift.transform.position.y, 4);
        // The lift holds the top for about 500 frames before going down. After the exit it stops
        // where it is, and spin goes back to 17.
        Play.Frames(495);
        Assert.True(lift.transform.position.y > 0.2999f);
        Play.Frames(20);
        Assert.True(lift.transform.position.y < 0.29f);
        Host.Trigger(lift, player, "Exit");
        float y = lift.transform.position.y;
        Play.Frames(5);
        Assert.Equal(y, lift.transform.position.y);
        Assert.Equal(17, Body.maxAngularVelocity);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void AnAxisLiftPingPongsAlongXOrZ(int axis)
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GameObject lift = Prop("LiftZX", typeof(LiftMoverZX));
        LiftMoverZX mover = lift.GetComponent<LiftMoverZX>();
        // Axis 0 moves along x and axis 1 along z, between -0.1 and 0.1.
        mover.movaxis = axis;
        mover.limitmin = -0.1f;
        mover.limitmax = 0.1f;
        Play.Frames(15);
        Vector3 p = lift.transform.position, q;
        Play.Frames(1);
        q = lift.transform.position;
        Assert.InRange(axis == 0 ? p.x : p.z, 0, 0.11f);
        // Fifteen frames in, the lift is between 0 and 0.11 and moving 0.01 per frame towards
        // negative.
        Assert.Equal(-0.01f, axis == 0 ? q.x - p.x : q.z - p.z, 4);
        // Standing on the lift sets the camera height to 5 and the ball's drag to 1.
        Host.Collide(player, lift, Vector3.up, "Stay");
        Assert.Equal(5, SpecialFollow.altezza);
        Assert.Equal(1, Body.drag);
    }

    [Fact]
    public void TheMetroMovesWithTheSteeringOnlyWhileThePlayerStandsOnIt()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GameObject metro = Prop("Metro", typeof(LiftMoverZXtrigger));
        LiftMoverZXtrigger train = metro.GetComponent<LiftMoverZXtrigger>();
        train.limitmin = -5;
        train.limitmax = 5;
        GameObject bumper = Prop("Bumper", typeof(metroSponda), 0, 0, 3);
        bumper.transform.parent = metro.transform;
        Host.Acceleration = new Vector3(0, -0.5f, -0.8f);
        // Before the player stands on it, the metro ignores the tilt.
        Play.Frames(100);
        Assert.Equal(0, metro.transform.position.x);
        Host.Collide(player, metro, Vector3.up, "Enter");
        float x = metro.transform.position.x;
        Play.Frames(1);
        // Each frame moves the metro by 0.225 * 10 * 0.02 = 0.045 along x.
        Assert.Equal(x + 0.225f * 10 * 0.02f, metro.transform.position.x, 4);
        // Placed past limitmax 5, one frame brings it back by 0.05 to 5.45. After the exit it
        // stays there.
        metro.transform.position = new Vector3(5.5f, 0, 0);
        Play.Frames(1);
        Assert.Equal(5.45f, metro.transform.position.x, 4);
        Host.Collide(player, metro, Vector3.up, "Exit");
        Play.Frames(1);
        Assert.Equal(5.45f, metro.transform.position.x, 4);
        // With the ball half a unit from the bumper, the speed step is 15, and a hit plays the
        // bumper's sound.
        player.transform.position = bumper.transform.position + new Vector3(0, 0, 0.5f);
        Play.Frames(1);
        Assert.Equal(15, train.speedstep, 4);
        Host.Collide(bumper, player, -Vector3.forward, "Enter");
        Assert.True(bumper.audio.isPlaying);
    }

    [Fact]
    public void AnAvalancheIsReleasedPushesTheBallAndTheSirenFollowsThePoliceCar()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GameObject avalanche = Prop("Avalanche", typeof(SlavinaObject), 0, 10, 30);
        // The clip is named "impact", which is the name the test later looks for in Host.Sounds.
        avalanche.GetComponent<SlavinaObject>().impactSound = Scenes.Clip("impact");
        GameObject trigger = Prop("AvalancheTrigger", typeof(SlavinaTrigger));
        trigger.GetComponent<SlavinaTrigger>().SlavinaObj = avalanche.transform;
        GameObject police = Prop("Police", typeof(PoliceObject), 4, 0, 4);
        GameObject siren = new GameObject("Siren");
        siren.AddComponent<SirenaRotator>().thePula = police.transform;
        Play.Frames(1);
        // Both objects start kinematic. The trigger releases the avalanche at 10 up and plays both
        // sounds.
        Assert.True(avalanche.rigidbody.isKinematic && police.rigidbody.isKinematic);
        Host.Trigger(trigger, player);
        Assert.False(avalanche.rigidbody.isKinematic);
        Assert.Equal(10, avalanche.rigidbody.velocity.y);
        Assert.True(trigger.audio.isPlaying && avalanche.audio.isPlaying);
        Host.Collide(avalanche, player, Vector3.forward, "Enter");
        // A push of 5000 against the ball's mass of 20 gives -250 on z.
        Assert.Equal(-5000 / 20f, Body.velocity.z);
        Assert.Contains("impact", Host.Sounds);
        // Once the car is released, the siren sits 0.33 above the car's position and is turned 10
        // degrees.
        police.rigidbody.isKinematic = false;
        Play.Frames(1);
        Assert.Equal(new Vector3(4, 0.33f, 4), siren.transform.position);
        Assert.Equal(10, siren.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void TheUfoTurnsOnceActivated()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GameObject ufo = Prop("Ufo", typeof(TrigUfo));
        GameObject trigger = new GameObject("UfoTrigger");
        trigger.AddComponent<UfoTrigger>().UfoObj = ufo.transform;
        // Before activation the ufo doesn't turn. After activation, 50 frames turn it 15 degrees,
        // and hiding it disables the script.
        Play.Frames(10);
        Assert.Equal(0, ufo.transform.eulerAngles.y);
        Host.Trigger(trigger, player);
        Assert.True(TrigUfo.activated && ufo.audio.isPlaying);
        Play.Frames(50);
        Assert.Equal(15, ufo.transform.eulerAngles.y, 2);
        Host.Visible(ufo, false);
        Assert.False(ufo.GetComponent<TrigUfo>().enabled);
    }

    [Fact]
    public void TheTeleportHoldsTheBallCountsDownAndMovesBallAndCamera()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GameObject teleport = Prop("Teleport", typeof(Teleport), 0, 0, 60);
        teleport.AddComponent<BoxCollider>().isTrigger = true;
        teleport.GetComponent<Teleport>().destination = new GameObject("Exit").transform;
        teleport.GetComponent<Teleport>().destination.position = new Vector3(50, 0, 50);
        Play.Frames(1);
        player.transform.position = new Vector3(0, 1, 60);
        Body.velocity = new Vector3(0, 0, 9);
        // The teleport holds the ball for 100 Stay calls and moves the camera to (1.5, 6, 60). The
        // next call moves the ball to one unit above the destination and the camera 3.5 above it,
        // then releases the ball.
        for (int i = 0; i < 100; i++) Host.Trigger(teleport, player, "Stay");
        Assert.Equal(Vector3.zero, Body.velocity);
        Assert.True(teleport.audio.isPlaying);
        Assert.Equal(new Vector3(1.5f, 6, 60), Play.Find("Main Camera").transform.position);
        Host.Trigger(teleport, player, "Stay");
        Assert.Equal(new Vector3(50, 1, 50), player.transform.position);
        Assert.Equal(new Vector3(50, 3.5f, 50), Play.Find("Main Camera").transform.position);
        Assert.True(Body.useGravity && !Body.isKinematic);
    }

    [Theory]
    [InlineData(typeof(CarMover), 24, 10, 0)]
    [InlineData(typeof(CarMoverZ), 24, 7, 2)]
    [InlineData(typeof(CloudMover), 24, 10, 0)]
    [InlineData(typeof(LightMover), 32, 10, 0)]
    [InlineData(typeof(ObjectMover), 12, 6, 0)]
    [InlineData(typeof(ObjectMover2), 24, 10, 2)]
    [InlineData(typeof(ScreenLightMover), 25, 5, 0)]
    public void PingPongMoversTurnAtTheirLimits(Type mover, float limit, float speed, int axis)
    {
        Play.Fresh();
        GameObject go = Prop("Mover", mover);
        go.transform.position = axis == 0 ? new Vector3(limit, 0, 0) : new Vector3(0, 0, limit);
        Play.Frames(1);
        Vector3 p = go.transform.position;
        Assert.Equal(limit - speed * 0.02f, axis == 0 ? p.x : p.z, 4);
        if (mover == typeof(CarMover)) Assert.Equal(180, go.transform.eulerAngles.y, 2);
        if (mover == typeof(CarMoverZ)) Assert.Equal(270, go.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void RotatorsFireLightsAndHammers()
    {
        Play.Fresh();
        GameObject rotator = Prop("Rotator", typeof(ObjectRotator));
        GameObject slow = Prop("Slow", typeof(ObjectRotatorSlow));
        GameObject fire = Prop("Fire", typeof(Light));
        fire.light.range = 24.9f;
        fire.AddComponent<LightFire>();
        GameObject hammer = Prop("Hammer", typeof(Rigidbody));
        hammer.AddComponent<Hammerover>();
        // After 10 frames the fire's range is 20.9. After 50, the rotator is at 90 on z, the slow
        // one at 30 on y, and the hammer has an x velocity of 100000.
        Play.Frames(10);
        Assert.Equal(24.9f + 0.5f - 9 * 0.5f, fire.light.range, 3);
        Play.Frames(40);
        Assert.Equal(90, rotator.transform.eulerAngles.z, 2);
        Assert.Equal(30, slow.transform.eulerAngles.y, 2);
        Assert.Equal(100000, hammer.rigidbody.velocity.x);
        // A hidden rotator stops turning.
        Host.Visible(rotator, false);
        Play.Frames(10);
        Assert.Equal(90, rotator.transform.eulerAngles.z, 2);
    }

    [Fact]
    public void TrafficLoopsFourCarsOnTheirLanes()
    {
        Play.Fresh();
        GameObject road = new GameObject("Road");
        road.transform.position = new Vector3(10, 1, 0);
        road.AddComponent<trafficManager>();
        // Starting the pending scripts makes trafficManager spawn four cars.
        Host.StartPending();
        GameObject[] cars = Array.ConvertAll(Array.FindAll(UnityEngine.Object.FindObjectsOfType(typeof(Transform)), t => t.name == "CarBlue(Clone)"), t => ((Transform)t).gameObject);
        Assert.Equal(4, cars.Length);
        // The lanes sit 1.8 either side of the road's x of 10 and 0.25 above it. The last car
        // starts at z 27.
        Assert.Equal(new Vector3(8.2f, 1.25f, 0), cars[0].transform.position);
        Assert.Equal(new Vector3(11.8f, 1.25f, 27), cars[3].transform.position);
        Assert.Equal(90, cars[0].transform.eulerAngles.y, 2);
        // After one frame the cars wrap, the first to 27 and the last to 0. The next frame moves
        // each between 5 and 13 units per second.
        Play.Frames(1);
        Assert.Equal(27, cars[0].transform.position.z);
        Assert.Equal(0, cars[3].transform.position.z);
        Play.Frames(1);
        Assert.InRange(27 - cars[0].transform.position.z, 5 * 0.02f, 13 * 0.02f);
        Assert.InRange(cars[3].transform.position.z, 5 * 0.02f, 13 * 0.02f);
    }

    [Fact]
    public void TheTrafficAnimationSteps24thsOfASecondAndRestartsAfter8AndAHalf()
    {
        Play.Fresh();
        GameObject go = new GameObject("Traffic");
        Animation animation = go.AddComponent<Animation>();
        animation.clip = new AnimationClip { name = "Take 001", length = 9 };
        go.AddComponent<trafficAnimMan>();
        // Twenty-four frames reach 1 second, so the animation steps 1/24 s per frame. The clip
        // length of 9 is logged.
        Play.Frames(24);
        Assert.Equal(1, animation["Take 001"].time, 4);
        Assert.Contains("animlen:9", Host.Log);
        // After 205 frames the time is about 8.54, past 8.5, and the next frame restarts it at 0.
        Play.Frames(181);
        Assert.True(animation["Take 001"].time > 8.5f);
        Play.Frames(1);
        Assert.Equal(0, animation["Take 001"].time);
    }

    [Theory]
    [InlineData(typeof(TextAnim), 8)]
    [InlineData(typeof(Texture_animation), 8)]
    [InlineData(typeof(LevelChoice), 0)]
    public void SpriteSheetsPickTheTileForTheTime(Type sheet, float framesPerSecond)
    {
        Play.Fresh();
        GameObject go = Prop("Sheet", sheet);
        // TextAnim and Texture_animation step 8 tiles per second. LevelChoice uses 0, which keeps
        // its offset on tile 0.
        Play.Frames(126);
        Material m = go.renderer.sharedMaterial;
        Assert.Equal(new Vector2(((int)(Time.time * framesPerSecond) % 8) * 0.125f, 0), m.GetTextureOffset("_MainTex"));
        Assert.Equal(new Vector2(0.125f, 1), m.GetTextureScale("_MainTex"));
    }

    [Fact]
    public void APinSoundsAndIsReleasedOnAHit()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GameObject pin = Prop("Pin", typeof(Rigidbody));
        // The pin starts kinematic, and a hit from the ball releases it. The two trigger entries
        // account for both pin sounds.
        pin.rigidbody.isKinematic = true;
        pin.AddComponent<Pincollision>().sound = Scenes.Clip("pin");
        Play.Frames(1);
        Host.Collide(pin, player, -Vector3.forward, "Enter");
        Assert.False(pin.rigidbody.isKinematic);
        Host.Trigger(pin, player);
        Host.Trigger(pin, player);
        Assert.Equal(2, Host.Sounds.FindAll(s => s == "pin").Count);
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(1 << 8, false)]
    public void ADroppedMoverFliesAndFallsUntilTheRayMeetsTheMask(int mask, bool stops)
    {
        Play.Fresh();
        GameObject floor = new GameObject("Floor");
        floor.AddComponent<BoxCollider>();
        floor.transform.localScale = new Vector3(10, 1, 10);
        GameObject drop = new GameObject("Drop");
        drop.transform.position = new Vector3(0, 3, 0);
        DroppableMover mover = drop.AddComponent<DroppableMover>();
        mover.collisionMask = mask;
        // Bounced upward by 2 from y 3, the drop rises past 3.75 within 10 frames. With mask 1 it
        // lands between 1.25 and 1.6 and disables itself. With the other mask it falls below 0 and
        // stays enabled.
        mover.Bounce(new Vector3(0, 2, 0));
        Play.Frames(10);
        Assert.True(drop.transform.position.y > 3.75f);
        Play.Frames(200);
        Assert.Equal(!stops, mover.enabled);
        if (stops) Assert.InRange(drop.transform.position.y, 1.25f, 1.6f);
        else Assert.True(drop.transform.position.y < 0);
    }

    [Fact]
    public void TheWhooshAreaSoundsForTheBallOnly()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GameObject area = Prop("Whoosh", typeof(WhooArea));
        // Contact with the track leaves the area silent, and only the player plays its sound.
        Host.Trigger(area, Play.Find("Track"));
        Assert.False(area.audio.isPlaying);
        Host.Trigger(area, player);
        Assert.True(area.audio.isPlaying);
    }

    [Fact]
    public void TheRotatingTrailMakesATrailObjectWhileEnabled()
    {
        Play.Fresh();
        // An enabled trail makes one object named Trail. Disabling removes it within a frame, and
        // re-enabling recreates it at once with the given material.
        TalvenorTrail trail = new GameObject("Emitter").AddComponent<TalvenorTrail>();
        trail.material = new Material { name = "trail" };
        Play.Frames(1);
        Assert.Equal(1, Play.Count("Trail"));
        trail.enabled = false;
        Play.Frames(1);
        Assert.Equal(0, Play.Count("Trail"));
        trail.enabled = true;
        Assert.Equal(1, Play.Count("Trail"));
        Assert.Equal("trail", GameObject.Find("Trail").renderer.material.name);
    }

    [Theory]
    [InlineData(typeof(FalloutDeath), true)]
    [InlineData(typeof(DangerTrigger), true)]
    [InlineData(typeof(Pickup), true)]
    [InlineData(typeof(TutorialTrigger), true)]
    [InlineData(typeof(CtrlTrigger), true)]
    [InlineData(typeof(CameraTrigger), true)]
    [InlineData(typeof(MillCameraTrigger), true)]
    [InlineData(typeof(SlavinaTrigger), true)]
    [InlineData(typeof(UfoTrigger), true)]
    [InlineData(typeof(Speedpad), true)]
    [InlineData(typeof(WhooArea), true)]
    [InlineData(typeof(SlavinaObject), false)]
    [InlineData(typeof(PoliceObject), false)]
    [InlineData(typeof(Pincollision), false)]
    public void ResetGivesTheScriptItsCollider(Type script, bool trigger)
    {
        Play.Fresh();
        GameObject go = new GameObject("Prop");
        MonoBehaviour b = (MonoBehaviour)go.AddComponent(script);
        // The trigger flag is set to the opposite value first, so the assert shows that Reset sets
        // it.
        if (go.collider != null) go.collider.isTrigger = !trigger;
        Host.Reset(b);
        Assert.Equal(trigger, go.collider.isTrigger);
    }

    [Fact]
    public void ResetTagsThePlayerAndGizmosDrawTheirIcons()
    {
        Play.Fresh();
        Play.Level();
        new GameObject("Spawn").AddComponent<SpawnPoint>();
        new GameObject("Slope").AddComponent<DangerTrigger>().dangerType = DangerType.Slope;
        // The gizmo pass records these four icon names in this order.
        Host.DrawGizmos();
        Assert.Equal(new[] { "fall_ballon", "griglia", "playerIcon.tiff", "slope_balloon" }, Host.Icons.ToArray());
        GameObject player = new GameObject("Ball");
        // Reset on a RigidController tags its object as Player.
        Host.Reset(player.AddComponent<RigidController>());
        Assert.Equal("Player", player.tag);
    }

    [Fact]
    public void OpenFeintHearsALoggedInPassTheEndScreenButtonsAndAFinishedWorld()
    {
        Play.Fresh();
        // Levels 2 to 8 of the world are already unlocked, so passing level 1 marks the game as
        // finished.
        for (int level = 2; level <= 8; level++) PlayerPrefs.SetInt("East" + level + "_unlocked", 1);
        GameObject player = Play.Spawned();
        OpenFeintFacade openFeint = (OpenFeintFacade)GameController.openFeint;
        // When logged in, the finish unlocks an achievement and submits the margin as the score.
        openFeint.LoggedIn = true;
        Host.Trigger(Play.Find("EndLevel"), player);
        int margin = PlayerPrefs.GetInt("East1_score");
        Assert.True(margin > 0);
        Assert.Equal(1, PlayerPrefs.GetInt("HasFinishedTheGame"));
        Play.Until(() => Play.Drew("Button greenOFStyle"), 300);
        Host.Press("greenOFStyle");
        Host.Press("OFlb");
        Host.Press("OFach");
        Play.Frames(1);
        // The three presses are handled in one frame, and the facade records its calls in the
        // order shown.
        Assert.Equal(new[] { "Init Mad O Ball 3D Zero", "UnlockAchievement 958402", "SubmitHighScore " + margin + " 736377", "UnlockAchievement 958442", "LaunchDashboardWithLeaderboardID 736377", "LaunchAchievements", "LaunchDashboard" }, openFeint.Calls);
    }
}
