/*
 * Runs the free-kick mission menu, where each mission's entry fee is half its configured price,
 * shown beside the price. LoadMission deducts the fee, swaps panels to show a coin bar with both
 * players' stakes, sets difficulty and starts LoadingDelay. From 3 seconds of scaled time that
 * coroutine shows a pot of twice the fee, and at 4 seconds it activates the loading screen with
 * LoadLevel(2). Data_Utility._currentEnteryFee carries the fee from LoadMission into the
 * coroutine. Without enough coins a dialogue opens, where the reward path adds 100 coins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FreeKickMissionHandling : MonoBehaviour {

	public GameObject loadingScreen;
	public GameObject[] lockedIcon;

	public GameObject[] missions_obj;
	/// <summary>
	/// Taken from missions_obj.Length, so FreeKickPrice, FreeKickPrice_Text and EntryFee_Text need
	/// at least that many entries.
	/// </summary>
	int total_missions;
	public Text[] FreeKickPrice_Text;
	/// <summary>
	/// Built by SetRewardVal using integer halving; for example, a price of 25 gives a fee of 12. A
	/// slot whose price or fee text is null keeps a fee of 0.
	/// </summary>
	int[] EntryFee;
	public int[] FreeKickPrice;
	public GameObject[] Mission_Text;
	public Text[] EntryFee_Text;

	public Text TotalPoints;

	public GameObject NotEnoughCash, Player2, freeKick_ChildPanel, coinBar;
	public Text TotalRewardCoins_coinBar, PlayerEnteryCoins, OpponentEnteryCoins;

	void Start () {
		total_missions = missions_obj.Length;
		// Clears any fee left from an earlier match before the panel is used.
		Data_Utility._currentEnteryFee = 0;
		SetRewardVal ();
		ShowCash();
	}

	void OnEnable()
	{
		SetLevelValues (0);
	}

	void SetRewardVal()
	{
		EntryFee = new int[total_missions];
		for (int i = 0; i < total_missions; i++)
		{
			if (FreeKickPrice_Text [i] != null && EntryFee_Text [i] != null) {
				EntryFee [i] = FreeKickPrice [i] / 2;
				FreeKickPrice_Text [i].text = FreeKickPrice [i] + "";
				EntryFee_Text [i].text = EntryFee [i] + "";
			}
		}
	}

	/// <summary>
	/// Mission numbers are 0-based here. On success the coin sound plays at 0, 1.3 and 2.6 seconds,
	/// during the coroutine's 4-second delay. Without enough coins it opens NotEnoughCash and
	/// returns without changing anything. A number out of range matches nothing.
	/// </summary>
	public void LoadMission(int missionNumber)
	{
		for (int i = 0; i < total_missions; i++) {
			if (i == missionNumber) {
				if (Data_Utility.totalPoints >= EntryFee[i])
				{
					GameObject_Status (Player2, true);
					GameObject_Status (freeKick_ChildPanel, false);
					GameObject_Status (coinBar, true);

					Data_Utility.totalPoints -= EntryFee [i];
					Data_Utility._currentEnteryFee = EntryFee [i];
					ShowCash ();
					// The 0-based index is passed through, so mission 0 gets the same default
					// values as the menu.
					SetLevelValues (i);
					Data_Utility.currentFreeKickMission = i;
					SetText (TotalRewardCoins_coinBar, 0);
					SetText (PlayerEnteryCoins, EntryFee [i]);
					SetText (OpponentEnteryCoins, EntryFee [i]);
					StartCoroutine ("LoadingDelay");
					ButtonSound ();
					CoinsSound ();
					Invoke ("CoinsSound", 1.3f);
					Invoke ("CoinsSound", 2.6f);
				}
				else {
					GameObject_Status (NotEnoughCash, true);
					return;
				}
			}
		}
		Data_Utility.currentMission = 0;
		ButtonSound ();
	}

	/// <summary>
	/// Counts scaled time each frame. Once past 3 seconds, every frame until 4 seconds writes the
	/// pot as twice the stored fee (a fee of 50 shows 100) and sets both stakes to zero.
	/// </summary>
	IEnumerator LoadingDelay()
	{
		float delay = 0;
		while (delay < 4f)
		{
			delay += 1f * Time.deltaTime;
			if (delay > 3f) {
				SetText (TotalRewardCoins_coinBar, Data_Utility._currentEnteryFee*2);
				SetText (PlayerEnteryCoins, 0);
				SetText (OpponentEnteryCoins, 0);
			}
			yield return new WaitForSeconds (0f);
		}
		GameObject_Status (loadingScreen, true);
		loadingScreen.GetComponent<LoadingLevel> ().LoadLevel (2);
		GameObject_Status (gameObject, false);
		StopCoroutine ("LoadingDelay");
	}

	/// <summary>
	/// Skips silently when the reference is unassigned, unlike ShowText in the career menu.
	/// </summary>
	void SetText(Text textComponent, int value)
	{
		if (textComponent) {
			textComponent.text = value + "";		
		}
	}

	/// <summary>
	/// Cases 0 to 11 raise the opponent value from 0 up to 0.9. Higher values keep the previous
	/// settings but still save them.
	/// </summary>
	void SetLevelValues(int val)
	{
		switch (val) {
		case 0:
			Data_Utility.playerGoalKeeper_Level = 0.6f;
			Data_Utility.goalKeeperLevel_Opponent = 0f;
			Data_Utility.goalKeeperShoot_Level = 0;
			break;
		case 1:
			Data_Utility.playerGoalKeeper_Level = 0.6f;
			Data_Utility.goalKeeperLevel_Opponent = 0.1f;
			Data_Utility.goalKeeperShoot_Level = 0;
			break;
		case 2:
			Data_Utility.playerGoalKeeper_Level = 0.7f;
			Data_Utility.goalKeeperLevel_Opponent = 0.15f;
			Data_Utility.goalKeeperShoot_Level = 0;
			break;
		case 3:
			Data_Utility.playerGoalKeeper_Level = 0.8f;
			Data_Utility.goalKeeperLevel_Opponent = 0.2f;
			Data_Utility.goalKeeperShoot_Level = 1;
			break;
		case 4:
			Data_Utility.playerGoalKeeper_Level = 0.85f;
			Data_Utility.goalKeeperLevel_Opponent = 0.25f;
			Data_Utility.goalKeeperShoot_Level = 2;
			break;
		case 5:
			Data_Utility.playerGoalKeeper_Level = 1f;
			Data_Utility.goalKeeperLevel_Opponent = 0.28f;
			Data_Utility.goalKeeperShoot_Level = 2;
			break;
		case 6:
			Data_Utility.playerGoalKeeper_Level = 1f;
			Data_Utility.goalKeeperLevel_Opponent = 0.3f;
			Data_Utility.goalKeeperShoot_Level = 3;
			break;
		case 7:
			Data_Utility.playerGoalKeeper_Level = 1f;
			Data_Utility.goalKeeperLevel_Opponent = 0.32f;
			Data_Utility.goalKeeperShoot_Level = 3;
			break;
		case 8:
			Data_Utility.playerGoalKeeper_Level = 1f;
			Data_Utility.goalKeeperLevel_Opponent = 0.35f;
			Data_Utility.goalKeeperShoot_Level = 3;
			break;
		case 9:
			Data_Utility.playerGoalKeeper_Level = 1f;
			Data_Utility.goalKeeperLevel_Opponent = 0.4f;
			Data_Utility.goalKeeperShoot_Level = 3;
			break;
		case 10:
			Data_Utility.playerGoalKeeper_Level = 1f;
			Data_Utility.goalKeeperLevel_Opponent = 0.5f;
			Data_Utility.goalKeeperShoot_Level = 3;
			break;
		case 11:
			Data_Utility.playerGoalKeeper_Level = 1f;
			Data_Utility.goalKeeperLevel_Opponent = 0.9f;
			Data_Utility.goalKeeperShoot_Level = 3;
			break;
		}
		SaveData ();
	}

	/// <summary>
	/// Unlike the career version, this does not refresh the cash label, so callers call ShowCash
	/// themselves.
	/// </summary>
	void SaveData()
	{
		Data_Utility.instance.SaveData_IntoFile ();
		Data_Utility.instance.LoadData_FromFile ();
	}
	void GameObject_Status(GameObject go, bool status)
	{
		if (go) {
			go.SetActive (status);
		} else {
			Debug.Log ("Reference Not Found!");
		}
	}
	void ButtonSound()
	{
		PlaySound.instance.PlayButtonSound ();
	}

	void CoinsSound()
	{
		PlaySound.instance.PlaycoinClip ();
	}

	public void ShowCash()
	{
		if (TotalPoints) {
			TotalPoints.text = Data_Utility.totalPoints + "";
		}
	}
	public void CloseCashDialogue()
	{
		GameObject_Status (NotEnoughCash, false);
	}
	public void WatchVideo()
	{
		GrantPointsReward();
	}

	/// <summary>
	/// Adds a fixed 100 coins, saves, updates the label, and closes the not-enough-cash dialogue.
	/// </summary>
	public void GrantPointsReward()
	{
		Data_Utility.totalPoints += 100;
		SaveData ();
		ShowCash ();
		CloseCashDialogue();
	}
}
