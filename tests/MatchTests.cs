using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests : GameTest
{
	static Game_manager Game { get { return Obj("Game_manager").GetComponent<Game_manager>(); } }

	void Tutorial() { Modes(); Run("ModesPanel.Demo_HowToPlay", "wait 2.5"); }

	[Fact]
	public void MatchStartSetsUpEachMode()
	{
		Tutorial();
		Assert.True(Shown("scoreBgHelp"));
		Assert.False(Shown("Toggle_WallKick"));
		Assert.Equal("/ 10", Text("total_ShootCounter"));
		Run("wait 1");
		Assert.True(Shown("tutorial_image1"));
		Assert.Contains("Sound: whistleClip", Log);
		Restart();
		Mission(1);
		Assert.True(Shown("gamePointBg") && Shown("LevelManager"));
		Assert.False(Shown("targets"));
		Assert.Equal(20, Game.nomalGoalPoints);
		Assert.Equal("PlayerKit" + Data_Utility.currentCountryNumber, Sprite("ImagePlayer"));
		Assert.Equal("AIkit" + Data_Utility.opponentCountryNumber, Sprite("ImageAI"));
		Assert.Equal("flags" + Data_Utility.currentCountryNumber, Obj("PlayerFlag").GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(Obj("OpponentFlag").GetComponent<Animation>().IsPlaying("FlagWave"));
		Restart();
		Practice();
		Assert.True(Shown("targets") && Shown("Toggle_WallKick") && Shown("Button_ResetNewPos") && Shown("controlSwitchButton"));
		Assert.Equal("simpleSprite", Sprite("controlSwitchButton"));
		Assert.False(Shown("LevelManager"));
	}

	[Fact]
	public void TenTutorialFlicksCompleteTheTutorialWithoutPoints()
	{
		Tutorial();
		for (int i = 0; i < 9; i++) Run("Game_manager.Count_Down_Flicks");
		Assert.Equal(Game_manager.Game_status.Game_Play, Game.current_Status);
		Run("Game_manager.Count_Down_Flicks", "wait 3.1");
		Assert.Equal("Tutorial Complete!", Text("levelEndText"));
		Run("wait 3");
		Assert.True(Shown("complete_panel"));
		Assert.False(Shown("tPoints") || Shown("cPoints"));
		Assert.Equal(250, Data_Utility.totalPoints);
		Restart();
		Assert.False(Data_Utility.isPlaying_FirstTime);
	}

	[Fact]
	public void PracticeScoresGoalsAndTargetsByKeeperLevelAndLevelsUpEveryFifthFlick()
	{
		Practice();
		Run("Game_manager.CountPoints 1", "Game_manager.CountPoints 2");
		Assert.Equal("30", Text("gamePointCounterText"));
		Assert.Equal(280, Data_Utility.totalPoints);
		for (int i = 0; i < 5; i++) Run("Game_manager.Count_Down_Flicks");
		Run("wait 3.4");
		Assert.Equal(0, Data_Utility.goalkeeperLevel);
		Run("wait 0.2");
		Assert.Equal(1, Obj("GoalKeeperLevel").GetComponent<GoalKeeperLevel>().level);
		Assert.True(Shown("LevelUp"));
		Run("wait 2");
		Assert.False(Shown("LevelUp"));
		Data_Utility.goalkeeperLevel = 3;
		Run("Game_manager.CountPoints 1");
		Assert.Equal(310, Data_Utility.totalPoints);
		Restart();
		Assert.Equal(310, Data_Utility.totalPoints);
	}

	[Fact]
	public void KeeperLevelStopsAtFourteen()
	{
		Practice();
		Data_Utility.goalkeeperLevel = 13;
		for (int i = 0; i < 10; i++) Run("Game_manager.Count_Down_Flicks", "wait 4");
		Assert.Equal(14, Data_Utility.goalkeeperLevel);
	}

	[Fact]
	public void AfterAShotTheTargetsMove()
	{
		Practice();
		int moves = 0;
		for (int i = 0; i < 20; i++)
		{
			GameObject before = GameObject.Find("target1") ?? GameObject.Find("target2") ?? GameObject.Find("target3");
			Run("Game_manager.ResetTarget_Position", "wait 0.6");
			Assert.Equal(1, Obj("targets").transform.childCount - (Obj("target1").activeSelf ? 0 : 1) - (Obj("target2").activeSelf ? 0 : 1) - (Obj("target3").activeSelf ? 0 : 1));
			if (!before.activeSelf) moves++;
		}
		Assert.True(moves > 0);
	}

	[Fact]
	public void CareerMissionOneUnlocksMissionTwoAtOneHundredFortyPoints()
	{
		Mission(1);
		for (int i = 0; i < 6; i++) Run("Game_manager.CountPoints 1");
		Run("wait 2");
		Assert.Equal(0, Data_Utility.mission[2]);
		Run("Game_manager.CountPoints 1", "Game_manager.CountPoints 1", "wait 7.1");
		Assert.Equal(1, Data_Utility.mission[2]);
		Assert.True(Shown("complete_panel"));
		Assert.Equal("100", Text("cPoints"));
		Assert.Equal("350", Text("tPoints"));
		Restart();
		Assert.Equal(1, Data_Utility.mission[2]);
		Assert.Equal(350, Data_Utility.totalPoints);
	}

	[Fact]
	public void PlainGoalsScoreNothingInMissionFour()
	{
		Mission(4);
		Assert.True(Shown("targets"));
		Run("Game_manager.CountPoints 1");
		Assert.Equal("0", Text("gamePointCounterText"));
		Run("Game_manager.CountPoints 2");
		Assert.Equal("60", Text("gamePointCounterText"));
	}

	[Fact]
	public void MissionCompleteAndFailedRunTheEndSequences()
	{
		Mission(2);
		Run("Game_manager.MissionFailed", "wait 0.1");
		Assert.True(Shown("levelEnd_Panel"));
		Assert.Equal("You Lose!", Text("levelEndText"));
		Assert.False(Shown("Button_GK_Left") || Shown("Button_GK_Right"));
		Run("wait 6");
		Assert.True(Shown("failed_panel") && Shown("BoubleFailedButton"));
		Assert.False(Shown("SingleFailed"));
		Assert.Contains("Ad: level failed", Log);
		Restart();
		Mission(3);
		Run("Game_manager.MissionComplete", "wait 6.1");
		Assert.True(Shown("complete_panel"));
		Assert.Equal(450, Data_Utility.totalPoints);
	}

	[Fact]
	public void FreeKickResultPaysTwiceTheFeeRefundsADrawAndFailsALoss()
	{
		FreeKick(1);
		Run("Game_manager.LevelEnd true 0 false", "wait 3.1");
		Assert.Equal("You Won!", Text("levelEndText"));
		Run("wait 3");
		Assert.Equal("150", Text("cPoints"));
		Assert.Equal(325, Data_Utility.totalPoints);
		Restart();
		FreeKick(1);
		Run("Game_manager.LevelEnd true 0 true", "wait 3.1");
		Assert.Equal("Match Drawn!", Text("levelEndText"));
		Run("wait 3");
		Assert.Equal(325, Data_Utility.totalPoints);
		Restart();
		FreeKick(1);
		Run("Game_manager.LevelEnd false 0 false", "wait 3.1");
		Assert.Equal("You Lose!", Text("levelEndText"));
		Run("wait 3");
		Assert.True(Shown("failed_panel") && Shown("tPoints"));
		Assert.Equal(250, Data_Utility.totalPoints);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartMenuAndNextLeaveIt()
	{
		Practice();
		Run("Game_manager.Pause_Button");
		Assert.True(Shown("pause_panel"));
		Assert.Equal(0, Time.timeScale);
		Run("key Escape");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("game_play_panel") && !Shown("pause_panel"));
		Run("key Escape", "Game_manager.Resume_Button");
		Assert.Equal(Game_manager.Game_status.Game_Play, Game.current_Status);
		Data_Utility.goalkeeperLevel = 4;
		Run("Game_manager.Restart_Button", "wait 2.5");
		Assert.Equal("1.Shoot", Scene);
		Assert.Equal(0, Data_Utility.goalkeeperLevel);
		Run("Game_manager.Menu_Button", "wait 2.5");
		Assert.Equal("3.Menu", Scene);
		Run("ModesPanel.ShootingPractice", "wait 2.5", "Game_manager.Next_Level_Button", "wait 2.5");
		Assert.Equal("3.Menu", Scene);
	}

	[Fact]
	public void EscapeDoesNotPauseWhileTheGetChancePanelIsOpen()
	{
		Practice();
		Obj("getChancePanel").SetActive(true);
		Run("key Escape");
		Assert.Equal(Game_manager.Game_status.Game_Play, Game.current_Status);
		Assert.False(Shown("pause_panel"));
	}

	[Fact]
	public void ReplayPlaysTheLastShotBackAndStopsByButtonOrAfterSevenHundredFrames()
	{
		Practice();
		ShootRecord.share.posBallReplay = new Vector3(2, 0, 5);
		Run("Game_manager.ReplayShoot_Button", "wait 13.9");
		Assert.Equal(Game_manager.Game_status.Game_Replay, Game.current_Status);
		Run("wait 0.5");
		Assert.Equal(Game_manager.Game_status.Game_Play, Game.current_Status);
		Assert.False(Shown("stopReplayPanel"));
		Run("Game_manager.ReplayShoot_Button");
		Assert.True(Shown("stopReplayPanel"));
		Assert.Equal(2, Obj("Ball").transform.position.x);
		Assert.False(Shoot.share._canControlBall);
		Run("wait 1");
		Assert.True(ShootRecord.share.shouldReplay);
		Assert.Equal(new Vector3(0, 2, -6), Obj("Main Camera").transform.position);
		Run("Game_manager.StopReplayShoot_Button", "wait 0.4");
		Assert.False(ShootRecord.share.shouldReplay);
		Assert.True(Shown("game_play_panel") && Shoot.share._isShooting && Shoot.share._canControlBall);
	}

	[Fact]
	public void TwoMissesShowTheRedZoneThenTheHintsAgain()
	{
		Tutorial();
		Run("wait 1", "Game_manager.Hide_Tutorial", "Game_manager.Count_Missed_Flicks");
		Assert.False(Shown("red_zone_image"));
		Run("Game_manager.Count_Missed_Flicks");
		Assert.True(Shown("red_zone_image"));
		Run("wait 1.2");
		Assert.False(Shown("red_zone_image"));
		Assert.True(Shown("tutorial_image1"));
		Assert.Equal(0.27f, Obj("area_shoot_fill").GetComponent<Image>().color.a);
	}

	[Fact]
	public void MatchButtonsSwitchControlShowEffectsSetTheSliderAndDressTheKeeper()
	{
		Practice();
		Run("Game_manager.Switch_Control");
		Assert.Equal("swingSprite", Sprite("controlSwitchButton"));
		Run("Game_manager.SpawnPoleHitObj 1,2,3 0,90,0");
		Assert.True(Shown("PoleHitEffect"));
		Assert.Equal(new Vector3(1, 2, 3), Obj("PoleHitEffect").transform.position);
		Run("Game_manager.Video_Button");
		Assert.False(Shoot.share._isShooting);
		Run("Game_manager.Close_rewarded_panel_Button");
		Assert.True(Shoot.share._isShooting);
		Data_Utility.goalKeeperShoot_Level = 3;
		Run("Game_manager.SetOpponentShootLevel");
		Assert.Equal(3, Game.SliderShootAILevel.value);
		Run("Game_manager.SetKeeperAsPlayer");
		Assert.Same(Game.PlayerTexture[Data_Utility.currentCountryNumber], Game.KeeperMaterial.GetTexture("_MainTex"));
		Run("Game_manager.SetKeeperAsAI");
		Assert.Same(Game.PlayerTexture[Data_Utility.opponentCountryNumber], Game.KeeperMaterial.GetTexture("_MainTex"));
	}
}
