/*
 * Holds game-wide settings and online-service state in static fields, loaded from and saved to
 * PlayerPrefs. Start sets up the service facade and screen flags on Android, fills shop arrays
 * with offline placeholders and picks layout multipliers. It then restores saved settings, or
 * writes defaults on first launch. Leaderboard callbacks parse score strings into the display
 * texts longString and shortString, ConvertScore2Time formats a score as a time, and the
 * calibration methods turn one accelerometer sample into a rotation applied to later readings.
 * OnApplicationQuit writes the settings back.
 */
using System;
using System.Collections;
using System.Timers;
using UnityEngine;

[Serializable]
public class GameController : MonoBehaviour
{
	/// <summary>
	/// These statics can be read by any script without a reference to this component; Start and
	/// OnApplicationQuit keep several of them in step with PlayerPrefs.
	/// </summary>
	public static float Smoothing = 0;
	public static int CameraTiltBolInt = 1;
	public static int PhysMat = 0;
	public static float CalibX;
	public static float CalibZ = 0;
	public static bool CameraTilt = true;
	public static float Sensib = 30;
	public static float CamSensib = 20;
	public static float BallMass = 20;
	public static float SoundLevel = 1;
	public static float MusicLevel = 0.5f;

	public static int PlayerActualSpeed;

	public static float iOS = 4.2f;
	public static bool OFHasFriends;

	public static bool OFLoggedIn = false;
	public static bool OFReLoggedIn = false;
	public static bool OFApproved;

	public static string NewsUrl = "http://news.example/data/denews.txt";

	public static bool ChallengeActive = false;
	public static int TotUnviewedChallenges;
	public static int TotUnviewedMessages;
	public static int TotPendingFriends;
	public static string OFplayername;
	public static string OFplayerID;
	public static int PlayerRank = 0;
	public static string PlayerScore;
	public static int PlayerGlobalRank = 0;
	public static string UserImageUrl;
	public static string firstOnActualTrackName;
	public static string firstOnActualTrackScore;
	public static int OFScoresMaxPages = 40;
	public static int numScorePage = 1;
	private bool OFSearchFriend = false;
	public static string longString = "User is offline";
	public static string shortString = string.Empty;
	public static string ChallengeSender;
	public static bool challengeLaunched = false;
	public static string[] incomingChallengeKeys = new string[4];
	public static string[] outgoingChallengeKeys = new string[4];
	public static bool hasStartedImgDownload;

	public static Texture2D smartDeviceLoadPic;
	public static int ActualLevel = 1;
	public static int ActualWorld;
	public static string[] WorldStrings = new string[6];
	public static string myString;
	public static Quaternion calibrationQuaternion;
	public static Matrix4x4 calibrationMatrix;
	public static bool invertedZ;
	public static bool invertedCTRLiPad;
	public static bool oniPad;
	public static bool fourthGen;
	/// <summary>
	/// Per-instance width and height scale factors chosen in Start from oniPad and fourthGen;
	/// TheUserLogInHandler uses multiph to derive loginOffset.
	/// </summary>
	public float multipw;
	public float multiph;
	public static int loginOffset = 0;
	public static int hAutoRefill = 1;
	public static int alwaysChooseBall = 1;
	public static int TotalHydrogen = 5000;
	public static int MaxHydrogen = 100000;
	public static int FirstLaunch;
	public static int hasBoughtLitTank;
	public static int hasBoughtMedTank;
	public static int hasBoughtHiTank;
	public static int HydrogenLeft = 100;
	public static int hTankCapacity = 100;
	public static int numDjLeft = 5;
	public static int numAbLeft = 25;
	public static int lockScreenRotation;
	public static int allowSmoothing;
	public static float contentScaleFactor = 1;
	public static string[] priceShopItems = new string[10];
	public static string[] titleShopItems = new string[10];
	public static string[] descrShopItems = new string[10];
	public static string[][] altName = new string[][]{new string[]{"Symmetry", "Choices", "Ice park", "Easypeezy", "Magnetic Fields", "Tutorial"}, new string[]{"Where To?", "Urban", "Snow balls", "The Dragon", "Speed Lanes"}, new string[]{"Bonus Freak", "Parking Lot", "Northern", "Get Down", "Metro Station"}, new string[]{"Carousel", "The Jungle", "Winter Mills", "Tricky Slopes", "Elevators"}, new string[]{"Broken Road", "Traffic", "Harder and Harder", "Spiral Course", "Static Orbit"}, new string[]{"Dunes", "City Escape", "Snow Storm", "Great Wall", "Zero Gravity"}, new string[]{"Mellow Yellow", "Lot of Lots", "Extreme Challenge", "Cobra", "Pushing Aliens"}, new string[]{"Carousel Inferno", "Heavy Traffic", "Final Course", "Longest Trip", "Back on Earth"}};
	
