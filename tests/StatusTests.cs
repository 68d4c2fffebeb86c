// Jobs 21-27: player status, death and respawn, pickups, checkpoints, dangers, timer and rings.
using UnityEngine;
using Xunit;

/// <summary>
/// Exercises the player's status, death and respawn, pickups, checkpoints, danger balloons, the
/// on-screen timer and the checkpoint ring inside a simulated play session. Each test starts with
/// Play.Fresh, builds or loads a level, drives it through Host.Trigger and Play.Frames, then
/// asserts on static state shared across components, such as ThirdPersonStatus.health,
/// GUITimer.startTime, Respawn.currentRespawn and the sounds recorded in Host.Sounds. Since that
/// state is static, a test depends on Play.Fresh resetting it first. Setting
/// GameController.ActualWorld before Play.Level chooses the world whose rules the level uses.
/// </summary>
public class StatusTests
{
    /// <summary>
    /// Looked up again on every access, so it still points at the live component after a level
    /// loads or the player respawns.
    /// </summary>
    static ThirdPersonStatus Status { get { return Play.Get<ThirdPersonStatus>("Player"); } }


    [Fact]
    public void DamageCostsHealthWithASoundAndAtZeroDiesThroughSendMessage()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        player.transform.position = new Vector3(0, 1, 30);
        // Health goes from 12 to 7, so a fresh player starts at 12; the next 7 points bring it to
        // zero.
        Status.ApplyDamage(5);
        Assert.Equal(7, ThirdPersonStatus.health);
        Assert.Contains("struck", Host.Sounds);
        Status.ApplyDamage(7);
        // Reaching zero kills the player, who comes back at full health on the start point (0, 1,
        // 0), away from the z = 30 spot set above.
        Assert.Equal(12, ThirdPersonStatus.health);
        Assert.Equal(new Vector3(0, 1, 0), player.transform.position);
    }

    [Theory]
    [InlineData("Level01_East", 12)]
    [InlineData("Level01_OuterSpace", 13)]
    public void HealthIsCappedAtTheWorldsMaximum(string scene, int max)
    {
        Play.Fresh();
        // World 3 caps health at 12 and world 4 at 13; the world must be set before the level
        // loads.
        GameController.ActualWorld = scene.EndsWith("East") ? 3 : 4;
        Play.Level(scene);
        Status.AddHealth(5);
        Assert.Equal(max, ThirdPersonStatus.health);
        ThirdPersonStatus.health = 2;
        // Even adding a life refills health from 2 to the cap rather than adding a fixed amount.
        Status.AddLife(1);
        Assert.Equal(max, ThirdPersonStatus.health);
        ThirdPersonStatus.health = 2;
        Status.RestoreHealth();
        Assert.Equal(max, ThirdPersonStatus.health);
    }

    [Fact]
    public void KillHealthSoundsAtSixLeavesDebrisAtThreeAndTwoAndDiesBelowZero()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        ThirdPersonStatus.health = 7;
        Status.KillHealth();
        // At 7 the drop to 6 plays the death sound exactly once.
        Assert.Equal(new[] { "death" }, Host.Sounds.FindAll(s => s == "death"));
        ThirdPersonStatus.health = 4;
        Status.KillHealth();
        Status.KillHealth();
        Status.KillHealth();
        // Each call takes away one point: 4, 3, 2, 1. The drops to 3 and to 2 each leave one
        // sbriciolaFall clone, giving 2.
        Assert.Equal(1, ThirdPersonStatus.health);
        Assert.Equal(2, Play.Count("sbriciolaFall(Clone)"));
        player.transform.position = new Vector3(0, 1, 30);
        ThirdPersonStatus.health = 0;
        // From 0 the call goes below zero, so the player dies and respawns at 12 on the start
        // point.
        Status.KillHealth();
        Assert.Equal(12, ThirdPersonStatus.health);
        Assert.Equal(new Vector3(0, 1, 0), player.transform.position);
        Status.FoundItem(2);
        // A fresh level starts with 0 remaining items, so finding 2 leaves -2.
        Assert.Equal(-2, Status.GetRemainingItems());
    }

    [Fact]
    public void TheFalloutZoneSendsTheBallBackToTheStartAndRestartsTheTimer()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GameObject zone = new GameObject("Fallout");
        zone.AddComponent<BoxCollider>().isTrigger = true;
        zone.AddComponent<FalloutDeath>();
        // Runs 100 frames first so the timer has moved on, letting the restart to Time.time be
        // seen.
        Play.Frames(100);
        player.transform.position = new Vector3(0, -20, 30);
        player.rigidbody.velocity = new Vector3(0, -9, 0);
        Host.Trigger(zone, player);
        Assert.Equal(new Vector3(0, 1, 0), player.transform.position);
        Assert.Equal(new Vector3(0, 2.5f, 0), Play.Find("Main Camera").transform.position);
        Assert.Equal(Vector3.zero, player.rigidbody.velocity);
        Assert.Equal(Time.time, GUITimer.startTime);
        Assert.True(GUITimer.fadeIn);
        // Respawning from the fallout zone resets isDrunk to 501 and leaves two Ring clones.
        Assert.Equal(501, RigidController.isDrunk);
        Assert.Equal(2, Play.Count("Ring(Clone)"));
    }

    [Fact]
    public void DyingAtACheckpointKeepsTheTimerAndPutsThePropsBack()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GameObject police = new GameObject("Police");
        police.AddComponent<Rigidbody>();
        GameObject siren = new GameObject("Siren");
        SirenaRotator sirenScript = siren.AddComponent<SirenaRotator>();
        sirenScript.thePula = police.transform;
        sirenScript.enabled = false;
        GameObject avalanche = Scenes.Sound(new GameObject("Avalanche"), "rumble");
        avalanche.AddComponent<SlavinaObject>();
        GameObject lift = Scenes.Sound(new GameObject("Lift"), "lift");
        lift.AddComponent<LiftMoverTrigger>();
        GameObject metro = new GameObject("Metro");
        metro.AddComponent<LiftMoverZXtrigger>();
        // Positions are set before the first frame so the props record them as their home
        // positions; the moves after it are what Die must undo.
        At(avalanche, 5, 5, 5); At(lift, 1, 2, 3); At(metro, 4, 0, 4);
        Play.Frames(1);
        avalanche.rigidbody.isKinematic = false;
        avalanche.audio.Play();
        At(avalanche, 9, 0, 9); At(police, 7, 0, 7); At(lift, 1, 9, 3); At(metro, 8, 0, 4);
        // The danger hole is triggered before the checkpoint so its balloon count can be checked
        // after respawn.
        Host.Trigger(Play.Find("DangerHole"), player);
        Host.Trigger(Play.Find("Checkpoint1"), player);
        float start = GUITimer.startTime;
        Play.Frames(10);
        Status.Die();
        Assert.Equal(start, GUITimer.startTime);
        Assert.Equal(new Vector3(0, 1, 40), player.transform.position);
        // The avalanche comes back 1 unit above where it was recorded, (5, 5, 5), kinematic and
        // silent again.
        Assert.Equal(new Vector3(5, 6, 5), avalanche.transform.position);
        Assert.True(avalanche.rigidbody.isKinematic);
        Assert.False(avalanche.audio.isPlaying);
        // The siren is put at the police object's x and z, with its height fixed at 0.33, and
        // re-enabled.
        Assert.Equal(new Vector3(7, 0.33f, 7), siren.transform.position);
        Assert.True(sirenScript.enabled);
        Assert.Equal(new Vector3(1, 2, 3), lift.transform.position);
        Assert.Equal(new Vector3(4, 0, 4), metro.transform.position);
        Assert.Equal(500, Play.Get<DangerTrigger>("DangerHole").elapsedTime);
        Assert.NotNull(GameObject.Find("Ring(Clone)"));
    }

    static void At(GameObject go, float x, float y, float z) { go.transform.position = new Vector3(x, y, z); }

    [Fact]
    public void DyingInTheTutorialClearsTheHintsThatAreDue()
    {
        Play.Fresh();
        GameController.ActualWorld = 5;
        Play.Level("Level01_Tutorial");
        RigidController.tutHud = 1;
        RigidController.tutCheck = 2;
        Status.Die();
        // A due hint (tutHud 1) is cleared to 0, while tutCheck keeps its value of 2.
        Assert.Equal(0, RigidController.tutHud);
        Assert.Equal(2, RigidController.tutCheck);
    }

    /// <summary>
    /// Builds a pickup mesh named after its amount and runs one frame before the caller triggers
    /// it; sound is attached only when asked, which the tests use to cover both removal timings.
    /// </summary>
    static GameObject Pickup(PickupType type, int amount, bool sound)
    {
        GameObject go = Scenes.Mesh("Pickup" + amount);
        Pickup pickup = go.AddComponent<Pickup>();
        pickup.pickupType = type;
        pickup.amount = amount;
        if (sound) pickup.sound = Scenes.Clip("pickup");
        Play.Frames(1);
        return go;
    }

    [Fact]
    public void ATimePickupShowsItsCopyGivesTimeAndGoesAway()
    {
        Play.Fresh();
        GameObject player = Play.Spawned("Level01_East", 300);
        GameObject pickup = Pickup(PickupType.Coin, 5, true);
        float start = GUITimer.startTime;
        Host.Trigger(pickup, player);
        // A Coin pickup of amount 5 adds 5 seconds by moving the timer's start forward and shows
        // the matching GUItimebonus_5 copy.
        Assert.Equal(start + 5, GUITimer.startTime);
        Assert.True(Play.Get<GUITexture>("GUItimebonus_5(Clone)").enabled);
        Assert.False(pickup.renderer.enabled);
        Assert.Contains("pickup", Host.Sounds);
        Host.Trigger(pickup, player);
        // A second touch after collection adds no more time.
        Assert.Equal(start + 5, GUITimer.startTime);
        Play.Frames(45);
        Assert.True(pickup);
        Play.Frames(10);
        // The pickup survives 45 frames after collection and is gone within the next 10, together
        // with its bonus copy.
        Assert.False(pickup);
        Assert.Null(Play.Find("GUItimebonus_5(Clone)"));
    }

    [Fact]
    public void HealthAndOneSecondPickupsAndTheTurn()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        Play.Frames(100);
        ThirdPersonStatus.health = 8;
        Host.Trigger(Pickup(PickupType.Health, 3, false), player);
        // A Health pickup adds its amount: 8 + 3 = 11.
        Assert.Equal(11, ThirdPersonStatus.health);
        GameObject second = Pickup(PickupType.Coin, 1, false);
        Play.Frames(24);
        // The pickup turns 90 degrees per 50 frames, so after 24 frames plus the one from Pickup
        // it sits at 45.
        Assert.Equal(90 * 0.5f, second.transform.eulerAngles.y, 1);
        Host.Visible(second, false);
        Play.Frames(10);
        // Turning stops while the pickup is not visible, so the angle stays at 45 over these 10
        // frames.
        Assert.Equal(90 * 0.5f, second.transform.eulerAngles.y, 1);
        float start = GUITimer.startTime;
        Host.Trigger(second, player);
        Assert.Equal(start + 1, GUITimer.startTime);
        Assert.NotNull(Play.Find("GUItimebonus_1(Clone)"));
        Play.Frames(1);
        // Without a sound, the pickup is destroyed one frame after collection.
        Assert.False(second);
    }

    [Fact]
    public void PassingACheckpointActivatesItOncePlaysTheSpriteAndRearmsTheBalloons()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GameObject checkpoint = Play.Find("Checkpoint1");
        Material visual = checkpoint.transform.Find("spawnCheckVisual").renderer.material;
        Assert.Equal(new Vector2(1, 1), visual.GetTextureOffset("_MainTex"));
        // Waits up to 200 frames for the sprite object to go away, so the one found after
        // activation is new.
        Play.Until(() => Play.Find("GUIFcheckpoint") == null, 200);
        Host.Trigger(Play.Find("DangerHole"), player);
        Host.Trigger(checkpoint, player);
        Assert.Same(checkpoint.GetComponent<Respawn>(), Respawn.currentRespawn);
        Assert.True(checkpoint.audio.isPlaying && checkpoint.particleEmitter.emit);
        Assert.False(Play.Get<AudioSource>("spawnPoint1START").isPlaying);
        // Activation moves the checkpoint's visual texture offset from (1, 1) to (1, 0.5).
        Assert.Equal(new Vector2(1, 0.5f), visual.GetTextureOffset("_MainTex"));
        Assert.Contains("checkpointActivate", Host.Sounds);
        Assert.Equal(500, Play.Get<DangerTrigger>("DangerHole").elapsedTime);
        GameObject sprite = Play.Find("GUIFcheckpoint");
        Assert.True(sprite.renderer.enabled);
        Play.Frames(1);
        // After one frame the sprite shows its first tile, at offset (0, 0.9375).
        Assert.Equal(new Vector2(0, 0.9375f), sprite.renderer.sharedMaterial.GetTextureOffset("_MainTex"));
        Play.Frames(130);
        Assert.True(sprite.active);
        Play.Frames(1);
        // The sprite stays active 131 frames after activation and turns off on the next.
        Assert.False(sprite.active);

        Host.Sounds.Clear();
        checkpoint.audio.Stop();
        Host.Trigger(checkpoint, player);
        Assert.False(checkpoint.audio.isPlaying);
        // Touching a checkpoint that is already current plays nothing and records no sound.
        Assert.Empty(Host.Sounds);

        Host.Trigger(Play.Find("spawnPoint1START"), player);
        Assert.Same(Play.Get<Respawn>("spawnPoint1START"), Respawn.currentRespawn);
        // Switching to the start spawn turns off this checkpoint's particle emission and brings
        // the sprite back.
        Assert.True(sprite.active && !checkpoint.particleEmitter.emit);
    }

    [Fact]
    public void TheCheckpointSpriteStartsAtItsFirstTileInALevelLoadedLater()
    {
        Play.Fresh();
        Play.Controller();
        Play.Frames(100);
        // The level loads after 100 frames of play, so the sprite must reset to its first tile
        // rather than carry on from elapsed time.
        Play.Level();
        Assert.Equal(new Vector2(0, 0.9375f), Play.Find("GUIFcheckpoint").renderer.sharedMaterial.GetTextureOffset("_MainTex"));
    }

    [Fact]
    public void ADangerBalloonShowsForFiftyStepsAndRearmsAfter500()
    {
        Play.Fresh();
        GameObject player = Play.Spawned();
        GameObject danger = Play.Find("DangerHole");
        GUITexture balloon = Play.Get<GUITexture>("BalloonHoleDanger");
        Host.Trigger(danger, player);
        Assert.True(balloon.enabled && danger.audio.isPlaying);
        Play.Frames(47);
        Host.Trigger(danger, player);
        // A touch while the balloon shows does not restart its count, which is 48 here.
        Assert.Equal(48, danger.GetComponent<DangerTrigger>().elapsedTime);
        Assert.True(balloon.enabled);
        Play.Frames(1);
        // The balloon hides one frame later.
        Assert.False(balloon.enabled);
        Play.Frames(451);
        Host.Trigger(danger, player);
        // After 451 more frames the trigger is still not rearmed.
        Assert.False(balloon.enabled);
        Play.Frames(1);
        Host.Trigger(danger, player);
        // One frame later a touch shows the balloon again.
        Assert.True(balloon.enabled);
    }

    [Fact]
    public void TheTimerCountsMinutesSecondsAndHundredthsTakesBonusesAndStops()
    {
        Play.Fresh();
        Play.Spawned();
        GUIText text = Play.Get<GUIText>("GUItime");
        Play.Frames(200);
        // By frame 200 the fade-in has reached full opacity.
        Assert.Equal(1, text.material.color.a);
        // Setting the start 61.05 seconds back gives 1 minute, 1 second and 6 to 8 hundredths once
        // the next frame's time is added.
        GUITimer.startTime = Time.time - 61.05f;
        Play.Frames(1);
        Assert.Equal(1, GUITimer.minutes);
        Assert.Equal(1, GUITimer.seconds);
        Assert.InRange(GUITimer.fraction, 6, 8);
        // Hundredths are written with two digits, so 7 shows as 07.
        Assert.Equal("1'1''.0" + GUITimer.fraction, text.text);
        GUITimer.startTime += 5;
        Play.Frames(1);
        // Moving the start 5 seconds later lowers the shown time to 56 seconds.
        Assert.Equal("0'56''.0" + GUITimer.fraction, text.text);
        Play.Get<GUITimer>("GUItime").StopTimer();
        Play.Frames(10);
        // After StopTimer the text stays frozen over 10 more frames.
        Assert.Equal("0'56''.0" + GUITimer.fraction, text.text);
    }

    [Fact]
    public void TheRingSpawnsAtItsPoint()
    {
        Play.Fresh();
        Play.Level();
        Play.Get<SingleRing>("Checkpoint1").SpawnRing();
        // The ring appears at (0, 0, 40), the spawn point that belongs to Checkpoint1.
        Assert.Equal(new Vector3(0, 0, 40), Play.Find("Ring(Clone)").transform.position);
    }
}
