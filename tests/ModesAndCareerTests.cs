/*
 * Drives the mode menu, the career missions and the free-kick matches end to end through the
 * GameTest helpers. Each fact opens a panel, calls handler methods by their "Component.Method arg"
 * names and advances time with "wait". It then checks which panels are shown, the loaded scene and
 * Data_Utility fields. Restart checks persistence: a value asserted after it must have been saved,
 * and a field set only in memory is expected to reset.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ModesAndCareerTests : GameTest
{
	/// <summary>
	/// Reads the career panel's label rather than Data_Utility.totalPoints, so it checks the coins
	/// the player actually sees.
	/// </summary>
	static string CareerCash { get { return Obj("careerPanel").GetComponent<CareerMissionHandling>().TotalCash_Text.text; } }
	/// <summary>
	/// A mission entry's child 0 holds its state sprite; the tests also use child 1 as the lock
	/// overlay, child 2 as the objective text and child 3 as the reward.
	/// </summary>
	static string MissionSprite(int number) { return Obj("mission" + number).transform.GetChild(0).GetComponent<Image>().sprite.name; }

	[Fact]
	public void HowToPlayLoadsTheTutorialAndTheMenuReopensOnTheModes()
	{
		Modes();
		Run("ModesPanel.Demo_HowToPlay");
		Assert.True(Shown("loading_panel"));
		// The scene is checked only after the wait, because the loading panel comes up first.
		Run("wait 2.5");
		Assert.Equal("1.Shoot", Scene);
		Assert.True(Obj("Game_manager").GetComponent<Game_manager>().isTutorial);
		// Leaving the tutorial must reopen the modes panel rather than the main menu, so both
		// visibilities are asserted.
		Run("Game_manager.Menu_Button", "wait 2.5");
		Assert.True(Shown("modesPanel"));
		Assert.False(Shown("menuPanel"));
	}

	[Fact]
	public void ShootingPracticeLoadsThePracticeMatch()
	{
		Practice();
		Assert.Equal("1.Shoot", Scene);
		Assert.True(Data_Utility.shootingPracticeMode);
		// Practice sets the player keeper level to 13, unlike the fractional levels that missions
		// set.
		Assert.Equal(13, Data_Utility.playerGoalKeeper_Level);
		Assert.True(Shown("targets"));
	}

	[Fact]
	public void ModePanelsGoBackAndEachClearsTheOtherSavedFlags()
	{
		Modes();
		Run("ModesPanel.FreeKick");
		// Entering a mode sets its own flag and clears the other, so careerMode does not carry
		// over into free kicks.
		Assert.True(Shown("freekick_Panel") && Data_Utility.freeKicksMode && !Data_Utility.careerMode);
		Run("Menu_Manager.FreeKickToModes", "ModesPanel.CareerMode");
		Assert.True(Shown("careerPanel") && Data_Utility.careerMode && !Data_Utility.freeKicksMode);
		Run("Menu_Manager.CareerToModes");
		Assert.True(Shown("modesPanel") && !Data_Utility.careerMode);
		// After mission 1 is loaded, careerMode survives a Restart and the menu reopens straight
		// on the career panel.
		Run("ModesPanel.CareerMode", "CareerMissionHandling.LoadMission 1");
		Restart();
		Assert.True(Data_Utility.careerMode);
		Menu();
		Assert.True(Shown("careerPanel"));
		Run("Menu_Manager.CareerToModes", "Menu_Manager.ModesToMenu");
		Assert.True(Shown("menuPanel") && !Shown("modesPanel"));
		// Backing out to the main menu must leave every mode flag false once the game restarts.
		Restart();
		Assert.False(Data_Utility.careerMode || Data_Utility.freeKicksMode || Data_Utility.shootingPracticeMode || Data_Utility.howToPlayMode);
	}

	[Fact]
	public void FirstPlayLeavesOnlyHowToPlayLiveUntilTheTutorialIsDone()
	{
		Modes();
		// On a first play only the how-to-play button animates, and the other three mode buttons
		// have their Button component disabled.
		Assert.True(Obj("howToPlayButton").GetComponent<Animator>().enabled);
		foreach (string button in new[] { "shootingButton", "freekickButton", "careerButton" })
			Assert.False(Obj(button).GetComponent<Button>().enabled);
		// Clearing the first-time flag takes effect only after it is saved and the game restarts.
		Data_Utility.isPlaying_FirstTime = false;
		Data_Utility.instance.SaveData_IntoFile();
		Restart();
		Modes();
		Assert.True(Obj("careerButton").GetComponent<Button>().enabled);
	}

	[Fact]
	public void MissionListShowsLocksSkipsObjectivesRewardsAndCoins()
	{
		Modes();
		Run("ModesPanel.CareerMode");
		// Mission 1 starts open, with the play sprite and no lock overlay, while mission 2 is
		// still locked.
		Assert.Equal("playSprite", MissionSprite(1));
		Assert.False(Obj("mission1").transform.GetChild(1).gameObject.activeSelf);
		Assert.Equal("lockedSprite", MissionSprite(2));
		Assert.True(Obj("mission2").transform.GetChild(1).gameObject.activeSelf);
		Assert.Equal("Score 140 points", Obj("mission1").transform.GetChild(2).GetComponent<Text>().text);
		Assert.Equal("100", Obj("mission1").transform.GetChild(3).GetComponent<Text>().text);
		// Rewards rise along the list, from 100 for mission 1 to 750 for mission 14; 250 is the
		// balance of a fresh save.
		Assert.Equal("750", Obj("mission14").transform.GetChild(3).GetComponent<Text>().text);
		Assert.Equal("250", CareerCash);
	}

	[Fact]
	public void PlayingAnOpenMissionSetsItsDifficultyAndLoadsItsScene()
	{
		Mission(1);
		Assert.Equal("1.Shoot", Scene);
		Assert.Equal(1, Data_Utility.currentMission);
		// Mission 1 saves an opponent keeper level of 0.1, which is still there after a Restart.
		Assert.Equal(0.1f, Data_Utility.goalKeeperLevel_Opponent);
		Restart();
		Assert.Equal(0.1f, Data_Utility.goalKeeperLevel_Opponent);
		Mission(2);
		Assert.Equal("2.GKPlayer", Scene);
		// Mission 2 loads the keeper scene instead and sets the player keeper level to 0.4.
		Assert.Equal(0.4f, Data_Utility.playerGoalKeeper_Level);
	}

	[Fact]
	public void LockedOrUnreleasedMissionsDoNotLoad()
	{
		Modes();
		// Mission 3 is still locked, so LoadMission leaves the career panel up and shows no
		// loading panel.
		Run("ModesPanel.CareerMode", "CareerMissionHandling.LoadMission 3");
		Assert.True(Shown("careerPanel"));
		Assert.False(Shown("loading_panel"));
		// Unlocking mission 8 gets it past the lock check, but it only shows the more-levels
		// dialogue, which closes within 1.2 seconds while the menu scene stays loaded.
		Data_Utility.mission[8] = 1;
		Run("CareerMissionHandling.LoadMission 8");
		Assert.True(Shown("moreLevelsDialogue"));
		Run("wait 1.2");
		Assert.False(Shown("moreLevelsDialogue"));
		Assert.Equal("3.Menu", Scene);
	}

	[Fact]
	public void SkippingCostsThreeTimesTheRewardOrSaysWhatItNeeds()
	{
		Modes();
		// With the starting 250 coins, skipping mission 2 needs 450, three times its reward, so
		// the shortfall panel opens and the mission stays locked.
		Run("ModesPanel.CareerMode", "CareerMissionHandling.SkipMission 2");
		Assert.True(Shown("careerRewardedPanel"));
		Assert.Equal("450 Coins required to Skip the mission", Text("AmountNeedToSkip_Text"));
		Assert.Equal(0, Data_Utility.mission[2]);
		// With 1000 coins the skip goes through: 1000 - 450 = 550, and mission 2 switches to the
		// play sprite.
		Data_Utility.totalPoints = 1000;
		Run("CareerMissionHandling.SkipMission 2");
		Assert.Equal("playSprite", MissionSprite(2));
		Assert.Equal("550", CareerCash);
		// Skipping mission 8 shows the same dialogue as loading it, and after the restart only the
		// first skip's coins and unlock remain.
		Run("CareerMissionHandling.SkipMission 8");
		Assert.True(Shown("moreLevelsDialogue"));
		Restart();
		Assert.Equal(550, Data_Utility.totalPoints);
		Assert.Equal(1, Data_Utility.mission[2]);
		Assert.Equal(0, Data_Utility.mission[8]);
	}

	[Fact]
	public void CareerRewardedVideoAddsAHundredSavedCoins()
	{
		Modes();
		// The video is reached from the skip shortfall panel; it closes that panel and raises the
		// starting 250 to 350.
		Run("ModesPanel.CareerMode", "CareerMissionHandling.SkipMission 4", "CareerMissionHandling.WatchRewardedVideo");
		Assert.False(Shown("careerRewardedPanel"));
		Assert.Equal("350", CareerCash);
		Restart();
		Assert.Equal(350, Data_Utility.totalPoints);
	}

	[Fact]
	public void FreeKickListShowsPricesAndHalfPriceFees()
	{
		Modes();
		Run("ModesPanel.FreeKick");
		Transform match = Obj("match4").transform;
		// Child 2 holds the match price and child 3 its entry fee, half of it: 250 and 125 for
		// match 4.
		Assert.Equal("250", match.GetChild(2).GetComponent<Text>().text);
		Assert.Equal("125", match.GetChild(3).GetComponent<Text>().text);
	}

	[Fact]
	public void EnteringAMatchPaysTheFeeShowsThePotAndLoadsTheKeeperScene()
	{
		Modes();
		// Match 11 costs more than the starting 250, so the not-enough-cash panel opens; the video
		// then raises the balance to 350.
		Run("ModesPanel.FreeKick", "FreeKickMissionHandling.LoadMission 11");
		Assert.True(Shown("notEnoughCash_Panel"));
		Run("FreeKickMissionHandling.WatchVideo");
		Assert.Equal(350, Data_Utility.totalPoints);
		// Entering match 3 deducts its 125 fee (350 - 125 = 225), and the reward bar starts at 0.
		Run("FreeKickMissionHandling.LoadMission 3");
		Assert.Equal("225", Text("TotalPoints"));
		Assert.Equal("125", Text("PlayerEnteryCoins"));
		Assert.Equal("0", Text("TotalRewardCoins_coinBar"));
		// Over about three seconds the bar counts up to 250 with three coin sounds, and the keeper
		// scene loads only after a further wait.
		Run("wait 3.1");
		Assert.Equal("250", Text("TotalRewardCoins_coinBar"));
		Assert.Equal(3, Count("Sound: coinClip"));
		Assert.Equal("3.Menu", Scene);
		Run("wait 3");
		Assert.Equal("2.GKPlayer", Scene);
		// Both the new balance and the fee just paid are saved.
		Restart();
		Assert.Equal(225, Data_Utility.totalPoints);
		Assert.Equal(125, Data_Utility._currentEnteryFee);
	}
}
