using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void StartUpGoesFromSplashThroughLoadingToMenuWithSavedSettingsAndAKit()
	{
		Run("wait 2.9");
		Assert.Equal("SplashScreen", Scene);
		Run("wait 0.2");
		Assert.Equal("0.Welcome", Scene);
		Quaternion before = Obj("spinner").transform.rotation;
		Run("wait 1");
		Assert.NotEqual(before, Obj("spinner").transform.rotation);
		Run("wait 1.2", "Menu_Manager.music false");
		Assert.Equal(3, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
		Restart();
		Menu();
		Assert.True(Obj("musicOn").activeSelf);
		Assert.False(Obj("musicOff").activeSelf);
		Menu_Manager menu = Obj("Menu_Manager").GetComponent<Menu_Manager>();
		Assert.Same(menu.PlayerTexture[Data_Utility.currentCountryNumber], menu.PlayerMaterial.GetTexture("_MainTex"));
		Assert.Equal(1, System.Math.Abs(Data_Utility.currentCountryNumber - Data_Utility.opponentCountryNumber));
	}

	[Fact]
	public void FirstPlayShowsTheCoverScreenAndAsksForAnInterstitialOnce()
	{
		Menu();
		Run("Menu_Manager.play");
		Assert.True(Shown("modesPanel"));
		Assert.True(Shown("loadingScreenTemp"));
		Run("wait 0.5");
		Assert.Equal(1, Count("Ad: interstitial"));
		Run("wait 3.6");
		Assert.False(Shown("loadingScreenTemp"));
		Run("Menu_Manager.ModesToMenu", "Menu_Manager.play", "wait 1");
		Assert.False(Shown("loadingScreenTemp"));
		Assert.Equal(1, Count("Ad: interstitial"));
	}

	[Fact]
	public void SettingsTogglesAreSavedSwapTheirObjectsAndDriveTheSources()
	{
		Menu();
		Run("Menu_Manager.setting");
		Assert.True(Shown("settingDialogue"));
		Run("Menu_Manager.sound false", "Menu_Manager.music false", "Menu_Manager.Replay false");
		Assert.True(Shown("soundOn") && Shown("musicOn") && Shown("replayOn"));
		Assert.False(Shown("soundOff") || Shown("musicOff") || Shown("replayoff"));
		Assert.False(Obj("awakeAudioSources0").GetComponent<AudioSource>().isPlaying);
		Assert.False(Obj("awakeSoundSources0").GetComponent<AudioSource>().isPlaying);
		Restart();
		Assert.False(Data_Utility.soundStatus || Data_Utility.musicStatus || Data_Utility.replayStatus);
		Menu();
		Run("Menu_Manager.setting", "Menu_Manager.music true", "Menu_Manager.sound true");
		Assert.True(Obj("awakeAudioSources0").GetComponent<AudioSource>().isPlaying);
		Assert.True(Obj("awakeSoundSources0").GetComponent<AudioSource>().isPlaying);
		Run("Menu_Manager.backToMenu");
		Assert.True(Shown("menuPanel"));
		Assert.False(Shown("settingDialogue"));
	}

	[Fact]
	public void EscapeOnTheBareMenuOpensTheQuitDialogAndAQuitAd()
	{
		Menu();
		Run("key Escape");
		Assert.True(Shown("quitDialogue"));
		Assert.Equal(0, Count("Ad: quit"));
		Run("wait 0.2");
		Assert.Equal(1, Count("Ad: quit"));
		Run("key Escape");
		Assert.False(Shown("quitDialogue"));
		Assert.True(Shown("menuPanel"));
		Run("key Escape", "Menu_Manager.noButton", "key Escape");
		Assert.True(Shown("quitDialogue"));
		Assert.False(Program.Execute("Menu_Manager.yesButton"));
	}

	[Fact]
	public void EscapeClosesWhatIsOpenBranchByBranch()
	{
		Menu();
		Run("Menu_Manager.setting", "key Escape");
		Assert.True(Shown("menuPanel") && !Shown("settingDialogue"));
		Run("Menu_Manager.Shop", "Menu_Manager.EnableVideoDialogue", "key Escape");
		Assert.True(Shown("Shop_Panel") && !Shown("watchVideoPanel"));
		Run("key Escape");
		Assert.True(Shown("menuPanel") && !Shown("Shop_Panel"));
		Run("Menu_Manager.play", "wait 4.5", "ModesPanel.CareerMode", "CareerMissionHandling.SkipMission 5", "key Escape");
		Assert.True(Shown("careerPanel") && !Shown("careerRewardedPanel"));
		Run("key Escape");
		Assert.True(Shown("modesPanel") && !Shown("careerPanel"));
		Assert.False(Data_Utility.careerMode);
		Data_Utility.totalPoints = 0;
		Run("ModesPanel.FreeKick", "FreeKickMissionHandling.LoadMission 3", "key Escape");
		Assert.True(Shown("freekick_Panel") && !Shown("notEnoughCash_Panel"));
		Run("key Escape");
		Assert.True(Shown("modesPanel") && !Shown("freekick_Panel"));
		Run("key Escape");
		Assert.True(Shown("menuPanel") && !Shown("modesPanel"));
		Data_Utility.totalPoints = 500;
		Run("Menu_Manager.play", "ModesPanel.FreeKick", "FreeKickMissionHandling.LoadMission 0", "key Escape");
		Assert.True(Shown("coinBar") && !Shown("quitDialogue"));
	}

	[Fact]
	public void MoreGamesAndSharesOpenTheUrlOrTheShareSheet()
	{
		Menu();
		Run("Menu_Manager.more", "Menu_Manager.share", "Menu_Manager.fbShare");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Developer", Log);
		Assert.Contains("Share: Football Penalty Strike https://play.google.com/store/apps/details?id=com.football.penalty.strike", Log);
		Assert.Equal(1, Count("OpenURL:"));
	}
}
