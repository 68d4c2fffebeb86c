using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
[RequireComponent(typeof(Rigidbody))]
public class RigidController : MonoBehaviour
{
    /// <summary>
    /// Applied as the rigidbody's maxAngularVelocity in Start, so it caps the spin rate rather than
    /// linear speed; the displayed speed in GameController.PlayerActualSpeed is derived from that
    /// spin.
    /// </summary>
    private float maxSpeed = 17f;
    /// <summary>
    /// Divided by 100 with integer division when a jump fires, so 500 gives an upward velocity of
    /// exactly 5; values that are not multiples of 100 are truncated, for example 550 still gives
    /// 5.
    /// </summary>
    private int jumpSpeed = 500;
    /// <summary>
    /// Fixed steps per game second: every reset of Time.fixedDeltaTime uses 1 / constantFixedTime
    /// times timeScale, and the step counters (animtimer, levelEndCounter, fAsleep_timer) are
    /// compared against multiples of it, so 3 * constantFixedTime means three seconds. Changing it
    /// rescales all of those cues together.
    /// </summary>
    private int constantFixedTime = 50;
    private GameObject MainCam;
    public ParticleEmitter zParticleEmitter;
    private GameObject blobShadow;
    private GameObject sciaEmitter;
    private GameObject aspawn;
    /// <summary>
    /// Number of touches still down in the current FixedUpdate; it is zeroed at the start of each
    /// mobile pass, so above 1 during the intro it counts as a two-finger skip, and above 0 while
    /// playing it counts as input that wakes a sleeping ball.
    /// </summary>
    private int fingerCount = 0;
    /// <summary>
    /// Cleared at the start of every FixedUpdate and set by a qualifying touch or the space key in
    /// the same step, so a jump request never carries over to the next step.
    /// </summary>
    public static bool jump = false;
    /// <summary>
    /// Fixed steps since LevelCompleted; FixedUpdate uses its ranges to fade the HUD, brake the
    /// ball and fade in the results, and OnGUI draws the end buttons only once it passes 3.6
    /// seconds' worth (180 steps at 50 per second).
    /// </summary>
    private int levelEndCounter = 0;
    private ThirdPersonStatus thirdPersonS;
    /// <summary>
    /// Playing steps spent off the ground; FixedUpdate kills health once it passes 10, and the
    /// landing branches in OnCollisionEnter and the pause-menu buttons reset it to 0.
    /// </summary>
    private int inAirCounter = 0;
    /// <summary>
    /// Positive infinity marks "no previous sample", so the first Update takes the raw tilt reading
    /// instead of lerping from a value that was never set; lastX works the same way for the other
    /// axis.
    /// </summary>
    private float lastZ = float.PositiveInfinity;
    private float lastX = float.PositiveInfinity;
    private float contactOldY = 0f;
    /// <summary>
    /// Steps since the ball left the ground, counted only while playing and unpaused; a touch jump
    /// is still accepted while it is below 5 and a keyboard jump while it is at most 5, so the
    /// player can jump just after rolling off an edge. It is zeroed on landing.
    /// </summary>
    private int groundedTime = 0;
    /// <summary>
    /// Net number of collision contacts: OnCollisionEnter adds one and OnCollisionExit removes one,
    /// so the ball counts as grounded while it is at least 1 and the landing effects run only on
    /// the first contact after being fully airborne.
    /// </summary>
    private int state = 0;
    private int subScore = 0;
    /// <summary>
    /// Jump cooldown: set to 0 when a jump fires and raised by one per playing step up to 5, and a
    /// touch jump needs it at 5, so touch jumps are at least five fixed steps apart (0.1 s at 50
    /// steps per second).
    /// </summary>
    private int jumpLimit = 5;
    private int shotcounter = 0;
    /// <summary>
    /// Height recorded when the last contact ended, at start and on menu resume; on landing,
    /// inAirOldY minus the current height picks a crash (over 5), a drunk effect (over 3) or a
    /// plain puff.
    /// </summary>
    public static float inAirOldY = 0f;
    /// <summary>
    /// 0 means normal; a medium fall sets it to 1, FixedUpdate counts it up each playing step and
    /// ends the effect after 500 steps by destroying the bird objects. LevelCompleted also clears
    /// it.
    /// </summary>
    public static int isDrunk = 0;
    /// <summary>
    /// 0 means normal; a hard landing sets it to 1, FixedUpdate counts it up with the ball hidden
    /// and after 50 steps calls thirdPersonS.Die. While it is nonzero, air time is not counted
    /// towards inAirCounter.
    /// </summary>
    public static int AboutToDie = 0;
    /// <summary>
    /// Forced false in Awake; when true, Update feeds the negated forward tilt into dir.x and the
    /// sideways tilt into dir.z instead of the normal mapping.
    /// </summary>
    public static bool InvertControls = false;
    public static bool grounded = false;
    /// <summary>
    /// Tutorial hint flags: 1 means the hint is due, so OnGUI freezes time and shows tutorialWin;
    /// its OK button moves the flag to 2, so each hint is shown once per session. Start resets them
    /// to 0 only on the tutorial track (world 5, level 1).
    /// </summary>
    public static int tutStarted = 0;
    public static int tutHud = 0;
    public static int tutCheck = 0;
    public static int tutCurve = 0;
    public static int tutHole = 0;
    public static int tutSlope = 0;
    public static int tutDanger = 0;
    public static int tutTimeBonus = 0;
    private bool ispaused = false;
    private bool ispausedtutorial = false;
    private bool isLoading_gone = false;
    private bool hasLoadStarted = false;
    private bool fAsleep = false;
    private int fAsleep_timer = 0;
    private bool input_received = false;
    private bool isLoading = false;
    /// <summary>
    /// Steering vector written by Update each frame with each component clamped to ±0.225 and read
    /// by FixedUpdate to tilt gravity; being static, it is the one value shared with any other
    /// script that reads it.
    /// </summary>
    public static Vector3 dir = default(Vector3);
    /// <summary>
    /// Name of the intro camera clip, built in Start from the world string and the two-digit level
    /// number, or the tutorial clip; FixedUpdate and OnGUI ask MainCam.animation.IsPlaying for this
    /// name to know whether the intro is still running.
    /// </summary>
    public static string animationString;
    private bool neverDiedSession = true;
    /// <summary>
    /// With a 1/60 s update interval and a 0.1 s kernel, the constructor sets LowPassFilterFactor
    /// to (1/60) / 0.1 ≈ 0.167, so each accelerometer sample moves the filtered value about a sixth
    /// of the way toward the new reading.
    /// </summary>
    private float LowPassKernelWidthInSeconds = 0.1f;
    private float AccelerometerUpdateInterval = 1.0f / 60.0f;
    private float LowPassFilterFactor;
    private Vector3 lowPassValue = Vector3.zero;
    private Vector3 IphoneAcc = Vector3.zero;
    private Vector3 IphoneDeltaAcc;
    /// <summary>
    /// BallMass, multiplierForce and smooth are defaults that Start overwrites from GameController
    /// (ball mass, sensitivity, smoothing); smooth of 0 or less switches off the second smoothing
    /// stage in Update.
    /// </summary>
    private float BallMass = 2f;
    private float multiplierForce = 50f;
    private float smooth = 5f;
    private GameObject PS;
    private GameObject DrunkB;
    private GameObject DrunkB2;
    /// <summary>
    /// One physics material per ball type, indexed by GameController.PhysMat from 0 to 7 and named
    /// from stringhe; Start builds all eight and assigns only the chosen one to the collider.
    /// </summary>
    private PhysicMaterial[] PM = new PhysicMaterial[8];
    private string[] stringhe = new string[8];
    private GameObject GUILoading;
    private Texture2D OFchallengeimage;
    private GameObject playermetal;
    private GameObject playerblue;
    private GameObject playerobj;
    private GameObject ENDTIME;
    private GameObject GUIReady;
    private GameObject GUIGo;
    private GameObject GUIFps;
    private GameObject GUIBolla;
    private GameObject GUIhlevel;
    private GameObject GUIGamemenu;
    private GameObject GUIEndlevelOK;
    private GameObject GUIEndlevelBAD;
    private GameObject GUISpeedGauge;
    private GameObject GUIFlashButton;
    private GameObject SKIPINFO;
    private GameObject SpaceSkybox;
    /// <summary>
    /// Fixed steps left in the intro camera animation: Start sets it to the clip length times
    /// constantFixedTime, FixedUpdate decrements it while the clip plays, and the Ready/Go cues and
    /// the level-name texts are keyed to its values.
    /// </summary>
    private int animtimer = 0;
    private GUITimer timescript;
    private GameObject timerobj;
    private GameObject mphobj;
    private GUImph mphscript;
    private GUIHUD hudscript;
    private GameObject hudobj;
    private GameObject HUDbottom;
    private GameController o_script;
    private int playerstate;
    /// <summary>
    /// playerstate moves from activeStandBy (0) during the intro to activeForPlaying (1) once the
    /// ball spawns, and to waitingForLoad (-1) after LevelCompleted. FixedUpdate's stand-by check
    /// tests the literal 0, so activeStandBy has to stay 0.
    /// </summary>
    private int waitingForLoad = -1;
    private int activeStandBy = 0;
    private int activeForPlaying = 1;
    private string trackname_gui;
    private string tracktarget_gui;
    /// <summary>
    /// Leaderboard id for this track from GameController.OFLBcode, passed to the leaderboard view
    /// and to the high-score submission; achl below is the per-track achievement id from OFALcode.
    /// </summary>
    private string codestring;
    private string achlevelstring;
    private int achl;
    private string trackName;
    private SpecialFollow CameraMono;
    private Rect windowRectTutorial;
    /// <summary>
    /// skipfadec rises by one per intro step to 50, then skipfadew flips and it falls back to 0;
    /// the skip hint's alpha is skipfadec / 100, so it pulses between 0 and 0.5 about every 100
    /// steps.
    /// </summary>
    private int skipfadec = 0;
    private int skipfadew = 0;
    /// <summary>
    /// Pixel nudges added to OnGUI button rectangles on the larger layouts; Start sets them per
    /// device class, zeroes ipadbutoff and ipadbutxoff on the base 480x320 layout, and gives
    /// gen4Off a nonzero value only on fourthGen.
    /// </summary>
    private int ipadbutoff = 23;
    private int ipadbutxoff = 30;
    private int gen4Off = 0;
    private TrailRenderer TR;
    /// <summary>
    /// The trail's own material, saved in Start so that ending a boost can swap trailmat2 back out.
    /// </summary>
    private Material trailmat;
    private Material trailmat2;
    private GameObject DirLight;
    /// <summary>
    /// Light intensity saved in Start; the sleeping-ball effect dims the directional light and
    /// waking restores this value.
    /// </summary>
    private float oldDirIntensity;
    public RigidController()
    {
        LowPassFilterFactor = AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
    }
    public void Awake()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Seeding the filter with the current reading avoids a ramp up from zero on the first
            // frames; off Android the filter starts at zero and the cursor is locked, because
            // mouse axes do the steering there.
            lowPassValue = Input.acceleration;
            Screen.orientation = ScreenOrientation.Landscape;
            iPhoneSettings.screenCanDarken = false;
        }
        else
        {
            lowPassValue = Vector3.zero;
            Screen.lockCursor = true;
            Screen.showCursor = false;
        }
        // Used for health, death and all sound clips, so a scene without ThirdPersonStatus only
        // logs here and then fails at the first use.
        thirdPersonS = (ThirdPersonStatus)UnityEngine.Object.FindObjectOfType(typeof(ThirdPersonStatus));
        if (!thirdPersonS) Debug.Log("No link to Level Status");
        InvertControls = false;
    }
    public void Start()
    {
        PlayerPrefs.SetInt("mbGameSession", 1);
        o_script = (GameController)UnityEngine.Object.FindObjectOfType(typeof(GameController));
        if (!o_script) Debug.Log("No link to Game Status");
        // The per-track tables in GameController are indexed [level - 1][world], so ActualLevel is
        // 1-based while ActualWorld is used as-is; the same pattern recurs throughout.
        codestring = GameController.OFLBcode[GameController.ActualLevel - 1][GameController.ActualWorld];
        achl = GameController.OFALcode[GameController.ActualLevel - 1][GameController.ActualWorld];
        achlevelstring = achl.ToString();
        trackName = GameController.altName[GameController.ActualLevel - 1][GameController.ActualWorld];
        // OnGUI's incoming-challenge branch only runs while challengeLaunched is false.
        GameController.challengeLaunched = true;
        // Refills the tank from the reserve before the run. Example: capacity 100, left 30,
        // reserve 250 takes res = 70, leaving the reserve at 180 and the tank full; both values
        // are then written to PlayerPrefs.
        if (1 == GameController.hAutoRefill)
        {
            int res;
            if (GameController.TotalHydrogen > GameController.hTankCapacity - GameController.HydrogenLeft)
            {
                res = GameController.hTankCapacity - GameController.HydrogenLeft;
                GameController.TotalHydrogen -= res;
                GameController.HydrogenLeft = GameController.hTankCapacity;
            }
            else
            {
                GameController.HydrogenLeft += GameController.TotalHydrogen;
                GameController.TotalHydrogen = 0;
            }
            PlayerPrefs.SetInt("NumSvL", GameController.HydrogenLeft);
            PlayerPrefs.SetInt("NumTvL", GameController.TotalHydrogen);
        }
        // The default marble is made of these two meshes; their parent orgch is where a substitute
        // ball model is placed.
        playermetal = GameObject.Find("Grey_color");
        playerblue = GameObject.Find("blue_glow");
        Transform orgch = playermetal.transform.parent;
        // Values 0 and 4 keep the marble; any other value destroys the marble meshes, spawns the
        // matching ball prefab at the parent's pose and resizes the sphere collider to that model.
        if (GameController.PhysMat != 0 && GameController.PhysMat != 4)
        {
            UnityEngine.Object.Destroy(playermetal);
            UnityEngine.Object.Destroy(playerblue);
            playermetal = null;
            playerblue = null;
            SphereCollider palla = (SphereCollider)GetComponent(typeof(SphereCollider));
            switch (GameController.PhysMat)
            {
                case 1:
                    playerobj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("balls/ballPin"), orgch.position, orgch.rotation);
                    palla.radius = 0.4f;
                    break;
                case 2:
                    playerobj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("balls/ballGolf"), orgch.position, orgch.rotation);
                    palla.radius = 0.45f;
                    break;
                case 3:
                    playerobj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("balls/ballTennis"), orgch.position, orgch.rotation);
                    palla.radius = 0.6f;
                    break;
                case 4:
                    playerobj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("balls/ballTennis"), orgch.position, orgch.rotation);
                    palla.radius = 0.6f;
                    break;
                case 5:
                    playerobj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("balls/ballBasket"), orgch.position, orgch.rotation);
                    palla.radius = 0.85f;
                    break;
                case 6:
                    playerobj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("balls/ballBeach"), orgch.position, orgch.rotation);
                    palla.radius = 0.9f;
                    break;
                case 7:
                    playerobj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("balls/ballSoccer"), orgch.position, orgch.rotation);
                    palla.radius = 0.6f;
                    // The soccer prefab is also scaled down to 1/16 on every axis to fit the
                    // collider.
                    playerobj.transform.localScale = new Vector3(0.0625f, 0.0625f, 0.0625f);
                    break;
            }
            playerobj.name = "playerobj";
            playerobj.transform.parent = orgch;
            playerobj.layer = 8;
        }
        // Value 4 is the marble again, with red materials loaded in place of the default ones.
        if (GameController.PhysMat == 4)
        {
            playermetal.renderer.material = (Material)Resources.Load("balls/Materials/ball_metal_red");
            playerblue.renderer.material = (Material)Resources.Load("balls/Materials/ball_color_red");
        }
        // Resets the inertia orientation and sets the spin cap and damping before the chosen mass
        // and material are applied below.
        GetComponent<Rigidbody>().inertiaTensorRotation = Quaternion.identity;
        GetComponent<Rigidbody>().maxAngularVelocity = maxSpeed;
        GetComponent<Rigidbody>().drag = 0.05f;
        GetComponent<Rigidbody>().angularDrag = 0.5f;
        // Sensitivity becomes the factor that turns the clamped tilt into horizontal gravity in
        // FixedUpdate.
        multiplierForce = GameController.Sensib;
        BallMass = GameController.BallMass;
        smooth = GameController.Smoothing;
        stringhe[0] = "Space Marble";
        stringhe[1] = "Pinball";
        stringhe[2] = "Golf ball";
        stringhe[3] = "Tennis ball";
        stringhe[4] = "Space Marble";
        stringhe[5] = "Basketball";
        stringhe[6] = "Beach ball";
        stringhe[7] = "Soccer ball";
        int i = 0;
        for (; i < 8; i++) PM[i] = new PhysicMaterial(stringhe[i]);
        PM[0].dynamicFriction = .7f;
        PM[0].staticFriction = .5f;
        PM[0].bounciness = .25f;
        // With Maximum friction combine, the larger of the ball's and the surface's friction is
        // used in contacts, and with Minimum bounce combine the smaller bounciness; the other
        // balls mix these choices with Average.
        PM[0].frictionCombine = PhysicMaterialCombine.Maximum;
        PM[0].bounceCombine = PhysicMaterialCombine.Minimum;
        PM[1].dynamicFriction = .5f;
        PM[1].staticFriction = .5f;
        PM[1].bounciness = .25f;
        PM[1].frictionCombine = PhysicMaterialCombine.Average;
        PM[1].bounceCombine = PhysicMaterialCombine.Minimum;
        PM[2].dynamicFriction = .75f;
        PM[2].staticFriction = .5f;
        PM[2].bounciness = .1f;
        PM[2].frictionCombine = PhysicMaterialCombine.Average;
        PM[2].bounceCombine = PhysicMaterialCombine.Minimum;
        PM[3].dynamicFriction = .85f;
        PM[3].staticFriction = .65f;
        PM[3].bounciness = .5f;
        PM[3].frictionCombine = PhysicMaterialCombine.Average;
        PM[3].bounceCombine = PhysicMaterialCombine.Maximum;
        PM[4].dynamicFriction = .7f;
        PM[4].staticFriction = .5f;
        PM[4].bounciness = .1f;
        PM[4].frictionCombine = PhysicMaterialCombine.Maximum;
        PM[4].bounceCombine = PhysicMaterialCombine.Minimum;
        PM[5].dynamicFriction = .75f;
        PM[5].staticFriction = .75f;
        PM[5].bounciness = .75f;
        PM[5].frictionCombine = PhysicMaterialCombine.Average;
        PM[5].bounceCombine = PhysicMaterialCombine.Maximum;
        PM[6].dynamicFriction = .25f;
        PM[6].staticFriction = .25f;
        PM[6].bounciness = .25f;
        PM[6].frictionCombine = PhysicMaterialCombine.Average;
        PM[6].bounceCombine = PhysicMaterialCombine.Average;
        PM[7].dynamicFriction = .75f;
        PM[7].staticFriction = .75f;
        PM[7].bounciness = .25f;
        PM[7].frictionCombine = PhysicMaterialCombine.Average;
        PM[7].bounceCombine = PhysicMaterialCombine.Maximum;
        // PhysMat must lie in 0..7, otherwise indexing PM throws.
        GetComponent<Collider>().material = PM[GameController.PhysMat];
        GetComponent<Rigidbody>().mass = BallMass;
        levelEndCounter = 0;
        DirLight = GameObject.Find("Directional light");
        // Saved here so the sleeping-ball dimming can be undone when the player wakes the ball.
        oldDirIntensity = DirLight.light.intensity;
        // Each of these objects must exist in the scene under exactly these names: GameObject.Find
        // returns null for a missing one and the next member access throws.
        ENDTIME = GameObject.Find("ENDtime");
        GUIReady = GameObject.Find("GUIready");
        GUIGo = GameObject.Find("GUIgo");
        GUIFps = GameObject.Find("GUIfps");
        GUIFps.guiText.enabled = false;
        GUILoading = GameObject.Find("GUIloading");
        GUIGamemenu = GameObject.Find("GUIgamemenu");
        GUIEndlevelBAD = GameObject.Find("GUIendBAD");
        GUIEndlevelOK = GameObject.Find("GUIendOK");
        SKIPINFO = GameObject.Find("GUIskipinfo");
        GUIBolla = GameObject.Find("GUIbolla");
        HUDbottom = GameObject.Find("GUIHUDbottom");
        timerobj = GameObject.Find("GUItime");
        timescript = (GUITimer)timerobj.GetComponent(typeof(GUITimer));
        mphobj = GameObject.Find("GUImph");
        mphscript = (GUImph)mphobj.GetComponent(typeof(GUImph));
        GUISpeedGauge = GameObject.Find("GUImphg");
        GUISpeedGauge.guiTexture.enabled = false;
        GUIFlashButton = GameObject.Find("GUIflashbut");
        GUIFlashButton.guiTexture.enabled = false;
        hudobj = GameObject.Find("GUIHUD");
        hudscript = (GUIHUD)hudobj.GetComponent(typeof(GUIHUD));
        zParticleEmitter = GameObject.Find("zZz_pe").particleEmitter;
        sciaEmitter = GameObject.Find("Pivot_scia");
        TR = (TrailRenderer)sciaEmitter.GetComponent(typeof(TrailRenderer));
        trailmat = TR.material;
        trailmat2 = (Material)Resources.Load("trailboost");
        GameObject PT = GameObject.Find("Puff_Particles");
        blobShadow = GameObject.Find("BlobShadow");
        MainCam = GameObject.Find("Main Camera");
        CameraMono = (SpecialFollow)MainCam.GetComponent(typeof(SpecialFollow));
        // Example: a 30-second intro clip gives 30 * 50 = 1500 steps to count down.
        animtimer = (int)(MainCam.animation.clip.length * constantFixedTime);
        hudobj.audio.volume = GameController.SoundLevel;
        GetComponent<AudioSource>().volume = GameController.SoundLevel;
        GUIReady.audio.volume = GameController.SoundLevel;
        GUIGo.audio.volume = GameController.SoundLevel;
        zParticleEmitter.audio.volume = GameController.SoundLevel;
        // World 5, level 1 is the tutorial track: it uses its own clip, has no target time and
        // resets every hint flag.
        if (GameController.ActualLevel == 1 && GameController.ActualWorld == 5)
        {
            animationString = "MainCam_Start_Tutorial";
            trackname_gui = "Tutorial";
            tutStarted = 0;
            tutHud = 0;
            tutCheck = 0;
            tutCurve = 0;
            tutHole = 0;
            tutSlope = 0;
            tutDanger = 0;
            tutTimeBonus = 0;
        }
        else
        {
            int ScoreMemo = GameController.pScore[GameController.ActualLevel - 1][GameController.ActualWorld];
            trackname_gui = GameController.altName[GameController.ActualLevel - 1][GameController.ActualWorld];
            int min;
            int sec;
            int ful;
            // Scores are packed as minutes * 10000 + seconds * 100 + hundredths; 12345 unpacks to
            // min 1, sec 23, ful 45 and is shown as 1'23''.45.
            min = ScoreMemo / 10000;
            sec = (ScoreMemo - min * 10000) / 100;
            ful = ScoreMemo - min * 10000 - sec * 100;
            tracktarget_gui = min + "'" + sec + "''." + ful.ToString("00");
            // Single-digit levels get a leading zero, so level 6 builds "MainCam_Start_" + world +
            // "_Level06" and level 10 builds "_Level10".
            if (GameController.ActualLevel.ToString().Length == 1) animationString = "MainCam_Start_" + GameController.WorldStrings[GameController.ActualWorld] + "_Level0" + GameController.ActualLevel.ToString();
            else animationString = "MainCam_Start_" + GameController.WorldStrings[GameController.ActualWorld] + "_Level" + GameController.ActualLevel.ToString();
        }
        // The ball stays in stand-by with gravity off and its renderers hidden until the intro
        // ends; the rolling sound is stopped and its velocity updates are tied to the fixed step.
        playerstate = activeStandBy;
        neverDiedSession = true;
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().velocityUpdateMode = AudioVelocityUpdateMode.Fixed;
        blobShadow.active = false;
        GUIBolla.guiTexture.enabled = false;
        SKIPINFO.guiTexture.enabled = true;
        if (GameController.ChallengeActive && GameController.challengeLaunched) OFchallengeimage = (Texture2D)Resources.Load("ChallengeIcon");
        // On the larger devices, worlds 4 and 5 swap the scene skybox for a high-resolution one,
        // chosen by level above or below 5, that follows the main camera.
        if (GameController.oniPad || GameController.fourthGen)
            if (GameController.ActualWorld == 5 || GameController.ActualWorld == 4)
            {
                SpaceSkybox = GameObject.Find("aSkybox");
                UnityEngine.Object.Destroy(SpaceSkybox);
                SpaceSkybox = null;
                if (GameController.ActualLevel > 5) SpaceSkybox = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("aSkybox_ipad"));
                else SpaceSkybox = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("bSkybox_ipad"));
                FollowTransform StarC = (FollowTransform)SpaceSkybox.GetComponent(typeof(FollowTransform));
                StarC.targetTransform = MainCam.transform;
            }
        if (GameController.oniPad)
        {
            GUIGamemenu.guiTexture.texture = (Texture)Resources.Load("Ingame_menu");
            GUIEndlevelBAD.guiTexture.texture = (Texture)Resources.Load("end_level_bad_ipad");
            GUIEndlevelOK.guiTexture.texture = (Texture)Resources.Load("end_level_ok_ipad");
            // pixelInset returns a copy of the Rect, so each edit is made on a local and written
            // back.
            Rect ap = SKIPINFO.guiTexture.pixelInset;
            ap.y = 290;
            SKIPINFO.guiTexture.pixelInset = ap;
            Rect aq = HUDbottom.guiTexture.pixelInset;
            aq.y = -370;
            HUDbottom.guiTexture.pixelInset = aq;
            Vector2 ar = GUIFps.guiText.pixelOffset;
            ar.y = -340;
            GUIFps.guiText.pixelOffset = ar;
            GUIFlashButton.guiTexture.texture = (Texture)Resources.Load("boost_ipad");
            Rect Pinset = GUIFlashButton.guiTexture.pixelInset;
            Pinset.x = -390;
            GUIFlashButton.guiTexture.pixelInset = Pinset;
            Rect Pinset2 = GUIFlashButton.guiTexture.pixelInset;
            Pinset2.y = -181;
            GUIFlashButton.guiTexture.pixelInset = Pinset2;
            Rect Pinset3 = GUIFlashButton.guiTexture.pixelInset;
            Pinset3.width = 98;
            GUIFlashButton.guiTexture.pixelInset = Pinset3;
            Rect Pinset4 = GUIFlashButton.guiTexture.pixelInset;
            Pinset4.height = 98;
            GUIFlashButton.guiTexture.pixelInset = Pinset4;
            Rect am = GUIGamemenu.guiTexture.pixelInset;
            am.width = 1024;
            GUIGamemenu.guiTexture.pixelInset = am;
            Rect amb = GUIEndlevelBAD.guiTexture.pixelInset;
            amb.width = 1024;
            GUIEndlevelBAD.guiTexture.pixelInset = amb;
            Rect amc = GUIEndlevelOK.guiTexture.pixelInset;
            amc.width = 1024;
            GUIEndlevelOK.guiTexture.pixelInset = amc;
            Rect amd = GUIGamemenu.guiTexture.pixelInset;
            amd.height = 768;
            GUIGamemenu.guiTexture.pixelInset = amd;
            Rect ame = GUIEndlevelBAD.guiTexture.pixelInset;
            ame.height = 768;
            GUIEndlevelBAD.guiTexture.pixelInset = ame;
            Rect amf = GUIEndlevelOK.guiTexture.pixelInset;
            amf.height = 768;
            GUIEndlevelOK.guiTexture.pixelInset = amf;
            Rect Pinset5 = GUIGamemenu.guiTexture.pixelInset;
            Pinset5.x = -512;
            GUIGamemenu.guiTexture.pixelInset = Pinset5;
            Rect Pinset6 = GUIEndlevelBAD.guiTexture.pixelInset;
            Pinset6.x = -512;
            GUIEndlevelBAD.guiTexture.pixelInset = Pinset6;
            Rect Pinset7 = GUIEndlevelOK.guiTexture.pixelInset;
            Pinset7.x = -512;
            GUIEndlevelOK.guiTexture.pixelInset = Pinset7;
            Rect Pinset8 = GUIGamemenu.guiTexture.pixelInset;
            Pinset8.y = -384;
            GUIGamemenu.guiTexture.pixelInset = Pinset8;
            Rect Pinset9 = GUIEndlevelBAD.guiTexture.pixelInset;
            Pinset9.y = -384;
            GUIEndlevelBAD.guiTexture.pixelInset = Pinset9;
            Rect Pinset10 = GUIEndlevelOK.guiTexture.pixelInset;
            Pinset10.y = -384;
            GUIEndlevelOK.guiTexture.pixelInset = Pinset10;
            Rect Pinset11 = GUILoading.guiTexture.pixelInset;
            Pinset11.y = -382;
            GUILoading.guiTexture.pixelInset = Pinset11;
            ipadbutoff = 23;
            ipadbutxoff = 30;
            // Offsetting by 272 and 224 centres the 480x320 tutorial window in the 1024x768 area
            // given to the menu textures above.
            windowRectTutorial = new Rect(272, 224, 480, 320);
        }
        else if (GameController.fourthGen)
        {
            GUIGamemenu.guiTexture.texture = (Texture)Resources.Load("Ingame_menu");
            GUIEndlevelBAD.guiTexture.texture = (Texture)Resources.Load("end_level_bad_ipad");
            GUIEndlevelOK.guiTexture.texture = (Texture)Resources.Load("end_level_ok_ipad");
            GUIFlashButton.guiTexture.texture = (Texture)Resources.Load("boost_ipad");
            Rect aktempv = GUIFlashButton.guiTexture.pixelInset;
            aktempv.x = -390;
            GUIFlashButton.guiTexture.pixelInset = aktempv;
            Rect aktempv2 = GUIFlashButton.guiTexture.pixelInset;
            aktempv2.y = -181;
            GUIFlashButton.guiTexture.pixelInset = aktempv2;
            Rect aktempv3 = GUIFlashButton.guiTexture.pixelInset;
            aktempv3.width = 98;
            GUIFlashButton.guiTexture.pixelInset = aktempv3;
            Rect aktempv4 = GUIFlashButton.guiTexture.pixelInset;
            aktempv4.height = 98;
            GUIFlashButton.guiTexture.pixelInset = aktempv4;
            Rect ap = SKIPINFO.guiTexture.pixelInset;
            ap.y = 250;
            SKIPINFO.guiTexture.pixelInset = ap;
            Rect aq = HUDbottom.guiTexture.pixelInset;
            aq.y = -306;
            HUDbottom.guiTexture.pixelInset = aq;
            Vector2 ar = GUIFps.guiText.pixelOffset;
            ar.y = -276;
            GUIFps.guiText.pixelOffset = ar;
            Rect am = GUIGamemenu.guiTexture.pixelInset;
            am.width = 800;
            GUIGamemenu.guiTexture.pixelInset = am;
            Rect amb = GUIEndlevelBAD.guiTexture.pixelInset;
            amb.width = 800;
            GUIEndlevelBAD.guiTexture.pixelInset = amb;
            Rect amc = GUIEndlevelOK.guiTexture.pixelInset;
            amc.width = 800;
            GUIEndlevelOK.guiTexture.pixelInset = amc;
            Rect amd = GUIGamemenu.guiTexture.pixelInset;
            amd.height = 480;
            GUIGamemenu.guiTexture.pixelInset = amd;
            Rect ame = GUIEndlevelBAD.guiTexture.pixelInset;
            ame.height = 480;
            GUIEndlevelBAD.guiTexture.pixelInset = ame;
            Rect amf = GUIEndlevelOK.guiTexture.pixelInset;
            amf.height = 480;
            GUIEndlevelOK.guiTexture.pixelInset = amf;
            Rect Pinset5 = GUIGamemenu.guiTexture.pixelInset;
            Pinset5.x = -400;
            GUIGamemenu.guiTexture.pixelInset = Pinset5;
            Rect Pinset6 = GUIEndlevelBAD.guiTexture.pixelInset;
            Pinset6.x = -400;
            GUIEndlevelBAD.guiTexture.pixelInset = Pinset6;
            Rect Pinset7 = GUIEndlevelOK.guiTexture.pixelInset;
            Pinset7.x = -400;
            GUIEndlevelOK.guiTexture.pixelInset = Pinset7;
            Rect Pinset8 = GUIGamemenu.guiTexture.pixelInset;
            Pinset8.y = -240;
            GUIGamemenu.guiTexture.pixelInset = Pinset8;
            Rect Pinset9 = GUIEndlevelBAD.guiTexture.pixelInset;
            Pinset9.y = -240;
            GUIEndlevelBAD.guiTexture.pixelInset = Pinset9;
            Rect Pinset10 = GUIEndlevelOK.guiTexture.pixelInset;
            Pinset10.y = -240;
            GUIEndlevelOK.guiTexture.pixelInset = Pinset10;
            Rect Pinset11 = GUILoading.guiTexture.pixelInset;
            Pinset11.y = -198;
            GUILoading.guiTexture.pixelInset = Pinset11;
            ipadbutoff = 18;
            ipadbutxoff = 25;
            gen4Off = 10;
            // The fourthGen layout shifts the tutorial window by 240 and 160 instead.
            windowRectTutorial = new Rect(240, 160, 480, 320);
        }
        else
        {
            ipadbutoff = 0;
            ipadbutxoff = 0;
            // The base layout uses unscaled positions, so OnGUI's fixed rectangles assume a
            // 480x320 screen there.
            windowRectTutorial = new Rect(0, 0, 480, 320);
        }
        // fine ipad specifiche, per economizzare i moltiplicatori in onGUI
        int p1 = Screen.width / 2;
        Vector2 p2 = ENDTIME.guiText.pixelOffset;
        p2.x = p1;
        ENDTIME.guiText.pixelOffset = p2;
        GUIGamemenu.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.55f);
        // Hides whichever ball model is in use; the same two-way switch recurs wherever the ball
        // is shown or hidden.
        switch (GameController.PhysMat)
        {
            case 0:
            case 4:
                playermetal.transform.renderer.enabled = false;
                playerblue.transform.renderer.enabled = false;
                break;
            default:
                playerobj.transform.renderer.enabled = false;
                break;
        }
        // Gives the first landing a reference height for the fall test.
        inAirOldY = transform.position.y;
        GUIhlevel = SpecialFollow.hlevelgui;
        GUIhlevel.renderer.enabled = false;
    }
    /// <summary>
    /// Counts the new contact and, on the first contact after being fully airborne, marks the ball
    /// grounded and picks the landing outcome from the drop height, skipped once health has reached
    /// 0.
    /// </summary>
    public void OnCollisionEnter(Collision collision)
    {
        state++;
        if (state > 0)
        {
            // Only the first contact point is used: its normal orients the effects so their up
            // axis matches the surface.
            ContactPoint c = collision.contacts[0];
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, c.normal);
            Vector3 pos = transform.position;
            if (state == 1)
            {
                grounded = true;
                groundedTime = 0;
                if (ThirdPersonStatus.health > 0)
                {
                    // Example: leaving contact at y 10 and landing at y 4 gives diff 6, which is a
                    // crash; landing at y 6.5 gives 3.5, which is the drunk effect.
                    float diff = inAirOldY - GetComponent<Rigidbody>().position.y;
                    if (diff > 5)
                    {
                        if (thirdPersonS.deathCrashSound)
                            if (GameController.PhysMat == 0 || GameController.PhysMat == 4) zParticleEmitter.audio.PlayOneShot(thirdPersonS.deathCrashSound);
                        // A crash leaves debris, stops the ball dead with a small upward nudge and
                        // starts AboutToDie; the actual death comes 50 steps later from
                        // FixedUpdate.
                        PS = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("sbriciola"), pos, rot);
                        PS.active = true;
                        AboutToDie = 1;
                        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                        GetComponent<Rigidbody>().velocity = Vector3.zero;
                        GetComponent<Rigidbody>().AddForce(0, 5, 0);
                        thirdPersonS.RestoreHealth();
                        inAirCounter = 0;
                    }
                    else if (diff > 3)
                    {
                        Vector3 birddir = pos;
                        Quaternion birdrot = rot;
                        if (thirdPersonS.drunkSound) zParticleEmitter.audio.PlayOneShot(thirdPersonS.drunkSound);
                        // Landing hard again while already drunk restarts the count at 1 without
                        // spawning a second pair of birds.
                        if (isDrunk > 1)
                        {
                            isDrunk = 1;
                            thirdPersonS.RestoreHealth();
                            inAirCounter = 0;
                            GetComponent<AudioSource>().Play();
                        }
                        else
                        {
                            // Two bird effects are spawned half a unit above the ball at different
                            // tilts.
                            birddir.y = birddir.y + .50f;
                            birdrot.eulerAngles = (new Vector3(45, 0, 0));
                            DrunkB = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Drunk_Birds"), birddir, birdrot);
                            birdrot.eulerAngles = (new Vector3(-45, 22.5f, 0));
                            DrunkB2 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Drunk_Birds"), birddir, birdrot);
                            isDrunk = 1;
                            GetComponent<AudioSource>().Play();
                            thirdPersonS.RestoreHealth();
                            inAirCounter = 0;
                        }
                    }
                    else
                    {
                        // A normal landing spawns a puff a tenth of a unit above the contact that
                        // removes itself when its particles end, and restarts the rolling sound.
                        pos.y = pos.y + .10f;
                        GameObject esplod = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Puff_Particles"), pos, rot);
                        esplod.renderer.enabled = true;
                        ParticleAnimator parA = (ParticleAnimator)esplod.particleEmitter.GetComponent(typeof(ParticleAnimator));
                        parA.autodestruct = true;
                        if (thirdPersonS.struckSound) zParticleEmitter.audio.PlayOneShot(thirdPersonS.struckSound);
                        GetComponent<AudioSource>().Play();
                        thirdPersonS.RestoreHealth();
                        inAirCounter = 0;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Only when the last contact ends: the ball becomes airborne, the count is clamped back to 0,
    /// the take-off height is stored for the next landing test and the rolling sound pauses.
    /// </summary>
    public void OnCollisionExit()
    {
        state--;
        if (state < 1)
        {
            grounded = false;
            state = 0;
            inAirOldY = GetComponent<Rigidbody>().position.y;
            GetComponent<AudioSource>().Pause();
        }
    }
    /// <summary>
    /// Runs in order: skin choice, challenge icon, incoming-challenge reload, intro level-name
    /// window, tutorial hint window, then either the pause menu or the end-of-level screen.
    /// </summary>
    public void OnGUI()
    {
        // The layout pass stays off except on calls that open a GUI.Window, which sets
        // useGUILayout back to true.
        useGUILayout = false;
        if (GameController.oniPad || GameController.fourthGen)
        {
            if (hudscript.iPadgSkin) GUI.skin = hudscript.iPadgSkin;
            else Debug.Log("StartMenuGUI : GUI Skin object missing!");
        }
        else
        {
            if (hudscript.gSkin) GUI.skin = hudscript.gSkin;
            else Debug.Log("StartMenuGUI : GUI Skin object missing!");
        }
        // The challenge icon is drawn scaled near the level-name box while the intro is in its
        // first part or its last step, and at a fixed size elsewhere otherwise.
        if (GameController.ChallengeActive && GameController.challengeLaunched)
        {
            if (animtimer <= 1 || animtimer > 5 * constantFixedTime)
                if (MainCam.animation.IsPlaying(animationString))
                    if (GameController.oniPad || GameController.fourthGen) GUI.DrawTexture(new Rect(60 * o_script.multipw + (ipadbutoff * 1.75f), 274 * o_script.multiph + ipadbutoff / 5, 50 * o_script.multiph, 29 * o_script.multiph), OFchallengeimage);
                    else GUI.DrawTexture(new Rect(75 * o_script.multipw + (ipadbutoff * 1.75f), 284 * o_script.multiph + ipadbutoff / 5, 50 * o_script.multiph, 29 * o_script.multiph), OFchallengeimage);
                else
                    if (GameController.oniPad || GameController.fourthGen) GUI.DrawTexture(new Rect(105 * o_script.multipw + (ipadbutoff * 1.5f), (297 + ipadbutoff / 4 - gen4Off / 2) * o_script.multiph, 50, 29), OFchallengeimage);
                    else GUI.DrawTexture(new Rect(65 * o_script.multipw + (ipadbutoff * 1.5f), 275 * o_script.multiph, 50, 29), OFchallengeimage);
        }
        // Reads the incoming challenge from PlayerPrefs, sets the world, level, sender and loading
        // message, and reloads through DummyScene; challengeLaunched is set first so this runs
        // once.
        if (GameController.ChallengeActive && (!GameController.challengeLaunched))
        {
            string FulloutCL = null;
            GameController.challengeLaunched = true;
            hasLoadStarted = true; // impedisco rateo di NextLevel
            GameController.ActualWorld = PlayerPrefs.GetInt("IncomingChallengeWorld");
            GameController.ActualLevel = PlayerPrefs.GetInt("IncomingChallengeLevel");
            GameController.ChallengeSender = PlayerPrefs.GetString("IncomingChallengeUser");
            FulloutCL = "Beat " + GameController.ChallengeSender + " on " + GameController.altName[GameController.ActualLevel - 1][GameController.ActualWorld] + " time to beat: " + PlayerPrefs.GetString("IncomingChallengeTime");
            Debug.Log(FulloutCL);
            GameController.myString = FulloutCL;
            if (GameController.oniPad || GameController.fourthGen)
            {
                GameController.smartDeviceLoadPic = (Texture2D)Resources.Load("challenge_ipad");
            }
            else
            {
                GameController.smartDeviceLoadPic = (Texture2D)Resources.Load("challenge");
            }
            Application.LoadLevel("DummyScene");
        }
        // The level-name window is open while the intro has between 29 and 8 seconds left;
        // levelNameWin chooses which line to show inside that span.
        if (MainCam.animation.IsPlaying(animationString))
        {
            if (animtimer >= 8 * constantFixedTime && animtimer < 29 * constantFixedTime)
            {
                Rect level_name_r = default(Rect);
                if (GameController.oniPad)
                    level_name_r = new Rect(60 * o_script.multipw, 267 * o_script.multiph, 360 * o_script.multipw, 110);
                else if (GameController.fourthGen)
                    level_name_r = new Rect(60 * o_script.multipw, 267 * o_script.multiph, 360 * o_script.multipw, 90);
                else level_name_r = new Rect(60, 267, 360, 57);
                useGUILayout = true;
                level_name_r = GUI.Window(0, level_name_r, levelNameWin, string.Empty);
            }
            if (animtimer < 8 * constantFixedTime) useGUILayout = false;
        }
        // Any hint flag at 1 freezes the game: timeScale and fixedDeltaTime go to 0, which stops
        // physics and the step counters until tutorialWin's button restores both.
        if (tutStarted == 1 || tutHud == 1 || tutCheck == 1 || tutCurve == 1 || tutDanger == 1 || tutHole == 1 || tutSlope == 1 || tutTimeBonus == 1)
        {
            useGUILayout = true;
            Time.timeScale = 0;
            Time.fixedDeltaTime = 0;
            GetComponent<AudioSource>().Stop();
            ispausedtutorial = true;
            ispaused = true;
            windowRectTutorial = GUI.Window(0, windowRectTutorial, tutorialWin, string.Empty, hudscript.WindowTutorial);
        }
        // The pause menu is drawn only for a pause the player asked for, not for one caused by a
        // tutorial hint.
        if (ispaused && (!ispausedtutorial))
        {
            // tasti integrazioni extra openfeint (achievements e leaderboard)
            string str = null;
            // OpenFeint is called by method name through UnityRuntimeServices.Invoke on
            // GameController.openFeint, so the names are plain strings and a mismatch shows up
            // only at run time.
            if (GUI.Button(new Rect(114 * o_script.multipw, 25 * o_script.multiph, 36 * o_script.multipw, 36 * o_script.multipw), "", "OFach"))
                UnityRuntimeServices.Invoke(GameController.openFeint, "LaunchAchievements", new object[]{}, typeof(MonoBehaviour));
            if (GUI.Button(new Rect(324 * o_script.multipw, 25 * o_script.multiph, 36 * o_script.multipw, 36 * o_script.multipw), "", "OFlb"))
                UnityRuntimeServices.Invoke(GameController.openFeint, "LaunchDashboardWithLeaderboardID", new object[]{codestring}, typeof(MonoBehaviour));
            // The tutorial has no target time, so "None" is shown; other tracks unpack pScore as
            // in Start.
            if (GameController.ActualLevel == 1 && GameController.ActualWorld == 5) str = "None";
            else
            {
                int ScoreMemo = GameController.pScore[GameController.ActualLevel - 1][GameController.ActualWorld];
                int min;
                int sec;
                int ful;
                min = ScoreMemo / 10000;
                sec = (ScoreMemo - min * 10000) / 100;
                ful = ScoreMemo - min * 10000 - sec * 100;
                str = min + "'" + sec + "''." + ful.ToString("00");
            }
            if (GameController.oniPad || GameController.fourthGen)
            {
                GUI.Label(new Rect(125 * o_script.multipw, 296 * o_script.multiph, 217 * o_script.multipw, 53 * o_script.multiph), str);
            }
            else GUI.Label(new Rect(125, 291, 217, 53), str);
            if (GameController.oniPad || GameController.fourthGen)
            {
                GUI.Label(new Rect(125 * o_script.multipw, 257 * o_script.multiph, 217 * o_script.multipw, 53 * o_script.multiph), GameController.WorldStrings[GameController.ActualWorld] + " - level " + GameController.ActualLevel + ": ''" + trackname_gui + "''", "WhiteText");
            }
            else GUI.Label(new Rect(125, 245, 217, 33), GameController.WorldStrings[GameController.ActualWorld] + " - " + trackname_gui, "WhiteText");
            // Restores time before reloading, because Time.timeScale and fixedDeltaTime are global
            // and would otherwise carry the frozen values into the reloaded scene.
            if (GUI.Button(new Rect(129 * o_script.multipw, 65 * o_script.multiph, 217 * o_script.multipw, 58 * o_script.multiph), "RESTART", hudscript.redStyle))
            {
                ispaused = false;
                System.GC.Collect();
                Time.timeScale = 1;
                Time.fixedDeltaTime = (1f / constantFixedTime) * Time.timeScale;
                GUIGamemenu.guiTexture.enabled = false;
                GUILoading.guiTexture.enabled = true; // fermo il caricamento attuale e ri-attivo la load.
                SpecialFollow.altezza = 2f;
                inAirOldY = transform.position.y;
                inAirCounter = 0;
                thirdPersonS.RestoreHealth();
                switch (GameController.PhysMat)
                {
                    case 0:
                    case 4:
                        playermetal.transform.renderer.enabled = true;
                        playerblue.transform.renderer.enabled = true;
                        break;
                    default:
                        playerobj.transform.renderer.enabled = true;
                        break;
                }
                Application.LoadLevel("DummyScene");
            }
            // Unfreezes in place: the take-off height and air count are reset so the pause does
            // not count as a fall, and the ball and its sound come back.
            if (GUI.Button(new Rect(129 * o_script.multipw, 124 * o_script.multiph, 217 * o_script.multipw, 58 * o_script.multiph), "RESUME", hudscript.redStyle))
            {
                ispaused = false;
                System.GC.Collect();
                Time.timeScale = 1;
                Time.fixedDeltaTime = (1f / constantFixedTime) * Time.timeScale;
                GUIGamemenu.guiTexture.enabled = false;
                SpecialFollow.altezza = 2f;
                inAirOldY = transform.position.y;
                inAirCounter = 0;
                GetComponent<AudioSource>().Play();
                switch (GameController.PhysMat)
                {
                    case 0:
                    case 4:
                        playermetal.transform.renderer.enabled = true;
                        playerblue.transform.renderer.enabled = true;
                        break;
                    default:
                        playerobj.transform.renderer.enabled = true;
                        break;
                }
            }
            // isLoading guards against a second press starting another load.
            if (!isLoading)
            {
                if (GUI.Button(new Rect(129 * o_script.multipw, 183 * o_script.multiph, 217 * o_script.multipw, 58 * o_script.multiph), "NEXT TRACK", hudscript.redStyle))
                {
                    ispaused = false;
                    Time.timeScale = 1;
                    Time.fixedDeltaTime = (1f / constantFixedTime) * Time.timeScale;
                    System.GC.Collect();
                    SpecialFollow.altezza = 2f;
                    isLoading = true;
                    GUIGamemenu.guiTexture.enabled = false;
                    inAirOldY = transform.position.y;
                    inAirCounter = 0;
                    // Levels go 1, then 6, 7, 8; stepping past 8 reaches 9, which loads logoscreen
                    // instead of another track.
                    GameController.ActualLevel++;
                    if (GameController.ActualLevel == 2) GameController.ActualLevel = 6;
                    if (GameController.ActualLevel == 9) Application.LoadLevel("logoscreen");
                    else Application.LoadLevel("DummyScene");
                }
            }
        }
        else if ((!hasLoadStarted) && playerstate == waitingForLoad && !(levelEndCounter <= (constantFixedTime * 3.6f)))
        {
            // The tutorial ends with a fixed message and an exit button back to the menu, drawn at
            // unscaled positions and shifted by 272, 224 on the larger layouts.
            if (GameController.ActualLevel == 1 && GameController.ActualWorld == 5)
                if (!GameController.oniPad && !GameController.fourthGen)
                {
                    GUI.DrawTexture(new Rect(0, 0, 480, 320), (Texture)Resources.Load("screen_tutorial"));
                    GUI.Label(new Rect(80, 60, 320, 30), " WELL DONE !!!");
                    GUI.Label(new Rect(80, 90, 320, 135), "You are ready to begin your adventure. Beat all the target times in a zone to advance to the next one, and remember, stay balanced in your life too!!");
                    if (GUI.Button(new Rect(130, 220, 220, 60), "EXIT TUTORIAL", hudscript.blueStyle))
                    {
                        GUILoading.guiTexture.enabled = true; // lascio girare la load scene per tutto il tempo di uscita
                        Application.LoadLevel("DummyMenu");
                    }
                }
                else
                {
                    GUI.DrawTexture(new Rect(272, 224, 480, 320), (Texture)Resources.Load("screen_tutorial"));
                    GUI.Label(new Rect(352, 284, 320, 30), " WELL DONE !!!");
                    GUI.Label(new Rect(352, 314, 320, 135), "You are ready to begin your race. Beat all the target times in a zone to advance to the next one !");
                    if (GUI.Button(new Rect(402, 435, 220, 66), "EXIT TUTORIAL", hudscript.blueStyle))
                    {
                        GUILoading.guiTexture.enabled = true; // lascio girare la load scene per tutto il tempo di uscita
                        Application.LoadLevel("DummyMenu");
                    }
                }
            else
            {
                if (GUI.Button(new Rect(408 * o_script.multipw - ipadbutoff, 252 * o_script.multiph + ipadbutoff, 36 * o_script.multipw, 36 * o_script.multipw), "", "OFlb"))
                    UnityRuntimeServices.Invoke(GameController.openFeint, "LaunchDashboardWithLeaderboardID", new object[]{codestring}, typeof(MonoBehaviour));
                if (GUI.Button(new Rect(334 * o_script.multipw, 252 * o_script.multiph + ipadbutoff, 36 * o_script.multipw, 36 * o_script.multipw), "", "OFach"))
                    UnityRuntimeServices.Invoke(GameController.openFeint, "LaunchAchievements", new object[]{}, typeof(MonoBehaviour));
                if (GUI.Button(new Rect(38 * o_script.multipw, 246 * o_script.multiph + ipadbutoff, 48 * o_script.multipw, 48 * o_script.multipw), "", hudscript.greenOFStyle))
                    UnityRuntimeServices.Invoke(GameController.openFeint, "LaunchDashboard", new object[]{}, typeof(MonoBehaviour));
                // On a failed run on the larger layouts the target time is shown as well, unpacked
                // from pScore as elsewhere; gen4Off * 5 lifts it by 50 pixels on fourthGen.
                if (GUIEndlevelBAD.guiTexture.enabled)
                    if (GameController.oniPad || GameController.fourthGen)
                    {
                        if (!isLoading)
                        {
                            int ss = GameController.pScore[GameController.ActualLevel - 1][GameController.ActualWorld];
                            int min = ss / 10000;
                            int sec = (ss - min * 10000) / 100;
                            int ful = ss - min * 10000 - sec * 100;
                            string tar = min + "'" + sec + "''." + ful.ToString("00");
                            GUI.Label(new Rect(240, 220 - (gen4Off * 5), 320, 30), "Target time was: " + tar);
                        }
                    }
                if (GUI.Button(new Rect(42 * o_script.multipw + ipadbutxoff, 200 * o_script.multiph + ipadbutoff, 110 * o_script.multipw, 58 * o_script.multiph), "BUY FULL"))
                {
                    Application.OpenURL("http://www.marblegame.example");
                }
                if (GUI.Button(new Rect(182 * o_script.multipw, 200 * o_script.multiph + ipadbutoff, 110 * o_script.multipw, 58 * o_script.multiph), "RESTART"))
                {
                    GUILoading.guiTexture.enabled = true;
                    SpecialFollow.altezza = 2f;
                    Application.LoadLevel("DummyScene");
                }
                // Same level progression as the pause menu; hasLoadStarted also stops this screen
                // from drawing while the load runs.
                if (GUI.Button(new Rect(322 * o_script.multipw - ipadbutxoff, 200 * o_script.multiph + ipadbutoff, 110 * o_script.multipw, 66 * o_script.multiph), "NEXT TRACK"))
                {
                    if (!isLoading)
                    {
                        SpecialFollow.altezza = 2f;
                        isLoading = true;
                        hasLoadStarted = true;
                        GameController.ActualLevel++;
                        if (GameController.ActualLevel == 2) GameController.ActualLevel = 6;
                        if (GameController.ActualLevel == 9)
                        {
                            ispaused = false;
                            System.GC.Collect();
                            GUILoading.guiTexture.enabled = true;
                            Application.LoadLevel("logoscreen");
                        }
                        else Application.LoadLevel("DummyScene");
                    }
                }
            }
        }
    }
    /// <summary>
    /// Turns the current input into dir once per rendered frame while playing; FixedUpdate applies
    /// it later, so input and physics run at different rates.
    /// </summary>
    public void Update()
    {
        float finalZ = 0.0f, finalY = 0.0f;
        if (playerstate == activeForPlaying)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.Android)
            {
                // The raw reading is low-pass filtered and then passed to
                // o_script.FixAcceleration; its x drives the sideways axis and its y, negated
                // unless invertedZ is set, the forward axis.
                IphoneAcc = Input.acceleration;
                IphoneAcc = LowPassFilterAccelerometer(IphoneAcc);
                Vector3 iacc = o_script.FixAcceleration(IphoneAcc);
                finalY = iacc.x;
                if (!GameController.invertedZ) finalZ = -1 * iacc.y;
                else finalZ = iacc.y;
            }
            else
            {
                // On desktop, mouse movement stands in for tilt, and escape closes a pause.
                finalY = -Input.GetAxis("Mouse Y");
                finalZ = -Input.GetAxis("Mouse X");
                if (ispaused)
                    if (Input.GetKeyDown("escape"))
                    {
                        ispaused = false;
                        Time.timeScale = 1;
                        GUIGamemenu.guiTexture.enabled = false;
                        HUDbottom.guiTexture.enabled = true;
                        GUIFps.guiText.enabled = true;
                        Time.fixedDeltaTime = (1f / constantFixedTime) * Time.timeScale;
                    }
            }
            // Second smoothing stage. Example: last 0.10, new 0.20, smooth 5 and deltaTime 1/60
            // give a lerp step of about 0.083, so the value moves to about 0.108.
            if (smooth > 0 && lastZ != float.PositiveInfinity) finalZ = Mathf.Lerp(lastZ, finalZ, smooth * Time.deltaTime);
            lastZ = finalZ;
            if (smooth > 0 && lastX != float.PositiveInfinity) finalY = Mathf.Lerp(lastX, finalY, smooth * Time.deltaTime);
            lastX = finalY;
            if (!InvertControls)
            {
                // The sideways reading goes to dir.z and the forward one to dir.x, each clamped to
                // ±0.225 so a steep tilt adds no more force than 0.225 times the sensitivity.
                dir.z = Mathf.Clamp(finalY, -0.225f, 0.225f);
                dir.x = Mathf.Clamp(finalZ, -0.225f, 0.225f);
            }
            else
            {
                dir.x = -Mathf.Clamp(finalY, -0.225f, 0.225f);
                dir.z = Mathf.Clamp(finalZ, -0.225f, 0.225f);
            }
        }
    }
    /// <summary>
    /// Per physics step: touch and key input, jumping, the intro countdown and spawn, the
    /// end-of-level sequence, and while playing the death, drunk, steering, sound and sleep
    /// effects.
    /// </summary>
    public void FixedUpdate()
    {
        float playerspeed;
        input_received = false;
        if (!ispaused && playerstate == activeForPlaying)
        {
            // The air-time and jump-cooldown counters advance only while actually playing.
            if (!grounded) groundedTime++;
            if (jumpLimit < 5) jumpLimit++;
            if (jumpLimit > 1000) jumpLimit = 100;
        }
        jump = false;
        float x = default(float);
        float y = default(float);
        string fullout = null;
        SingleRing ringscript;
        float rnd = default(float);
        GameObject esplod = default(GameObject);
        ParticleAnimator parA = default(ParticleAnimator);
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            fingerCount = 0;
            // During the intro, touches are only counted, for the two-finger skip below.
            if (playerstate == activeStandBy)
            {
                int i = 0;
                Touch[] touches = Input.touches;
                for (int len = touches.Length; i < len; i++)
                {
                    if (!(touches[i].phase == TouchPhase.Ended || touches[i].phase == TouchPhase.Canceled))
                    {
                        fingerCount++;
                        x = touches[i].position.x;
                        y = touches[i].position.y;
                    }
                }
            }
            if (playerstate == activeForPlaying && !ispaused && !ispausedtutorial)
            {
                int i = 0;
                Touch[] touches = Input.touches;
                for (int len = touches.Length; i < len; i++)
                {
                    if (!(touches[i].phase == TouchPhase.Ended || touches[i].phase == TouchPhase.Canceled))
                    {
                        fingerCount++;
                        x = touches[i].position.x;
                        y = touches[i].position.y;
                        // Touch positions start at the bottom-left, so this zone is the top-left
                        // corner of the 480x320 base layout, scaled by o_script.multipw and
                        // multiph; touching it pauses the game and freezes time.
                        if (x > 0 && x < 50 * o_script.multipw && y > 270 * o_script.multiph)
                        {
                            ispaused = true;
                            GUIGamemenu.guiTexture.enabled = true;
                            HUDbottom.guiTexture.enabled = false;
                            GUIFps.guiText.enabled = false;
                            GetComponent<AudioSource>().Pause();
                            Time.timeScale = 0;
                            Time.fixedDeltaTime = 0;
                        }
                        else
                            if (x > 0 && x < 64 * o_script.multipw && y < 64 * o_script.multiph)
                            {
                                if (GameController.HydrogenLeft > 0)
                                {
                                    GetComponent<AudioSource>().clip = thirdPersonS.boostSound;
                                    if (!GetComponent<AudioSource>().isPlaying) GetComponent<AudioSource>().Play();
                                    // The start sound plays only on the step the touch begins,
                                    // while the loop keeps playing for as long as it is held.
                                    if (touches[i].phase == TouchPhase.Began)
                                    {
                                        zParticleEmitter.audio.PlayOneShot(thirdPersonS.boostStart);
                                    }
                                    TR.time = (0.45f);
                                    TR.startWidth = .75f;
                                    TR.endWidth = .1f;
                                    TR.material = trailmat2;
                                    // Speeds up only while the sum of the horizontal speeds is
                                    // under 45. Example: vx 20 and vz 20 sum to 40, so each
                                    // becomes 20.5.
                                    if (!(Mathf.Abs(GetComponent<Rigidbody>().velocity.x) + Mathf.Abs(GetComponent<Rigidbody>().velocity.z) >= 45))
                                    {
                                        Vector3 boostVel = GetComponent<Rigidbody>().velocity;
                                        boostVel.x = boostVel.x * 1.025f;
                                        GetComponent<Rigidbody>().velocity = boostVel;
                                        boostVel = GetComponent<Rigidbody>().velocity;
                                        boostVel.z = boostVel.z * 1.025f;
                                        GetComponent<Rigidbody>().velocity = boostVel;
                                    }
                                    GetComponent<AudioSource>().pitch = 1 + Mathf.Abs(GetComponent<Rigidbody>().velocity.z + GetComponent<Rigidbody>().velocity.x) * 0.01f;
                                    // One unit of hydrogen is used per fixed step held, so at 50
                                    // steps per second 100 units last two seconds.
                                    GameController.HydrogenLeft--;
                                    GUIFlashButton.guiTexture.color = new Color(1, 1, 1, 0.5f);
                                }
                                else
                                {
                                    TR.material = trailmat;
                                    TR.time = (0.35f);
                                    TR.startWidth = .45f;
                                    TR.endWidth = .05f;
                                    GetComponent<AudioSource>().Pause();
                                    GetComponent<AudioSource>().clip = thirdPersonS.mainSound;
                                }
                            }
                        else if (x > 416 * o_script.multipw && x < 479 * o_script.multipw && y > 250 * o_script.multiph)
                            {
                                hudobj.audio.Play();
                                o_script.CalibrateAccelerometer();
                            }
                        else if (touches[i].phase == TouchPhase.Began)
                                if (grounded || groundedTime < 5)
                                    if (jumpLimit >= 5)
                                        if (!jump) jump = true;
                    }
                    else
                        if (GetComponent<AudioSource>().clip != thirdPersonS.mainSound)
                        {
                            TR.material = trailmat;
                            TR.time = (0.35f);
                            TR.startWidth = .45f;
                            TR.endWidth = .05f;
                            GetComponent<AudioSource>().Pause();
                            GetComponent<AudioSource>().clip = thirdPersonS.mainSound;
                        }
                }
            }
            if (GameController.HydrogenLeft > 0) GUIFlashButton.guiTexture.color = new Color(0.85f - (100 - GameController.HydrogenLeft) / 166f, 0.85f - (100 - GameController.HydrogenLeft) / 166f, 0.85f - (100 - GameController.HydrogenLeft) / 166f, 0.5f);
            else GUIFlashButton.guiTexture.color = new Color(0.25f, 0.25f, 0.25f, 0.5f);
        }
        else
        {
            // On desktop, space jumps while grounded or up to five steps after leaving the ground;
            // this path does not check jumpLimit.
            jump = Input.GetKeyDown("space");
            if (jump)
                if (grounded || groundedTime <= 5)
                    jump = true;
                else
                    jump = false;
            // Tab pauses with time frozen and calibrates the accelerometer.
            if (Input.GetKeyDown("tab"))
            {
                ispaused = true;
                GUIGamemenu.guiTexture.enabled = true;
                Time.timeScale = 0;
                Time.fixedDeltaTime = 0;
                GetComponent<AudioSource>().Pause();
                o_script.CalibrateAccelerometer();
                fullout = " cq:" + GameController.calibrationMatrix[0] + ", " + GameController.calibrationMatrix[1] + ", " + GameController.calibrationMatrix[2] + ", " + GameController.calibrationMatrix[3];
                System.GC.Collect();
            }
        }
        // A jump replaces the vertical velocity with jumpSpeed / 100 and starts the cooldown.
        if (!ispaused && playerstate == activeForPlaying && jump)
        {
            GetComponent<Rigidbody>().inertiaTensorRotation = Quaternion.identity;
            int jp = jumpSpeed / 100;
            Vector3 jumpVel = GetComponent<Rigidbody>().velocity;
            jumpVel.y = jp;
            GetComponent<Rigidbody>().velocity = jumpVel;
            jumpLimit = 0;
            jump = false;
            fingerCount = 0;
            ThirdPersonStatus.health = 13; //necessario per evitare di morire subito.
            zParticleEmitter.audio.PlayOneShot(thirdPersonS.jumpSound);
        }
        // While the intro clip plays, animtimer counts down and drives the skip hint and the
        // Ready/Go cues.
        if (MainCam.animation.IsPlaying(animationString))
        {
            animtimer--;
            if (skipfadew != 0)
            {
                if (skipfadec <= 0) skipfadew = 0;
                skipfadec--;
            }
            else
            {
                skipfadec++;
                if (skipfadec >= 50) skipfadew = 1;
            }
            SKIPINFO.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, skipfadec * 1f / 100f);
            // Ready appears with three seconds left, Go with one second left, and the clip is
            // stopped on the last step so the branch below takes over.
            if (animtimer == 3 * constantFixedTime)
            {
                SKIPINFO.guiTexture.enabled = false;
                GUIReady.guiTexture.enabled = true;
                GUIReady.audio.Play();
            }
            if (animtimer == 1 * constantFixedTime)
            {
                GUIReady.guiTexture.enabled = false;
                GUIGo.guiTexture.enabled = true;
                GUIGo.audio.Play();
            }
            if (animtimer == 1) MainCam.animation.Stop();
            // Two fingers or space skips the intro, unless Ready or Go is already showing.
            if (fingerCount > 1 || Input.GetKeyDown("space"))
                if (!GUIReady.guiTexture.enabled && !GUIGo.guiTexture.enabled)
                {
                    // 149 puts the counter just past the Ready cue, so Ready is shown here
                    // directly and Go still fires at 50; the clip jumps to 85 percent to match.
                    animtimer = 3 * constantFixedTime - 1;
                    MainCam.animation[animationString].normalizedTime = 0.85f;
                    ENDTIME.guiText.enabled = false;
                    GUIReady.guiTexture.enabled = true;
                    GUIGo.guiTexture.enabled = false;
                    GUIReady.audio.Play();
                    SKIPINFO.guiTexture.enabled = false;
                    fingerCount = 0;
                }
        }
        else
            if (playerstate == 0 && !ispaused)
            {
                playerstate = activeForPlaying;
                timescript.enabled = true;
                timerobj.guiText.enabled = true;
                mphscript.enabled = true;
                mphobj.guiText.enabled = true;
                hudscript.enabled = true;
                hudobj.guiTexture.enabled = true;
                GUISpeedGauge.guiTexture.enabled = true;
                GUIhlevel.renderer.enabled = true;
                GUIFlashButton.guiTexture.enabled = true;
                GUIBolla.guiTexture.enabled = true;
                GUIGo.guiTexture.enabled = false;
                aspawn = GameObject.Find("spawnPoint1START");
                x = aspawn.transform.position.x;
                y = aspawn.transform.position.y;
                float z = aspawn.transform.position.z;
                transform.position = new Vector3(x, y, z) + Vector3.up * 1;
                MainCam.transform.position = new Vector3(x, y, z) + Vector3.up * 2.5f;
                switch (GameController.PhysMat)
                {
                    case 0:
                    case 4:
                        playermetal.transform.renderer.enabled = true;
                        playerblue.transform.renderer.enabled = true;
                        break;
                    default:
                        playerobj.transform.renderer.enabled = true;
                        break;
                }
                // Outside the tutorial world, the lower HUD strip is shown only for a logged-in
                // player who has a rank or a running challenge.
                if (GameController.ActualWorld != 5)
                {
                    if (GameController.OFLoggedIn && (GameController.PlayerRank > 0 || GameController.ChallengeActive))
                    {
                        HUDbottom.guiTexture.enabled = true;
                        GUIFps.guiText.enabled = true;
                    }
                    else
                    {
                        HUDbottom.guiTexture.enabled = false;
                        GUIFps.guiText.enabled = false;
                    }
                }

                blobShadow.active = true;
                GetComponent<Rigidbody>().useGravity = true;
                grounded = false;
                ringscript = (SingleRing)aspawn.GetComponent(typeof(SingleRing));
                // The start point's own SingleRing component is asked to spawn its ring.
                ringscript.SpawnRing();
            }
        // End sequence. Counts run from 5, as LevelCompleted sets them; at 50 steps per second the
        // cut-offs below are 10, 110, 139, 151, 180 and 250.
        if (playerstate == waitingForLoad)
        {
            levelEndCounter++;
            // The HUD fades over steps 2 to 10 with alpha 0.5 - c * 0.05, for example 0.25 at step
            // 5 and 0 at step 10, and is switched off at step 11.
            if (levelEndCounter > 1 && levelEndCounter < 1 + constantFixedTime / 5)
            {
                hudobj.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f - levelEndCounter * 0.5f / 10);
                GUISpeedGauge.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f - levelEndCounter * 0.5f / 10);
                GUIFlashButton.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f - levelEndCounter * 0.5f / 10);
            }
            if (levelEndCounter == (1 + constantFixedTime / 5))
            {
                hudobj.guiTexture.enabled = false;
                GUISpeedGauge.guiTexture.enabled = false;
                GUIhlevel.renderer.enabled = false;
                GUIFlashButton.guiTexture.enabled = false;
                mphobj.guiText.enabled = false;
            }
            // Between steps 10 and 110, while the ball still moves, drag grows by 1 and angular
            // drag by 2 on each step, so it brakes harder and harder.
            if (!(levelEndCounter <= constantFixedTime / 5f) && !(levelEndCounter >= constantFixedTime * 2.2f))
                if (!(GetComponent<Rigidbody>().angularVelocity == Vector3.zero && GetComponent<Rigidbody>().velocity == Vector3.zero))
                {
                    GetComponent<Rigidbody>().drag = GetComponent<Rigidbody>().drag + 1;
                    GetComponent<Rigidbody>().angularDrag = GetComponent<Rigidbody>().angularDrag + 2;
                    rnd = UnityEngine.Random.value;
                    // About 47 percent of these steps spawn a puff.
                    if (rnd >= 0.533f)
                    {
                        esplod = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Puff_Particles"), transform.position, transform.rotation);
                        esplod.renderer.enabled = true;
                        parA = (ParticleAnimator)esplod.particleEmitter.GetComponent(typeof(ParticleAnimator));
                    }
                    // Slow motion: timeScale drops by 0.001 per braking step, to about 0.9 after
                    // 100 steps, and fixedDeltaTime is scaled with it so a counter step still
                    // stands for the same slice of game time.
                    if (!(Time.timeScale <= 0))
                    {
                        Time.timeScale -= 0.001f;
                        Time.fixedDeltaTime = 1f / constantFixedTime * Time.timeScale;
                    }
                }
            // Any count between 139 and 151 jumps to 151 and restores normal time, ending the slow
            // motion.
            if (!(levelEndCounter <= constantFixedTime * 2.78f) && levelEndCounter < constantFixedTime * 3+1)
            {
                levelEndCounter = constantFixedTime * 3+1;
                Time.timeScale = 1;
                Time.fixedDeltaTime = 1f / constantFixedTime * Time.timeScale;
            }
            // From step 111 the rigidbody is put to sleep every step, and the result panels fade
            // in with alpha c * 0.5 / 200, about 0.38 at step 151.
            if (!(levelEndCounter <= constantFixedTime * 2.2f))
            {
                GetComponent<Rigidbody>().Sleep();
                GUIEndlevelOK.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, levelEndCounter * 0.5f / 200);
                GUIEndlevelBAD.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, levelEndCounter * 0.5f / 200);
            }
            // The final time fades in from step 181 with alpha c / 300, about 0.6 at that step.
            if (!(levelEndCounter <= constantFixedTime * 3.6f))
                ENDTIME.guiText.material.color = new Color(1f, 1f, 1f, levelEndCounter / 300f);
            // Past step 250 everything is fully shown and the count is pinned at 251, so each
            // later step climbs to 252 and drops back, and the end screen stays open.
            if (levelEndCounter > constantFixedTime * 5)
            {
                ENDTIME.guiText.material.color = new Color(1f, 1f, 1f, 1f);
                GUIEndlevelOK.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                GUIEndlevelBAD.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                if (levelEndCounter > constantFixedTime * 3) levelEndCounter = constantFixedTime * 5+1;
            }
        }
        if (playerstate == activeForPlaying)
        {
            // During a crash the ball stays hidden for 50 steps; then it reappears, the debris is
            // removed and thirdPersonS.Die runs.
            if (AboutToDie > 0)
            {
                AboutToDie++;
                switch (GameController.PhysMat)
                {
                    case 0:
                    case 4:
                        playermetal.transform.renderer.enabled = false;
                        playerblue.transform.renderer.enabled = false;
                        break;
                    default:
                        playerobj.transform.renderer.enabled = false;
                        break;
                }
                blobShadow.active = false;
                if (AboutToDie > 50)
                {
                    AboutToDie = 0;
                    switch (GameController.PhysMat)
                    {
                        case 0:
                        case 4:
                            playermetal.transform.renderer.enabled = true;
                            playerblue.transform.renderer.enabled = true;
                            break;
                        default:
                            playerobj.transform.renderer.enabled = true;
                            break;
                    }
                    blobShadow.active = true;
                    UnityEngine.Object.Destroy(PS);
                    PS = new GameObject();
                    thirdPersonS.Die();
                }
            }
            if (isDrunk > 0)
            {
                isDrunk++;
                if (isDrunk == 2) // initial kick
                {
                    if (Application.platform == RuntimePlatform.IPhonePlayer ||
                    Application.platform == RuntimePlatform.Android) iPhoneUtils.Vibrate();

                    GetComponent<Rigidbody>().AddForce((UnityEngine.Random.value * 500), 0, (UnityEngine.Random.value * 500));
                }
                if (isDrunk < 100)
                {
                    float oldx = dir.x;
                    dir.x = -dir.z;
                    dir.z = -oldx;
                }
                // From step 100 to step 249 of the drunk effect, both steering axes are reversed.
                if (isDrunk >= 100 && isDrunk < 250)
                {
                    dir.x = -dir.x;
                    dir.z = -dir.z;
                }
                // From step 250 to step 499, random horizontal shoves of up to ±100 are added each
                // step.
                if (isDrunk >= 250 && isDrunk < 500)
                {
                    GetComponent<Rigidbody>().AddForce(-100 + (UnityEngine.Random.value * 200), 0, -100 + (UnityEngine.Random.value * 200));
                }
                // After 500 steps the effect ends and the bird objects are destroyed.
                if (isDrunk > 500)
                {
                    isDrunk = 0;
                    if (DrunkB)
                    {
                        UnityEngine.Object.Destroy(DrunkB);
                        DrunkB = new GameObject();
                    }
                    if (DrunkB2)
                    {
                        UnityEngine.Object.Destroy(DrunkB2);
                        DrunkB2 = new GameObject();
                    }
                }
            }
            // Any touch, or a tilt past 0.06 on either axis, counts as input that wakes a sleeping
            // ball.
            if (fingerCount > 0 || (Mathf.Abs(dir.x) > 0.06f || Mathf.Abs(dir.z) > 0.06f)) input_received = true;
            // Health 2 hides the ball, and below 3 the trail is hidden; otherwise the trail shows
            // only while the summed speed on the three axes is above 2.
            if (ThirdPersonStatus.health == 2)
            {
                switch (GameController.PhysMat)
                {
                    case 0:
                    case 4:
                        playermetal.transform.renderer.enabled = false;
                        playerblue.transform.renderer.enabled = false;
                        break;
                    default:
                        playerobj.transform.renderer.enabled = false;
                        break;
                }
            }
            if (ThirdPersonStatus.health < 3) sciaEmitter.renderer.enabled = false;
            else
                if (!(Mathf.Abs(GetComponent<Rigidbody>().velocity.x) + Mathf.Abs(GetComponent<Rigidbody>().velocity.y) + Mathf.Abs(GetComponent<Rigidbody>().velocity.z) <= 2f)) sciaEmitter.renderer.enabled = true;
                else sciaEmitter.renderer.enabled = false;
            // Speed is taken from the spin: the sum of the absolute angular velocity components,
            // doubled for display.
            playerspeed = Mathf.Abs(GetComponent<Rigidbody>().angularVelocity.x) + Mathf.Abs(GetComponent<Rigidbody>().angularVelocity.y) + Mathf.Abs(GetComponent<Rigidbody>().angularVelocity.z);
            GameController.PlayerActualSpeed = (int)(playerspeed * 2);
            if (grounded)
            {
                // Rolling sound follows spin above 5.5. Example: spin 10 gives pitch 0.6 and
                // volume 0.2; at 5.5 or below the sound is silenced.
                if (playerspeed > 5.5f)
                {
                    GetComponent<AudioSource>().pitch = 0.5f + (playerspeed) * .01f;
                    GetComponent<AudioSource>().volume = playerspeed * .02f;
                }
                else
                {
                    GetComponent<AudioSource>().pitch = 0.5f;
                    GetComponent<AudioSource>().volume = 0;
                }
                // Steering works by tilting the global gravity: x and z become dir times the
                // sensitivity and y is left as it was. Example: dir.x 0.225 with sensitivity 40
                // gives 9. Physics.gravity is shared by every rigidbody in the scene.
                Vector3 grav = Physics.gravity;
                grav.x = dir.x * multiplierForce;
                Physics.gravity = grav;
                grav = Physics.gravity;
                grav.z = dir.z * multiplierForce;
                Physics.gravity = grav;
                // A grounded ball with no motion at all is marked asleep.
                if (GetComponent<Rigidbody>().angularVelocity == Vector3.zero && GetComponent<Rigidbody>().velocity == Vector3.zero) fAsleep = true;
            }
            else
            {
                // In the air the horizontal gravity is zeroed, so there is no steering until the
                // next landing.
                Vector3 grav = Physics.gravity;
                grav.x = 0;
                Physics.gravity = grav;
                grav = Physics.gravity;
                grav.z = 0;
                Physics.gravity = grav;
                if (!ispaused)
                {
                    if (AboutToDie == 0)
                        inAirCounter++;
                    // More than 10 airborne steps while playing and unpaused kills health, unless
                    // a crash is already running.
                    if (inAirCounter > 10)
                    {
                        thirdPersonS.KillHealth();
                        inAirCounter = 0;
                    }
                }
            }
            // After one second asleep, "z" particles start half a unit above the ball with the
            // emitter's rotation reset.
            if (fAsleep) fAsleep_timer++;
            if (fAsleep_timer >= constantFixedTime)
            {
                if (fAsleep_timer == constantFixedTime)
                {
                    Quaternion zRot = zParticleEmitter.gameObject.transform.rotation;
                    zRot.x = 0;
                    zParticleEmitter.gameObject.transform.rotation = zRot;
                    zRot = zParticleEmitter.gameObject.transform.rotation;
                    zRot.y = 0;
                    zParticleEmitter.gameObject.transform.rotation = zRot;
                    zRot = zParticleEmitter.gameObject.transform.rotation;
                    zRot.z = 0;
                    zParticleEmitter.gameObject.transform.rotation = zRot;
                    zParticleEmitter.gameObject.transform.position = transform.position;
                    Vector3 zPos = zParticleEmitter.gameObject.transform.position;
                    zPos.y = transform.position.y + 0.5f;
                    zParticleEmitter.gameObject.transform.position = zPos;
                    zParticleEmitter.emit = true;
                }
                // Then the directional light dims by 0.005 per step down to 0.255, and the snore
                // sound starts once it gets there.
                if (!(DirLight.light.intensity <= 0.255f))
                {
                    DirLight.light.intensity = DirLight.light.intensity - 0.005f;
                    if (!zParticleEmitter.audio.isPlaying && !(DirLight.light.intensity >= 0.255f)) zParticleEmitter.audio.Play();
                }
            }
            // Input wakes the ball with a small upward push, stops the particles and sound, and
            // restores the saved light intensity.
            if (input_received && fAsleep)
            {
                GetComponent<Rigidbody>().AddForce(0, 50, 0);
                fAsleep = false;
                fAsleep_timer = 0;
                zParticleEmitter.emit = false;
                zParticleEmitter.audio.Stop();
                DirLight.light.intensity = oldDirIntensity;
            }
        }
    }
    /// <summary>
    /// Ends the run: stops the timer and speed display, enters waitingForLoad for FixedUpdate's end
    /// sequence, compares the time with the track target, and records unlocks, achievements,
    /// leaderboard scores and local bests.
    /// </summary>
    public void LevelCompleted()
    {
        string scores = null;
        int oldhour;
        string newsub = null;
        mphscript.StopMph();
        mphobj.guiText.enabled = false;
        timescript.StopTimer();
        timerobj.guiText.enabled = false;
        GUIBolla.guiTexture.enabled = false;
        playerstate = waitingForLoad;
        levelEndCounter = 5;
        fAsleep_timer = 0;
        gameObject.audio.Pause();
        // The final time copies the timer's text and starts fully transparent, so the end sequence
        // can fade it in.
        ENDTIME.guiText.text = timescript.guiText.text;
        ENDTIME.guiText.material.color = new Color(1f, 1f, 1f, 0f);
        ENDTIME.guiText.enabled = true;
        scores = ENDTIME.guiText.text;
        if (GameController.ActualWorld != 5)
        {
            // The run time is packed as in pScore and subtracted from the target, so subScore is
            // the margin under target. Example: target 13000 (1'30''.00) and time 12550 give 450,
            // a pass.
            subScore += GUITimer.minutes * 10000;
            subScore += GUITimer.seconds * 100;
            subScore += GUITimer.fraction;
            subScore = GameController.pScore[GameController.ActualLevel - 1][GameController.ActualWorld] - subScore;
            PlayerPrefs.SetInt("NumSvL", GameController.HydrogenLeft);
            if (subScore > 0)
            {
                if (thirdPersonS.levelCompleteSound)
                {
                    GUIEndlevelOK.guiTexture.color = new Color(1f, 1f, 1f, 0f);
                    GUIEndlevelOK.guiTexture.enabled = true;
                    AudioSource.PlayClipAtPoint(thirdPersonS.levelCompleteSound, MainCam.transform.position, 2f);
                }
                // On a pass, a logged-in player gets this track's achievement and the margin
                // submitted with the shown time to the track's leaderboard.
                if (RuntimeServices.ToBool(RuntimeServices.Invoke(GameController.openFeint, "isUserLoggedIn", new object[]{}))) UnityRuntimeServices.Invoke(GameController.openFeint, "UnlockAchievement", new object[]{achl}, typeof(MonoBehaviour));
                if (RuntimeServices.ToBool(RuntimeServices.Invoke(GameController.openFeint, "isUserLoggedIn", new object[]{}))) UnityRuntimeServices.Invoke(GameController.openFeint, "SubmitHighScore", new object[]{subScore, scores, codestring, false}, typeof(MonoBehaviour));
                // The pass also unlocks this level under the key world string + level +
                // "_unlocked".
                newsub = GameController.WorldStrings[GameController.ActualWorld] + GameController.ActualLevel.ToString() + "_unlocked";
                PlayerPrefs.SetInt(newsub, 1);
                int i5 = 0;
                int oi = 0;
                bool tr = true;
                float completed = 0;
                i5 = 1;
                // Checks the unlock keys for levels 1 to 8 of this world; each unlocked level adds
                // 25, and any locked one clears tr. Example: three unlocked gives 75.
                for (; i5 < 9; i5++)
                {
                    newsub = GameController.WorldStrings[GameController.ActualWorld] + i5.ToString() + "_unlocked";
                    oi = PlayerPrefs.GetInt(newsub);
                    if (oi == 1) completed += 25f;
                    else tr = false;
                }
                int alId = GameController.OFAWcode[0][GameController.ActualWorld];
                // Until HasFinishedTheGame is set, the world achievement from OFAWcode[0][world]
                // gets progress while any level is locked and the total is not 100; otherwise it
                // is unlocked and the flag is set, which stops both calls from then on.
                if (PlayerPrefs.GetInt("HasFinishedTheGame") == 0)
                    if (!tr && completed != 100)
                        UnityRuntimeServices.Invoke(GameController.openFeint, "UpdateAchievement", new object[]{alId, completed, true}, typeof(MonoBehaviour));
                    else
                    {
                        UnityRuntimeServices.Invoke(GameController.openFeint, "UnlockAchievement", new object[]{alId}, typeof(MonoBehaviour));
                        PlayerPrefs.SetInt("HasFinishedTheGame", 1);
                    }
            }
            else if (thirdPersonS.levelUncompleteSound)
                {
                    GUIEndlevelBAD.guiTexture.color = new Color(1f, 1f, 1f, 0f);
                    GUIEndlevelBAD.guiTexture.enabled = true;
                    AudioSource.PlayClipAtPoint(thirdPersonS.levelUncompleteSound, MainCam.transform.position, 2f);
                }
            // Local best keys: world string + level + "_score" holds the margin and "_time" the
            // shown time.
            string savestringRecord = GameController.WorldStrings[GameController.ActualWorld] + GameController.ActualLevel.ToString() + "_score";
            string savestringTime = GameController.WorldStrings[GameController.ActualWorld] + GameController.ActualLevel.ToString() + "_time";
            oldhour = PlayerPrefs.GetInt(savestringRecord);
            // Finishing while the drunk effect is still running clears it and removes the birds;
            // on a pass it also unlocks a fixed achievement id.
            if (isDrunk > 0 && isDrunk < 500 + 2)
            {
                if (subScore > 0) UnityRuntimeServices.Invoke(GameController.openFeint, "UnlockAchievement", new object[]{958452}, typeof(MonoBehaviour));
                isDrunk = 0;
                if (DrunkB)
                {
                    UnityEngine.Object.Destroy(DrunkB);
                    DrunkB = new GameObject();
                }
                if (DrunkB2)
                {
                    UnityEngine.Object.Destroy(DrunkB2);
                    DrunkB2 = new GameObject();
                }
            }
            // A larger margin beats the stored one; a stored 0 counts as "no record yet", so the
            // first finish is always saved.
            if (subScore > oldhour || oldhour == 0)
            {
                PlayerPrefs.SetInt(savestringRecord, subScore);
                PlayerPrefs.SetString(savestringTime, ENDTIME.guiText.text);
            }
        }
        else
        {
            // The tutorial only plays the completion sound and marks itself finished.
            AudioSource.PlayClipAtPoint(thirdPersonS.levelCompleteSound, MainCam.transform.position, 2f);
            PlayerPrefs.SetInt("HasFinishedTutorial", 1);
        }
        System.GC.Collect();
    }
    /// <summary>
    /// Exponential smoothing: each call moves lowPassValue by LowPassFilterFactor of the gap to the
    /// new sample. Example: stored 0, new 0.6 gives about 0.1.
    /// </summary>
    public Vector3 LowPassFilterAccelerometer(Vector3 newSample)
    {
        lowPassValue = Vector3.Lerp(lowPassValue, newSample, LowPassFilterFactor);
        return lowPassValue;
    }
    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset, so the object gets the
    /// "Player" tag.
    /// </summary>
    public virtual void Reset()
    {
        gameObject.tag = "Player";
    }
    /// <summary>
    /// Multiplying by mass makes the push give the same acceleration whatever ball is chosen.
    /// Example: mass 2, force 10 along a unit direction applies 20.
    /// </summary>
    public void SuperSpeed(Vector3 direzione, float theforce)
    {
        GetComponent<Rigidbody>().AddForce(direzione * theforce * GetComponent<Rigidbody>().mass);
    }
    /// <summary>
    /// Stops the ball dead and puts the rigidbody to sleep; it stays still until something moves it
    /// again.
    /// </summary>
    public void SuperBreak(object theforce)
    {
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        GetComponent<Rigidbody>().Sleep();
    }
    public void SuperAirBreak(object theforce)
    {
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        GetComponent<Rigidbody>().Sleep();
    }
    public void SuperBoost(Vector3 direzione, float theforce)
    {
        GetComponent<Rigidbody>().AddForce(direzione * theforce * GetComponent<Rigidbody>().mass);
    }
    /// <summary>
    /// Draws the image and text for every hint flag at 1; the button advances each shown flag to 2
    /// and lifts both the pause and the time freeze.
    /// </summary>
    public void tutorialWin(int windowID)
    {
        if (tutStarted == 1)
        {
            GUI.DrawTexture(new Rect(164, 61, 152, 93), (Texture)Resources.Load("tutball"));
            GUI.Label(new Rect(80, 160, 320, 160), "To control the ball, gently tilt the device.");
        }
        if (tutHud == 1)
        {
            GUI.DrawTexture(new Rect(38, 12, 409, 71), (Texture)Resources.Load("tuthud"));
            GUI.Label(new Rect(80, 85, 320, 160), "Up in the left corner, the pause button, touching the top right corner will instantly calibrate.");
        }
        if (tutCheck == 1)
        {
            GUI.DrawTexture(new Rect(165, 61, 150, 90), (Texture)Resources.Load("tutcheck"));
            GUI.Label(new Rect(80, 150, 320, 140), "Life is better with it. The ball will restart from here.");
        }
        if (tutCurve == 1)
        {
            GUI.DrawTexture(new Rect(208, 51, 64, 64), GameObject.Find("BalloonCurveDanger").guiTexture.texture);
            GUI.Label(new Rect(80, 105, 320, 140), "This means that you have to be ready for a tight curve. Slow down and bend the device accordingly.");
        }
        if (tutHole == 1)
        {
            GUI.DrawTexture(new Rect(208, 51, 64, 64), GameObject.Find("BalloonHoleDanger").guiTexture.texture);
            GUI.Label(new Rect(80, 105, 320, 140), "This advice means you need to press one of the jump buttons to cross the gap in the track !");
        }
        if (tutSlope == 1)
        {
            GUI.DrawTexture(new Rect(208, 51, 64, 64), GameObject.Find("BalloonSlopeDanger").guiTexture.texture);
            GUI.Label(new Rect(80, 105, 320, 140), "You can get a lot of speed riding down the slopes, try to keep your ball straight the whole way !");
        }
        if (tutDanger == 1)
        {
            GUI.DrawTexture(new Rect(208, 61, 64, 64), GameObject.Find("BalloonGenericDanger").guiTexture.texture);
            GUI.Label(new Rect(80, 120, 320, 140), "Right after this advice may follow any kind of danger. Be prepared !");
        }
        if (tutTimeBonus == 1)
        {
            GUI.DrawTexture(new Rect(176, 58, 128, 92), (Texture)Resources.Load("tutime"));
            GUI.Label(new Rect(80, 150, 320, 140), "This clocks give you 1 or 5 seconds !");
        }
        if (GUI.Button(new Rect(130, 220, 220, 44), "OK, LET'S ROLL!", hudscript.blueStyle))
        {
            if (tutStarted == 1) tutStarted++;
            if (tutHud == 1) tutHud++;
            if (tutCheck == 1) tutCheck++;
            if (tutCurve == 1) tutCurve++;
            if (tutHole == 1) tutHole++;
            if (tutSlope == 1) tutSlope++;
            if (tutDanger == 1) tutDanger++;
            if (tutHole == 1) tutDanger++;
            if (tutTimeBonus == 1) tutTimeBonus++;
            ispaused = false;
            ispausedtutorial = false;
            Time.timeScale = 1;
            Time.fixedDeltaTime = (1f / constantFixedTime) * Time.timeScale;
        }
    }
    /// <summary>
    /// Fills the intro level-name window with one line at a time, chosen by how many seconds of
    /// intro remain (animtimer / 50).
    /// </summary>
    public void levelNameWin(int windowID)
    {
        string savestringTime = null;
        string aa = default;
        // The local best time is read only for worlds below 5 when not logged in, with "not set
        // yet" when nothing is stored.
        if (GameController.ActualWorld < 5)
            if (!GameController.OFLoggedIn)
            {
                savestringTime = GameController.WorldStrings[GameController.ActualWorld] + GameController.ActualLevel.ToString() + "_time";
                aa = PlayerPrefs.GetString(savestringTime);
                if (aa == string.Empty) aa = "not set yet";
            }
        // The world and track name show while 27 or more seconds remain.
        if (animtimer >= 27 * constantFixedTime) GUI.Label(new Rect(0, 15 * o_script.multiph, 360 * o_script.multipw, 40 * o_script.multiph), GameController.WorldStrings[GameController.ActualWorld] + " - " + trackname_gui);
        string aaos = default;
        // Challenge mode shows the sender from 27 to 22 seconds left and the time to beat from 22
        // to 8.
        if (GameController.ActualWorld < 5)
            if (GameController.ChallengeActive)
            {
                if (animtimer >= 22 * constantFixedTime && animtimer < 27 * constantFixedTime) GUI.Label(new Rect(0, 15 * o_script.multiph, 360 * o_script.multipw, 40 * o_script.multiph), PlayerPrefs.GetString("IncomingChallengeUser") + " challenged you");
                if (animtimer >= 8 * constantFixedTime && animtimer < 22 * constantFixedTime) GUI.Label(new Rect(0, 15 * o_script.multiph, 360 * o_script.multipw, 40 * o_script.multiph), "Time to beat:" + PlayerPrefs.GetString("IncomingChallengeTime"));
            }
            else if (GameController.OFLoggedIn)
                {
                    if (GameController.PlayerRank > 0)
                    {
                        // Ordinal suffix from the last digit, with 11 to 13 always "th". Examples:
                        // 21 gives "st", 112 gives "th", 3 gives "rd".
                        aaos = null;
                        string te = null;
                        string numtorank = GameController.PlayerRank.ToString();
                        string rightnumber = numtorank.Substring(numtorank.Length - 1, 1);
                        int ti = System.Int32.Parse(rightnumber);
                        if (numtorank.Length > 1)
                        {
                            te = numtorank.Substring(numtorank.Length - 2, 2);
                            if (System.Int32.Parse(te) < 11 || System.Int32.Parse(te) > 13)
                            {
                                switch (ti)
                                {
                                    case 1:
                                        aaos = "st";
                                        break;
                                    case 2:
                                        aaos = "nd";
                                        break;
                                    case 3:
                                        aaos = "rd";
                                        break;
                                    default:
                                        aaos = "th";
                                        break;
                                }
                            }
                            else aaos = "th";
                        }
                        else
                        {
                            switch (ti)
                            {
                                case 1:
                                    aaos = "st";
                                    break;
                                case 2:
                                    aaos = "nd";
                                    break;
                                case 3:
                                    aaos = "rd";
                                    break;
                                default:
                                    aaos = "th";
                                    break;
                            }
                        }
                    }
                    // Logged in, the rank, the player's record and the world record follow in turn
                    // from 27 down to 8 seconds left.
                    if (animtimer >= 22 * constantFixedTime && animtimer < 27 * constantFixedTime) GUI.Label(new Rect(0, 15 * o_script.multiph, 360 * o_script.multipw, 40 * o_script.multiph), "Your Rank: " + GameController.PlayerRank + aaos);
                    if (animtimer >= 16 * constantFixedTime && animtimer < 22 * constantFixedTime) GUI.Label(new Rect(0, 15 * o_script.multiph, 360 * o_script.multipw, 40 * o_script.multiph), "Your Record: " + GameController.PlayerScore);
                    if (animtimer >= 8 * constantFixedTime && animtimer < 16 * constantFixedTime) GUI.Label(new Rect(0, 15 * o_script.multiph, 360 * o_script.multipw, 40 * o_script.multiph), "World Record: " + GameController.firstOnActualTrackScore);
                }
                else
                {
                    // Offline, the target time and then the local best are shown.
                    if (animtimer >= 22 * constantFixedTime && animtimer < 27 * constantFixedTime) GUI.Label(new Rect(0, 15 * o_script.multiph, 360 * o_script.multipw, 40 * o_script.multiph), "Target Time: " + tracktarget_gui);
                    if (animtimer >= 8 * constantFixedTime && animtimer < 22 * constantFixedTime) GUI.Label(new Rect(0, 15 * o_script.multiph, 360 * o_script.multipw, 40 * o_script.multiph), "Local Best: " + aa);
                }
            else
            {
                // In the tutorial world, "Time to learn !" and then "Get Ready !" are shown.
                if (animtimer >= 16 * constantFixedTime && animtimer < 22 * constantFixedTime) GUI.Label(new Rect(0, 15 * o_script.multiph, 360 * o_script.multipw, 40 * o_script.multiph), "Time to learn !");
                if (animtimer >= 8 * constantFixedTime && animtimer < 16 * constantFixedTime) GUI.Label(new Rect(0, 15 * o_script.multiph, 360 * o_script.multipw, 40 * o_script.multiph), "Get Ready !" + tracktarget_gui);
            }
    }
    public void handlePlayHavenDismissed(object context)
    {
    }
    public void handlePlayHavenFailure(string message, object context)
    {
    }
    public void Main()
    {
    }
}
