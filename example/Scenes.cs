// The game's scenes built in code, as the engine's scene files would hold them, and blank
// placeholder assets for every path the scripts pass to Resources.Load. No art: every mesh,
// texture, material and sound is an empty named placeholder.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The ring prefab, made once in Register and set on every spawn point's SingleRing, so all of
    /// them copy this one object.
    /// </summary>
    public static GameObject Ring;

    /// <summary>
    /// Must run before the first LoadLevel. Every GameObject handed to Host.Resource or Host.Prefab
    /// is taken out of the scene list, so its scripts get no Awake or Update; only copies made from
    /// it at run time act.
    /// </summary>
    public static void Register()
    {
        foreach (string ball in new[] { "ballPin", "ballGolf", "ballTennis", "ballBasket", "ballBeach", "ballSoccer" })
            Host.Resource("balls/" + ball, Mesh(ball));
        Host.Resource("balls/Materials/ball_metal_red", new Material { name = "ball_metal_red" });
        Host.Resource("balls/Materials/ball_color_red", new Material { name = "ball_color_red" });
        Host.Resource("trailboost", new Material { name = "trailboost" });
        Host.Resource("sbriciola", Mesh("sbriciola"));
        Host.Resource("sbriciolaFall", Mesh("sbriciolaFall"));
        Host.Resource("hlevelgui", Mesh("hlevelgui"));
        Host.Resource("CarBlue", Mesh("CarBlue"));
        GameObject birds = Mesh("Drunk_Birds");
        // The birds script rides on a prefab, so it runs only on copies that a script makes.
        birds.AddComponent<drunkbirds>();
        Host.Resource("Drunk_Birds", birds);
        Host.Resource("Puff_Particles", Puff());
        foreach (string sky in new[] { "aSkybox_ipad", "bSkybox_ipad" })
        {
            GameObject skybox = Mesh(sky);
            // Each skybox prefab carries FollowTransform with no target. A copy needs its
            // targetTransform set before its first LateUpdate, which reads it.
            skybox.AddComponent<FollowTransform>();
            Host.Resource(sky, skybox);
        }
        foreach (string texture in new[] { "ChallengeIcon", "challenge", "challenge_ipad", "Ingame_menu", "end_level_bad_ipad", "end_level_ok_ipad",
                                           "boost_ipad", "speedga_ipad", "maingui", "point_ipad", "tutball", "tutcheck", "tuthud", "tutime", "screen_tutorial" })
            Host.Resource(texture, new Texture2D(1, 1) { name = texture });
        Ring = Host.Prefab(Mesh("Ring"));

        Host.Scenes["introscreen"] = Intro;
        Host.Scenes["logoscreen"] = Logo;
        Host.Scenes["mainscreen"] = Menu;
        Host.Scenes["DummyScene"] = () => Router<Dummy>();
        Host.Scenes["DummyMenu"] = () => Router<DummyMenu>();
        Host.Scenes["DummyTutorial"] = () => Router<DummyTutorial>();
        // Worlds are numbered 0 to 5 in this order, and each has levels 1 to 8, which gives 48
        // scene names. For example, world 3 and level 1 give "Level01_East" with the clip
        // "MainCam_Start_East_Level01".
        string[] worlds = { "South", "West", "North", "East", "OuterSpace", "Tutorial" };
        for (int world = 0; world < worlds.Length; world++)
            for (int level = 1; level <= 8; level++)
            {
                // A C# for loop shares one variable across all passes, so the lambda takes its own
                // copies. Without them every builder, run after the loops end, would see world 6
                // and level 9.
                int w = world, l = level;
                // Tutorial levels share one intro clip name, whatever their level number.
                Host.Scenes["Level0" + level + "_" + worlds[world]] = () => Level(w == 5 ? "MainCam_Start_Tutorial" : "MainCam_Start_" + worlds[w] + "_Level0" + l);
            }
    }

    // ---- building blocks ----
    public static GameObject Mesh(string name)
    {
        // A named object with a MeshRenderer whose material has the same name. It has no mesh, and
        // it stays in the scene unless it is passed to Prefab.
        GameObject go = new GameObject(name);
        go.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = name };
        return go;
    }

    /// <summary>
    /// Every clip reports a length of 1.
    /// </summary>
    public static AudioClip Clip(string name) { return new AudioClip { name = name, length = 1 }; }

    public static GameObject Sound(GameObject go, string clip)
    {
        // Returns the same object, so a builder can wrap the creation of an object in Sound and
        // keep using the result.
        go.AddComponent<AudioSource>().clip = Clip(clip);
        return go;
    }

    public static GameObject Gui(string name, bool shown)
    {
        GameObject go = new GameObject(name);
        // The shown flag decides whether the texture draws from the start; the hidden ones wait to
        // be enabled later.
        go.AddComponent<GUITexture>().enabled = shown;
        go.guiTexture.texture = new Texture2D(1, 1) { name = name };
        return go;
    }

    public static GameObject Text(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<GUIText>();
        return go;
    }

    public static GameObject Puff()
    {
        GameObject puff = Mesh("Puff_Particles");
        puff.AddComponent<ParticleEmitter>();
        puff.AddComponent<ParticleAnimator>();
        return puff;
    }

    /// <summary>
    /// A script added with enabled false still gets Awake from Host on the next frame. It gets no
    /// OnEnable or Start until something enables it.
    /// </summary>
    public static T Add<T>(GameObject go, bool enabled) where T : MonoBehaviour
    {
        T script = go.AddComponent<T>();
        script.enabled = enabled;
        return script;
    }

    // The game's settings object, made once and kept across loads by its own Awake.
    public static GameObject Controller()
    {
        // Finds the object that survived the previous load and reuses it. So every scene builder
        // can call this without adding a second GameController.
        GameObject go = GameObject.Find("GameControllerObj");
        if (go != null) return go;
        go = Sound(new GameObject("GameControllerObj"), "menu_music");
        go.AddComponent<GameController>();
        return go;
    }

    public static Transform At(GameObject go, float x, float y, float z)
    {
        go.transform.position = new Vector3(x, y, z);
        // Returns the transform so the caller can go on to the object or its scale.
        return go.transform;
    }

    // ---- scenes ----
    public static void Intro()
    {
        Controller();
        new GameObject("Main Camera").AddComponent<Camera>();
        Mesh("player");
        GameObject light = new GameObject("IntroLight");
        light.AddComponent<Light>();
        light.AddComponent<IntroScreenLightMover>();
    }

    public static void Logo()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>().orthographicSize = 100;
        camera.AddComponent<LogoScreen>();
        camera.AddComponent<LogoScreen2>();
    }

    public static void Menu()
    {
        Controller();
        GameObject player = Mesh("Player_tweak");
        player.AddComponent<Rigidbody>();
        player.AddComponent<playermenu>();
        Gui("GUIpoint", true).AddComponent<levelXZ_GUI_menu>();
    }

    public static void Router<T>() where T : MonoBehaviour
    {
        // Each router scene holds one object named Dummy that carries only the routing script T.
        new GameObject("Dummy").AddComponent<T>();
    }

    // A level: the named objects that the scripts look up, on a straight track: start at z 0, a
    // danger balloon at 10, a 5-second time bonus at 20, a checkpoint at 40 and the finish at 80.
    public static void Level(string introClip)
    {
        Controller();
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        player.AddComponent<SphereCollider>();
        // Must come before status.mainSound is set below, which takes the rolling clip from
        // player.audio.
        Sound(player, "rolling");
        player.AddComponent<RigidController>();
        ThirdPersonStatus status = player.AddComponent<ThirdPersonStatus>();
        status.struckSound = Clip("struck");
        status.deathSound = Clip("death");
        status.deathCrashSound = Clip("deathCrash");
        status.drunkSound = Clip("drunk");
        status.mainSound = player.audio.clip;
        status.jumpSound = Clip("jump");
        status.boostSound = Clip("boost");
        status.boostStart = Clip("boostStart");
        status.levelCompleteSound = Clip("levelComplete");
        status.levelUncompleteSound = Clip("levelUncomplete");
        GameObject marble = new GameObject("Marble");
        // The marble, its two meshes and the trail all sit under Player, so GetComponentInChildren
        // on Player reaches the TrailRenderer.
        marble.transform.parent = player.transform;
        Mesh("Grey_color").transform.parent = marble.transform;
        Mesh("blue_glow").transform.parent = marble.transform;
        GameObject trail = new GameObject("Pivot_scia");
        trail.AddComponent<TrailRenderer>().sharedMaterial = new Material { name = "trail" };
        trail.transform.parent = player.transform;

        GameObject camera = Sound(new GameObject("Main Camera"), "music");
        camera.AddComponent<Camera>();
        Animation intro = camera.AddComponent<Animation>();
        // The clip takes the name the scene table chose and a length of 30, and it is playing from
        // the moment the scene is built.
        intro.clip = new AnimationClip { name = introClip, length = 30 };
        intro.Play();
        camera.AddComponent<SpecialFollow>();
        GameObject checkpointSprite = Mesh("GUIFcheckpoint");
        checkpointSprite.renderer.enabled = false;
        checkpointSprite.AddComponent<checkpoint_animation>();
        // The checkpoint sprite starts hidden and is parented to the camera, so it moves with the
        // view.
        checkpointSprite.transform.parent = camera.transform;
        // AddComponent returns the boostani script, and its transform is BoostGauge's own, which
        // is parented to the camera.
        Mesh("BoostGauge").AddComponent<boostani>().transform.parent = camera.transform;

        GameObject light = new GameObject("Directional light");
        light.AddComponent<Light>().intensity = 0.8f;
        light.AddComponent<lightFollow>().theBall = player.transform;
        Mesh("BlobShadow").AddComponent<shadowFollow>();
        Puff();
        GameObject snore = Sound(new GameObject("zZz_pe"), "snore");
        // The snore particles start with emission off.
        snore.AddComponent<ParticleEmitter>().emit = false;

        // If the box collider is one unit on a side, the scale makes it 20 wide and 100 long,
        // centred on z 40. It then spans z -10 to 90 and covers every marker from the start to the
        // finish at 80, with its top at y -0.5.
        Collider ground = At(new GameObject("Track"), 0, -1, 40).gameObject.AddComponent<BoxCollider>();
        ground.transform.localScale = new Vector3(20, 1, 100);
        GameObject start = Sound(new GameObject("spawnPoint1START"), "respawn");
        Respawn initial = start.AddComponent<Respawn>();
        // The start point is its own initial respawn, and the checkpoint's Respawn points back to
        // it too.
        initial.initialRespawn = initial;
        start.AddComponent<SingleRing>().ring = Ring;
        GameObject danger = Sound(new GameObject("DangerHole"), "danger");
        At(danger, 0, 0, 10);
        danger.AddComponent<DangerTrigger>().dangerType = DangerType.Hole;
        GameObject bonus = Mesh("TimeBonus5");
        At(bonus, 0, 0, 20);
        Pickup pickup = bonus.AddComponent<Pickup>();
        pickup.amount = 5;
        pickup.sound = Clip("timebonus");
        GameObject checkpoint = Sound(new GameObject("Checkpoint1"), "checkpoint");
        At(checkpoint, 0, 0, 40);
        // A trigger collider, so passing the checkpoint arrives through Host.Trigger rather than
        // Collide.
        checkpoint.AddComponent<BoxCollider>().isTrigger = true;
        checkpoint.AddComponent<ParticleEmitter>().emit = false;
        Mesh("spawnCheckVisual").transform.parent = checkpoint.transform;
        Respawn respawn = checkpoint.AddComponent<Respawn>();
        respawn.initialRespawn = initial;
        respawn.SFXRespawnActivate = Clip("checkpointActivate");
        checkpoint.AddComponent<SingleRing>().ring = Ring;
        GameObject finish = new GameObject("EndLevel");
        At(finish, 0, 0, 80);
        finish.AddComponent<BoxCollider>().isTrigger = true;
        finish.AddComponent<EndLevelObject>();

        GameObject endTime = Text("ENDtime");
        endTime.guiText.enabled = false;
        endTime.AddComponent<GUIEndtime>();
        Sound(Gui("GUIready", false), "ready");
        Sound(Gui("GUIgo", false), "go");
        Text("GUIfps").AddComponent<FPS>();
        Gui("GUIloading", false);
        Gui("GUIgamemenu", false);
        Gui("GUIendBAD", false);
        Gui("GUIendOK", false);
        Gui("GUIskipinfo", true);
        Gui("GUIbolla", true);
        Gui("GUIHUDbottom", true);
        // The timer and speed text start disabled. The timer's Start, which sets startTime, runs
        // only once it is enabled, so the race clock counts from then, not from when the scene was
        // built.
        Add<GUITimer>(Text("GUItime"), false);
        Add<GUImph>(Text("GUImph"), false);
        Gui("GUImphg", true);
        Gui("GUIflashbut", true);
        Gui("GUIxz", true).AddComponent<levelXZGUI>();
        // The HUD is hidden, its script disabled, and its AudioSource holds the calibrate clip. It
        // gets both skins below.
        GameObject hud = Sound(Gui("GUIHUD", false), "calibrate");
        GUIHUD hudScript = Add<GUIHUD>(hud, false);
        hudScript.gSkin = Skin("gSkin");
        hudScript.iPadgSkin = Skin("iPadgSkin");
        Gui("GUItimebonus_1", false);
        Gui("GUItimebonus_5", false);
        // One hidden balloon for each kind of danger.
        foreach (string balloon in new[] { "BalloonHoleDanger", "BalloonSlopeDanger", "BalloonCurveDanger", "BalloonGenericDanger" })
            Gui(balloon, false);
    }

    // A skin of the eight custom styles GUIHUD takes: red, green OpenFeint, green big, grey,
    // tutorial window, white text, blue text and blue.
    public static GUISkin Skin(string name)
    {
        // customStyles has exactly eight slots, filled in the array's order. A caller reading by
        // index gets redStyle at 0 and blueStyle at 7, so reordering the names changes what each
        // index gives.
        GUISkin skin = new GUISkin { name = name, customStyles = new GUIStyle[8] };
        string[] styles = { "redStyle", "greenOFStyle", "greenBigStyle", "greyStyle", "WindowTutorial", "whiteTextStyle", "blueTextStyle", "blueStyle" };
        for (int i = 0; i < 8; i++) skin.customStyles[i] = new GUIStyle { name = styles[i] };
        return skin;
    }
}