	public static int[][] OFAWcode = new int[][]{new int[]{141013, 162973, 162983, 958442, 198594}};
	public static int[][] OFALcode = new int[][]{new int[]{205703, 206343, 206423, 958402, 833362, 0}, new int[]{205953, 206353, 206433, 198624, 833372}, new int[]{205993, 206363, 206443, 198634, 867142}, new int[]{206293, 206373, 206463, 198644, 867602}, new int[]{206303, 206383, 206473, 198654, 867612}, new int[]{206313, 206393, 206483, 958412, 867622}, new int[]{206323, 206403, 206493, 958422, 867632}, new int[]{206333, 206413, 206503, 958432, 867662}};
	/// <summary>
	/// MyScoresResultHandler looks this table up as OFLBcode[ActualLevel - 1][ActualWorld]. Only
	/// the first row has a sixth entry, and that entry is empty.
	/// </summary>
	public static string[][] OFLBcode = new string[][]{new string[]{"117443", "126413", "177593", "736377", "644724", ""}, new string[]{"117463", "152713", "177603", "117373", "644734"}, new string[]{"117473", "152723", "177613", "117383", "645384"}, new string[]{"117483", "152733", "177623", "117393", "645394"}, new string[]{"117493", "152763", "177633", "117403", "645404"}, new string[]{"117503", "152803", "177643", "735567", "645414"}, new string[]{"117513", "152813", "177653", "735597", "645424"}, new string[]{"117523", "152823", "177663", "735607", "645434"}};
	public static int[][] pScore = new int[][]{new int[]{10000, 23000, 20000, 10000, 20000}, new int[]{20000, 30000, 10000, 10000, 30000}, new int[]{10000, 30000, 20000, 13000, 40000}, new int[]{13000, 30000, 33000, 13000, 43000}, new int[]{30000, 30000, 33000, 30000, 50000}, new int[]{33000, 33000, 40000, 20000, 40000}, new int[]{40000, 43000, 40000, 23000, 50000}, new int[]{23000, 43000, 50000, 33000, 60000}};
	
	public static object openFeint;
	public static GameController AppInstance;

	public virtual void Awake ()
	{
		// Make the object live forever.
		DontDestroyOnLoad(this);
	}

