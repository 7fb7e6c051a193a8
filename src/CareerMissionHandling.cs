/*
 * Runs the career mission menu. On Start it reads the panel's mission count from the Data_Utility
 * singleton, sets each mission's play or lock button and its objective and reward text, and shows
 * the coin total. Mission state lives in static Data_Utility fields: unlock flags in mission
 * indexed from 1, rewards in missionReward indexed from 0, and coins in totalPoints. LoadMission
 * sets difficulty and hands off to the LoadingLevel component on the loading screen, SkipMission
 * spends coins to unlock a mission, and the rewarded path adds 100 coins. Every change goes
 * through SaveData, which also refreshes the cash label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CareerMissionHandling : MonoBehaviour {

	public GameObject loadingScreen, rewardedDialogue, moreLevelsDialogue;
	public GameObject[] PlayButton;
	public Sprite lockedSprite, playSprite;
	public GameObject[] SkipButton;
	public GameObject[] missions_obj;
	/// <summary>
	/// Loops run i from 1 to total_missions - 1, so only those mission numbers are handled; it is
	/// zero until Start assigns it.
	/// </summary>
	int total_missions;
	public Text[] ObjectiveText;
	public Text[] RewardText;
	public Text AmountNeedToSkip_Text, TotalCash_Text;
	/// <summary>
	/// A mission numbered above this shows moreLevelsDialogue instead of loading or being skipped;
	/// the Inspector can override the default of 7.
	/// </summary>
	public int availableLevels = 7;

	// Use this for initialization
	void Start () {
		// Must be set before UnlockMissions_Lock, whose loop bound depends on it.
		total_missions = Data_Utility.instance.TotalMissionsInPanel;
		UnlockMissions_Lock ();
		ShowCash ();
	}


	void OnEnable()
	{
		// Resets difficulty to the menu default and saves it each time the panel is shown.
		SetLevelValues (0);
		GameObject_Status (moreLevelsDialogue, false);
	}

	/// <summary>
	/// A mission loads only when its number is in range, it is unlocked (flag 1) and it is not
	/// above availableLevels. A locked mission returns at once with no sound. A mission over the
	/// limit shows the dialogue and returns. A number outside the loop range matches nothing, so it
	/// falls through to the reset, the sound and the hiding of the panel without loading anything.
	/// </summary>
	public void LoadMission(int missionNumber)
	{
		for (int i = 1; i < total_missions; i++) {
			if (i == missionNumber) {
				if (Data_Utility.mission [i] == 1) {
					if (missionNumber > availableLevels) {
						GameObject_Status (moreLevelsDialogue, true);
						StartCoroutine ("DisableMoreLevelsDialogue");
						return;
					} else {
						Data_Utility.currentMission = missionNumber;
						GameObject_Status (loadingScreen, true);
						// Difficulty is saved before the load starts, so the level reads this
						// mission's values.
						SetLevelValues (i);
						// Picks the LoadLevel argument by mission number. For example, mission 5
						// is not in this list, so it gets LoadLevel(2), while mission 4 gets
						// LoadLevel(1).
						if (i == 1 || i == 3 || i == 4 || i == 6 || i == 7 || i == 8 || i == 10 || i == 11 || i == 12) {
							loadingScreen.GetComponent<LoadingLevel> ().LoadLevel (1);
						} else {
							loadingScreen.GetComponent<LoadingLevel> ().LoadLevel (2);
						}
					}
				} else {
					return;
				}
				break;
			}
		}
		// Reached after a successful load breaks out of the loop, or when no index matched.
		Data_Utility.goalkeeperLevel = 1;
		ButtonSound ();
		GameObject_Status (gameObject, false);
	}

	/// <summary>
	/// The skip cost is three times the mission's reward, read at i - 1 because missionReward is
	/// 0-based while unlock flags are 1-based. For example, mission 3 reads missionReward[2] = 200
	/// and costs 600 coins. The rewards are only filled by SetObjective through
	/// UnlockMissions_Lock, so Start must have run first.
	/// </summary>
	public void SkipMission(int missionNumber)
	{
		for (int i = 1; i < total_missions; i++) {
			if ( i == missionNumber) {
				if (missionNumber > availableLevels) {
					GameObject_Status (moreLevelsDialogue, true);
					StartCoroutine ("DisableMoreLevelsDialogue");
				} else {
					int mission = i - 1;
					if (Data_Utility.totalPoints >= Data_Utility.missionReward [mission] * 3) {
						Data_Utility.totalPoints -= Data_Utility.missionReward [mission] * 3;
						Data_Utility.mission [missionNumber] = 1;
						SaveData ();
						// Repaints the buttons so the newly unlocked mission shows its play sprite
						// and hides its skip button.
						UnlockMissions_Lock ();
					} else {
						GameObject_Status (rewardedDialogue, true);
						ShowText (AmountNeedToSkip_Text, Data_Utility.missionReward [mission] * 3 + " Coins required to Skip the mission");
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// Mission i uses UI slot i - 1 in PlayButton, SkipButton, ObjectiveText and RewardText, so
	/// each array needs at least total_missions - 1 entries.
	/// </summary>
	public void UnlockMissions_Lock()
	{
		for (int i = 1; i < total_missions; i++) {
			int mission = i - 1;
			if (Data_Utility.mission [i] == 1) {
				PlayButton [mission].GetComponent<Image> ().sprite = playSprite;
				SkipButton [mission].SetActive (false);
			} else {
				PlayButton [mission].GetComponent<Image> ().sprite = lockedSprite;
				SkipButton [mission].SetActive (true);
			}
			// Also writes missionReward[mission], which SkipMission later reads for the cost.
			SetObjective (mission);
		}
	}

	/// <summary>
	/// The 0-based reward works out to 100 + 50 × number for cases 0 to 13; for example, case 4
	/// gives 300. Any other number leaves the reward and the text unchanged.
	/// </summary>
	void SetObjective(int number)
	{
		switch (number) {
		case 0:
			Data_Utility.missionReward[number] = 100;
			ShowText (ObjectiveText [number], "Score 140 points");
			ShowText (RewardText [number], Data_Utility.missionReward [number] + "");
			break;
		case 1:
			Data_Utility.missionReward[number] = 150;
			ShowText (ObjectiveText [number], "Save 2 Goals Out Of 5 Kicks");
			ShowText (RewardText [number], Data_Utility.missionReward [number] + "");
			break;
		case 2:
			Data_Utility.missionReward[number] = 200;
			ShowText (ObjectiveText [number], "Score 3 Back To Back Goals Without Miss");
			ShowText (RewardText [number], Data_Utility.missionReward [number] + "");
			break;
		case 3:
			Data_Utility.missionReward[number] = 250;
			ShowText (ObjectiveText [number], "Obtain 180 points By hitting Targets");
			ShowText (RewardText [number], Data_Utility.missionReward [number] + "");
			break;
		case 4:
			Data_Utility.missionReward[number] = 300;
			ShowText (ObjectiveText [number], "Save 3 Goals Out Of 5 kicks");
			ShowText (RewardText [number], Data_Utility.missionReward [number] + "");
			break;
		case 5:
			Data_Utility.missionReward[number] = 350;
			ShowText (ObjectiveText [number], "Score 150 points Out of no miss");
			ShowText (RewardText [number], Data_Utility.missionReward [number] + "");
			break;
		case 6:
			Data_Utility.missionReward[number] = 400;
			ShowText (ObjectiveText [number], "Hit The Goal Pole 2 Times");
			ShowText (RewardText [number], Data_Utility.missionReward [number] + "");
			break;
		case 7:
			Data_Utility.missionReward[number] = 450;
			ShowText (ObjectiveText [number], "Score 200 points Out of no miss");
			ShowText (RewardText [number], Data_Utility.missionReward [number] + "");
			break;
		case 8:
			Data_Utility.missionReward[number] = 500;
			ShowText (ObjectiveText [number], "Save 5 Goals Out Of 5 kicks");
			ShowText (RewardText [number], Data_Utility.missionReward [number] + "");
			break;
		case 9:
			Data_Utility.missionReward[number] = 550;
			ShowText (ObjectiveText [number], "Hit The Goal Pole 4 Times");
			ShowText (RewardText [number], Data_Utility.missionReward [number] + "");
			break;
		case 10:
			Data_Utility.missionReward[number] = 600;
			ShowText (ObjectiveText [number], "Hit The Goal Pole 6 Times");
			ShowText (RewardText [number], Data_Utility.missionReward [number] + "");
			break;
		case 11:
			Data_Utility.missionReward[number] = 650;
			ShowText (ObjectiveText [number], "Score 6 Back To Back Goals Without Miss");
			ShowText (RewardText [number], Data_Utility.missionReward [number] + "");
			break;
		case 12:
			Data_Utility.missionReward[number] = 700;
			ShowText (ObjectiveText [number], "Coming Soon...!");
			ShowText (RewardText [number], Data_Utility.missionReward [number] + "");
			break;
		case 13:
			Data_Utility.missionReward[number] = 750;
			ShowText (ObjectiveText [number], "Coming Soon...!");
			ShowText (RewardText [number], Data_Utility.missionReward [number] + "");
			break;
		}
	}
		

	/// <summary>
	/// Logs an error instead of throwing when the Text reference is unassigned or destroyed,
	/// because the Unity object's bool test is false in that case.
	/// </summary>
	void ShowText(Text textComponent, string stringVal)
	{
		if (textComponent) {
			textComponent.text = stringVal;
		} else {
			Debug.LogError ("Text Component Not Found!");
		}
	}

	public void ShowCash()
	{
		ShowText (TotalCash_Text, Data_Utility.totalPoints + "");
	}
		
	/// <summary>
	/// Grants the reward directly; GrantCareer_Reward then closes the dialogue.
	/// </summary>
	public void WatchRewardedVideo()
	{
		GrantCareer_Reward();
		ButtonSound();
	}
	//	Reward input

	public void  GrantCareer_Reward()
	{
		// A fixed 100 coins per grant, saved at once, and SaveData refreshes the label.
		Data_Utility.totalPoints += 100;
		SaveData ();
	
		CloseRewardedVideo();
	}

	public void CloseRewardedVideo()
	{
		GameObject_Status (rewardedDialogue, false);
		ButtonSound ();
	}
	/// <summary>
	/// Case 0 is the menu default and cases 1 to 12 match mission numbers. Any other value keeps
	/// the previous difficulty but still saves it.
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
			Data_Utility.playerGoalKeeper_Level = 0.4f;
			Data_Utility.goalKeeperLevel_Opponent = 0.15f;
			Data_Utility.goalKeeperShoot_Level = 0;
			break;
		case 3:
			Data_Utility.playerGoalKeeper_Level = 0.6f;
			Data_Utility.goalKeeperLevel_Opponent = 0.15f;
			Data_Utility.goalKeeperShoot_Level = 1;
			break;
		case 4:
			Data_Utility.playerGoalKeeper_Level = 0.6f;
			Data_Utility.goalKeeperLevel_Opponent = 0;
			Data_Utility.goalKeeperShoot_Level = 0;
			break;
		case 5:
			Data_Utility.playerGoalKeeper_Level = 13f;
			Data_Utility.goalKeeperLevel_Opponent = 0;
			Data_Utility.goalKeeperShoot_Level = 0;
			break;
		case 6:
			Data_Utility.playerGoalKeeper_Level = 2f;
			Data_Utility.goalKeeperLevel_Opponent = 0.2f;
			Data_Utility.goalKeeperShoot_Level = 0;
			break;
		case 7:
			Data_Utility.playerGoalKeeper_Level = 1;
			Data_Utility.goalKeeperLevel_Opponent = 0.2f;
			Data_Utility.goalKeeperShoot_Level = 3;
			break;
		case 8:
			Data_Utility.playerGoalKeeper_Level = 1;
			Data_Utility.goalKeeperLevel_Opponent = 0.15f;
			Data_Utility.goalKeeperShoot_Level = 3;
			break;
		case 9:
			Data_Utility.playerGoalKeeper_Level = 1;
			Data_Utility.goalKeeperLevel_Opponent = 0.95f;
			Data_Utility.goalKeeperShoot_Level = 3;
			break;
		case 10:
			Data_Utility.playerGoalKeeper_Level = 1;
			Data_Utility.goalKeeperLevel_Opponent = 0.2f;
			Data_Utility.goalKeeperShoot_Level = 3;
			break;
		case 11:
			Data_Utility.playerGoalKeeper_Level = 1;
			Data_Utility.goalKeeperLevel_Opponent = 0.2f;
			Data_Utility.goalKeeperShoot_Level = 3;
			break;
		case 12:
			Data_Utility.playerGoalKeeper_Level = 1;
			Data_Utility.goalKeeperLevel_Opponent = 0.45f;
			Data_Utility.goalKeeperShoot_Level = 3;
			break;
		}
		SaveData ();
	}

	/// <summary>
	/// Every change to coins, unlocks or difficulty goes through here: it writes the file, reads it
	/// back, then updates the cash label.
	/// </summary>
	void SaveData()
	{
		Data_Utility.instance.SaveData_IntoFile ();
		Data_Utility.instance.LoadData_FromFile ();
		ShowCash ();
	}
	/// <summary>
	/// Logs instead of throwing when the reference is unassigned.
	/// </summary>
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

	/// <summary>
	/// Adds Time.deltaTime each frame until about 1.1 seconds of scaled time have passed, then
	/// hides the dialogue. Each tap on a mission over the limit starts another copy of this
	/// coroutine.
	/// </summary>
	IEnumerator DisableMoreLevelsDialogue()
	{
		float i = 0f;
		while(i < 1.1f)
		{
			i += 1 * Time.deltaTime;
			yield return new WaitForSeconds (0f);
		}
		GameObject_Status (moreLevelsDialogue, false);
	}

}
