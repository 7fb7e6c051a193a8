using UnityEngine;
using System.IO;
using System.Globalization;

/// <summary>
/// Kept across scene loads: the player's progress, settings, mode flags and difficulty values,
/// written to one file under Application.persistentDataPath and read back from it.
/// </summary>
public class Data_Utility : MonoBehaviour {

	public static Data_Utility instance;
	public int TotalMissionsInPanel = 15;

	public static int totalPoints;
	public static int[] mission;
	public static int[] missionReward = new int[14];
	public static int[] allItems;
	// Shop items: remove ads, ball swing (bought with coins), 700 coins, 1500 coins, and 1500 coins
	// with ads removed.
	public static string[] ItemPrice = {"$0.99", "500", "$0.99", "$1.99", "$2.99"};
	public static string[] ItemBundles = {"remove_ads", "ball_swing", "coins_700", "coins_1500", "coins_1500_remove_ads"};
	public static int currentItemToPurchase;

	public static bool soundStatus, musicStatus, replayStatus, isShowAds, isCurveControl, isPlaying_FirstTime;
	public static bool howToPlayMode, shootingPracticeMode, freeKicksMode, careerMode;
	public static int currentMission, currentFreeKickMission, goalkeeperLevel, goalKeeperShoot_Level, _currentEnteryFee;
	public static float playerGoalKeeper_Level, goalKeeperLevel_Opponent;
	public static int currentCountryNumber, opponentCountryNumber;

	void Awake () {
		instance = this;
		DontDestroyOnLoad(gameObject);
		LoadData_FromFile();
	}

	string FilePath () {
		return Path.Combine(Application.persistentDataPath, "playerData.txt");
	}

	/// <summary>
	/// One value a line, in the order LoadData_FromFile reads them.
	/// </summary>
	public void SaveData_IntoFile () {
		string[] lines = {
			totalPoints + "", string.Join(",", mission), string.Join(",", allItems),
			soundStatus + "", musicStatus + "", replayStatus + "", isShowAds + "", isCurveControl + "", isPlaying_FirstTime + "",
			howToPlayMode + "", shootingPracticeMode + "", freeKicksMode + "", careerMode + "",
			currentMission + "", currentFreeKickMission + "", goalkeeperLevel + "", goalKeeperShoot_Level + "", _currentEnteryFee + "",
			playerGoalKeeper_Level.ToString(CultureInfo.InvariantCulture), goalKeeperLevel_Opponent.ToString(CultureInfo.InvariantCulture)
		};
		File.WriteAllLines(FilePath(), lines);
	}

	/// <summary>
	/// Without a file (the first start) the player has 250 coins, mission 1 open, sound, music and
	/// replay on, and ads shown.
	/// </summary>
	public void LoadData_FromFile () {
		if(File.Exists(FilePath())) {
			string[] line = File.ReadAllLines(FilePath());
			totalPoints = int.Parse(line[0]);
			mission = System.Array.ConvertAll(line[1].Split(','), int.Parse);
			allItems = System.Array.ConvertAll(line[2].Split(','), int.Parse);
			soundStatus = bool.Parse(line[3]);
			musicStatus = bool.Parse(line[4]);
			replayStatus = bool.Parse(line[5]);
			isShowAds = bool.Parse(line[6]);
			isCurveControl = bool.Parse(line[7]);
			isPlaying_FirstTime = bool.Parse(line[8]);
			howToPlayMode = bool.Parse(line[9]);
			shootingPracticeMode = bool.Parse(line[10]);
			freeKicksMode = bool.Parse(line[11]);
			careerMode = bool.Parse(line[12]);
			currentMission = int.Parse(line[13]);
			currentFreeKickMission = int.Parse(line[14]);
			goalkeeperLevel = int.Parse(line[15]);
			goalKeeperShoot_Level = int.Parse(line[16]);
			_currentEnteryFee = int.Parse(line[17]);
			playerGoalKeeper_Level = float.Parse(line[18], CultureInfo.InvariantCulture);
			goalKeeperLevel_Opponent = float.Parse(line[19], CultureInfo.InvariantCulture);
		} else {
			totalPoints = 250;
			mission = new int[TotalMissionsInPanel];
			mission[1] = 1;
			allItems = new int[ItemBundles.Length];
			soundStatus = musicStatus = replayStatus = isShowAds = isPlaying_FirstTime = true;
			isCurveControl = howToPlayMode = shootingPracticeMode = freeKicksMode = careerMode = false;
			currentMission = currentFreeKickMission = goalkeeperLevel = goalKeeperShoot_Level = _currentEnteryFee = 0;
			playerGoalKeeper_Level = goalKeeperLevel_Opponent = 0;
		}
		// Every ad call reads "Removeads"; it follows isShowAds, so ads stop once they are removed.
		PlayerPrefs.SetInt("Removeads", isShowAds ? 0 : 1);
	}
}