	public virtual void Start ()
	{
		// Plat update
		if (Application.platform == RuntimePlatform.Android) {
			openFeint = new OpenFeintFacade();
			((OpenFeintFacade)openFeint).Init("Mad O Ball 3D Zero", "YOUR_PRODUCT_KEY", "YOUR_PRODUCT_SECRET", "YOUR_APP_ID", OpenFeint.Orientation.LANDSCAPE);
			Debug.Log("screen width: " + Screen.width + " height: " + Screen.height);
			// A side of 800 or 854 pixels on either axis sets fourthGen, and a side of 1024 sets
			// oniPad; these flags pick the multipliers below.
			if (Screen.width == 800 || Screen.width == 854 || Screen.height == 800 || Screen.height == 854) {
				fourthGen = true;
			}
			if (Screen.width == 1024 || Screen.height == 1024) {
				oniPad = true;
			}
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			
			iPhoneSettings.screenCanDarken = false;
			iPhoneKeyboard.autorotateToPortrait = false;
			iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
			iPhoneKeyboard.autorotateToLandscapeRight = false;
			iPhoneKeyboard.autorotateToLandscapeLeft = false;
		}
		// Every start overwrites the PlayerPrefs text and the static arrays for all ten items with
		// offline placeholder values.
		for(var i = 0; i < 10; i++){
			string pricekey = "Item" + i + "Price";
			string titkey = "Item" + i + "Title";
			string descrkey = "Item" + i + "Descr";
			PlayerPrefs.SetString(pricekey, "Price");
			PlayerPrefs.SetString(titkey, "Network not reachable");
			PlayerPrefs.SetString(descrkey, "Can't connect to the iTunes Store, check your internet connection");
			priceShopItems[i] = "NA";
			titleShopItems[i] = "Network not reachable";
			descrShopItems[i] = "Can't connect to the iTunes Store, check your internet connection";
		}
		if (oniPad == true) {
			multipw = 2.1333f;
			multiph = 1.875f;
			loginOffset = 4;
		}
		else {
			multipw = 1;
			multiph = 1;
			loginOffset = 7;
		}
		// fourthGen is tested after oniPad, so if both flags are set, its values win.
		if (fourthGen == true) {
			multipw = 1.666f;
			multiph = 1.5f;
			loginOffset = 2;
		}
		WorldStrings[3] = "East";
		WorldStrings[0] = "South";
		WorldStrings[1] = "West";
		WorldStrings[2] = "North";
		WorldStrings[4] = "OuterSpace";
		WorldStrings[5] = "Tutorial";
		FirstLaunch = PlayerPrefs.GetInt("FirstLaunch");
		// FirstLaunch is 1 only after defaults were written on an earlier run. GetInt returns 0
		// for a missing key, so a fresh install takes the else branch.
		if (FirstLaunch == 1) {
			CamSensib = PlayerPrefs.GetFloat("CamSensi");
			if (PlayerPrefs.HasKey("Sensit")) {
				// If Sensit is missing, it is written as 30, and Sensib keeps its current value.
				Sensib = PlayerPrefs.GetFloat("Sensit", 30);
			}
			else {
				PlayerPrefs.SetFloat("Sensit", 30);
			}
			BallMass = PlayerPrefs.GetFloat("BallMass");
			Smoothing = PlayerPrefs.GetFloat("Smoothing");
			CameraTiltBolInt = PlayerPrefs.GetInt("CameraTiltBolInt");
			PhysMat = PlayerPrefs.GetInt("PhysMat");
			HydrogenLeft = PlayerPrefs.GetInt("NumSvL", 100);
			TotalHydrogen = PlayerPrefs.GetInt("NumTvL", 5000);
			hTankCapacity = PlayerPrefs.GetInt("Sfxtc", 100);
			HydrogenLeft = PlayerPrefs.GetInt("NumSvL");
			hAutoRefill = PlayerPrefs.GetInt("hAR", 1);
			// CameraTiltBolInt is the stored form of CameraTilt, and any nonzero value means true.
			if (CameraTiltBolInt != 0) {
				CameraTilt = true;
			}
			else {
				CameraTilt = false;
			}
		}
		else {
			// First run: store the current defaults, clear the unlock flags and set FirstLaunch so
			// the next start reads these values back.
			PlayerPrefs.SetFloat("CamSensi", CamSensib);
			PlayerPrefs.SetFloat("Sensit", Sensib);
			PlayerPrefs.SetFloat("BallMass", BallMass);
			PlayerPrefs.SetFloat("Smoothing", Smoothing);
			PlayerPrefs.SetInt("CameraTiltBolInt", CameraTiltBolInt);
			PlayerPrefs.SetInt("unlocked_Tutorial", 0);
			PlayerPrefs.SetInt("unlocked_East", 0);
			PlayerPrefs.SetInt("unlocked_South", 0);
			PlayerPrefs.SetInt("unlocked_West", 0);
			PlayerPrefs.SetInt("unlocked_North", 0);
			PlayerPrefs.SetInt("FirstLaunch", 1);
			PlayerPrefs.SetInt("NumSvL", 100);
			PlayerPrefs.SetInt("NumTvL", 5000);
			PlayerPrefs.SetInt("Sfxtc", 100);
		}
	}

	public virtual void MyScoresResultHandler (string scores, string leaderboardID)
	{
		if (!string.IsNullOrEmpty(scores)) {
			string dotspaces = null;
			Debug.Log("Scores Retrived for leaderboard:" + leaderboardID);
			// Parsing happens only for the current level and world's leaderboard or for ID 106664,
			// which fills PlayerGlobalRank instead of PlayerRank and PlayerScore. Any other ID
			// just shows a downloading message.
			if (!string.IsNullOrEmpty(leaderboardID) && leaderboardID == OFLBcode[ActualLevel - 1][ActualWorld] || leaderboardID == "106664") {
				var scoreArray = new string[25];
				var scoreNameArray = new string[25];
				var grank = new string[25];
				longString = string.Empty;
				shortString = string.Empty;
				// Entries are split on '%' and fields on ',' as name, score, rank. The loop stops
				// one short of the split length, so text after the last '%' is dropped; for
				// example, "aa,500,1%bb,-20,2%" gives two rows.
				grank = scores.Split("%"[0]);
				for (var z = 0; z < grank.Length - 1; z++) {
					string[] gencoupl = grank[z].Split("," [0]);
					scoreNameArray[z] = gencoupl[0];
					string xscore = gencoupl[1];
					scoreArray[z] = xscore;
					int rrank;
					rrank = int.Parse(gencoupl[2]);
					if (scoreNameArray[z] == OFplayername) {
						if (leaderboardID == "106664") {
							PlayerGlobalRank = rrank;
						}
						else {
							PlayerRank = rrank;
							PlayerScore = xscore;
						}
					}
					// Names are fitted to 12 columns: longer ones become their first 11 characters
					// plus "..", and shorter ones are padded with spaces.
					if (scoreNameArray[z].Length > 12) {
						var myName = scoreNameArray[z].Substring(0, 11);
						scoreNameArray[z] = myName;
						scoreNameArray[z] = scoreNameArray[z] + "..";
					}
					else if (scoreNameArray[z].Length < 12) {
						for (var w = scoreNameArray[z].Length; w < 12; w++) {
							scoreNameArray[z] = scoreNameArray[z] + " ";
						}
					}
					// The entry ranked 1 becomes the track leader shown through
					// firstOnActualTrackName and firstOnActualTrackScore.
					if (rrank == 1) {
						firstOnActualTrackName = scoreNameArray[z];
						firstOnActualTrackScore = scoreArray[z];
					}
					// Non-negative scores get a leading space so they line up with scores that
					// start with a minus sign.
					if (scoreArray[z].Substring(0, 1) == "-") {
						shortString = shortString + scoreArray[z] + "\n";
					}
					else {
						shortString = shortString + " " + scoreArray[z] + "\n";
					}
					// Padding after the dot right-aligns ranks of up to three digits; for example,
					// rank 1 gives "1.   " before the name.
					if (rrank < 10) {
						dotspaces = "  ";
					}
					else if (rrank < 100) {
						dotspaces = " ";
					}
					else {
						dotspaces = string.Empty;
					}
					longString = longString + rrank + "." + dotspaces + " " + scoreNameArray[z] + "\n";
				}
			}
			else {
				longString = "Downloading data...";
				shortString = string.Empty;
			}
		}
	}

	public virtual void MyScoresFailedHandler (bool success)
	{
		// Any failed retrieval replaces the display texts with an error line and clears the score
		// column.
		longString = "Oops, Retrival failed";
		shortString = string.Empty;
		Debug.Log("Oops, Retrival failed");
	}

	public virtual void TheUserLogInHandler (string userId)
	{
		OFLoggedIn = true;
		OFReLoggedIn = true;
		// The (int) cast truncates toward zero: multiph 1 gives -7, and multiph 1.875 gives
		// -13.125, which becomes -13.
		loginOffset = (int)(-7 * multiph);
		Debug.Log("User " + userId + " has now logged in.");
	}

	public virtual void MyUserLogInHandler (string userId)
	{
		PlayerGlobalRank = 0;
		UserImageUrl = string.Empty;
	}

	public virtual string ConvertScore2Time (string dascore, int targetime)
	{
		string time = null;
		int min = 0;
		int sec = 0;
		int dec = 0;
		int tt;
		tt = int.Parse(dascore);
		// The difference from targetime is formatted by its digit count. The last two digits are
		// hundredths, the two before are seconds and any earlier digits are minutes; seconds above
		// 59 carry one minute. For example, score 1000 and targetime 10000 give 9000, length 4, so
		// sec 90 becomes 1'30''.00. Other lengths give 0'0''.00.
		tt = targetime - tt;
		var thescore = tt.ToString();
		var fullLength = thescore.Length;
		switch (fullLength) {
		case 3:
			min = 0;
			sec = int.Parse(thescore.Substring(0, 1));
			dec = int.Parse(thescore.Substring(1, 2));
			break;
		case 4:
			min = 0;
			sec = int.Parse(thescore.Substring(0, 2));
			if (sec > 59) {
				min = 1;
				sec = sec - 60;
			}
			dec = int.Parse(thescore.Substring(2, 2));
			break;
		case 5:
			min = int.Parse(thescore.Substring(0, 1));
			sec = int.Parse(thescore.Substring(1, 2));
			if (sec > 59) {
				min = min + 1;
				sec = sec - 60;
			}
			dec = int.Parse(thescore.Substring(3, 2));
			break;
		case 6:
			min = int.Parse(thescore.Substring(0, 2));
			sec = int.Parse(thescore.Substring(2, 2));
			if (sec > 59) {
				min = min + 1;
				sec = sec - 60;
			}
			dec = int.Parse(thescore.Substring(4, 2));
			break;
		default:
			break;
		}
		time = min + "'" + sec + "''." + dec.ToString("00");
		return time;
	}

	public virtual void CalibrateAccelerometer_m1 ()
	{
		var accelerationSnapshot = Input.acceleration;
		// FromToRotation maps (0,0,-1) onto the current reading, and its inverse maps later
		// readings back so that the pose held now counts as neutral.
		var rotateQuaternion = Quaternion.FromToRotation(new Vector3(0, 0, - 1), accelerationSnapshot);
		calibrationQuaternion = Quaternion.Inverse(rotateQuaternion);
	}

	public virtual Vector3 FixAcceleration_m1 (Vector3 acceleration)
	{
		// Depends on CalibrateAccelerometer_m1 having filled calibrationQuaternion first.
		var fixedAcceleration = calibrationQuaternion * acceleration;
		return fixedAcceleration;
	}

	public virtual void CalibrateAccelerometer ()
	{
		var accelerationSnapshot = Input.acceleration;
		var rotateQuaternion = Quaternion.FromToRotation(new Vector3(0, 0, - 1), accelerationSnapshot);
		// The same calibration, kept as the inverse of a rotation-only matrix for FixAcceleration.
		calibrationMatrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3(1, 1, 1)).inverse;
		// Element 0 is m00; invertedZ is set when it is negative or NaN, since both fail the >=
		// test.
		if (!(calibrationMatrix[0] >= 0)) {
			invertedZ = true;
		}
		else {
			invertedZ = false;
		}
	}

	public virtual Vector3 FixAcceleration (Vector3 accelerator)
	{
		var fixedAcceleration = calibrationMatrix.MultiplyVector(accelerator);
		return fixedAcceleration;
	}
	
	public virtual IEnumerator OnApplicationPause ()
	{
		yield return null;
	}

	public virtual void OnApplicationQuit ()
	{
		// Writes back the keys Start reads, turning CameraTilt into its 0/1 stored form first.
		PlayerPrefs.SetFloat("CamSensi", CamSensib);
		PlayerPrefs.SetFloat("Sensit", Sensib);
		PlayerPrefs.SetFloat("BallMass", BallMass);
		PlayerPrefs.SetFloat("Smoothing", Smoothing);
		if (CameraTilt) {
			CameraTiltBolInt = 1;
		}
		else {
			CameraTiltBolInt = 0;
		}
		PlayerPrefs.SetInt("CameraTiltBolInt", CameraTiltBolInt);
		PlayerPrefs.SetInt("NumTvL", TotalHydrogen);
		PlayerPrefs.SetInt("NumSvL", HydrogenLeft);
		PlayerPrefs.SetInt("Sfxtc", hTankCapacity);
		System.GC.Collect();
		if (openFeint != null) {
			((OpenFeintFacade)openFeint).Dispose();
		}
		AppInstance = null;
	}

	void Main ()
	{
	}
}
