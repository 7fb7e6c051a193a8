/*
 * Checks smaller behaviours in the practice match and the menu: zone triggers that move the keeper
 * camera, the finger trail, the sound and music switches, and progress and settings kept across a
 * restart. Each fact drives the game with command strings, then inspects transforms, layers, audio
 * components or Data_Utility fields.
 */
using UnityEngine;
using Xunit;

public class OtherTests : GameTest
{
	[Fact]
	public void BallEnteringAZoneMovesTheKeeperCameraToThatZonesPreset()
	{
		Practice();
		// The centre zone puts the camera at (0, 1, 8), and the left zone moves it to the position
		// of the CameraRightPos object.
		Run("trigger CenterPos Ball");
		Assert.Equal(new Vector3(0, 1, 8), Obj("GoalKeeperCamera").transform.position);
		Run("trigger LeftPos Ball");
		Assert.Equal(Obj("CameraRightPos").transform.position, Obj("GoalKeeperCamera").transform.position);
		// Once the ball has been shot, further zone triggers leave the camera where it was.
		Shoot.share._isShoot_Ball = true;
		Run("trigger RightPos Ball");
		Assert.Equal(Obj("CameraRightPos").transform.position, Obj("GoalKeeperCamera").transform.position);
	}

	[Fact]
	public void FingerTrailFollowsAMovingTouchWhileTheBallCanBeControlled()
	{
		Practice();
		GameObject trail = Obj("Trail");
		// A touch at screen point (800, 500) puts the trail near world point (2.57, 3.25, 0); the
		// offset dotted with itself is the squared distance, which must stay under 0.01.
		Run("touch moved 800 500");
		Assert.Equal(LayerMask.NameToLayer("UI"), trail.layer);
		Assert.True(Vector3.Dot(trail.transform.position - new Vector3(2.57f, 3.25f, 0), trail.transform.position - new Vector3(2.57f, 3.25f, 0)) < 0.01f);
		// Ending the touch disables the renderer, and the next move at the screen centre (640,
		// 360) enables it again at (0, 1, 0).
		Run("touch ended");
		Assert.False(trail.GetComponent<TrailRenderer>().enabled);
		Run("touch moved 640 360");
		Assert.True(trail.GetComponent<TrailRenderer>().enabled);
		Assert.Equal(new Vector3(0, 1, 0), trail.transform.position);
		// After 0.1 seconds without movement the trail drops to the notRendered layer.
		Run("wait 0.1");
		Assert.Equal(LayerMask.NameToLayer("notRendered"), trail.layer);
		// While the ball cannot be controlled, a new touch leaves the trail hidden.
		Shoot.share._canControlBall = false;
		Run("touch moved 800 500");
		Assert.Equal(LayerMask.NameToLayer("notRendered"), trail.layer);
	}

	[Fact]
	public void ClipsPlayOnlyWithSoundOnAndTheLevelCompleteClipByScene()
	{
		Menu();
		// Turning music off still plays a click, so there are two clicks in all; once sound is
		// off, the back button adds none.
		Run("Menu_Manager.setting", "Menu_Manager.music false");
		Assert.Equal(2, Count("Sound: buttonClickSound"));
		Run("Menu_Manager.sound false", "Menu_Manager.backToMenu");
		Assert.Equal(2, Count("Sound: buttonClickSound"));
		Run("Menu_Manager.setting", "Menu_Manager.sound true", "Menu_Manager.play", "ModesPanel.ShootingPractice", "wait 2.5");
		Assert.False(Obj("awakeAudioSources0").GetComponent<AudioSource>().isPlaying);
		Assert.True(Obj("awakeSoundSources0").GetComponent<AudioSource>().isPlaying);
		// The whistle plays once by the time the pause button is pressed.
		Run("wait 1", "Game_manager.Pause_Button");
		Assert.Equal(1, Count("Sound: whistleClip"));
		// The level-complete clip plays once while sound is on, and it adds no play after
		// soundStatus is set to false.
		Obj("PlaySound").GetComponent<PlaySound>().PlaylevelCompleteClip();
		Assert.Equal(1, Count("Sound: levelCompleteClip"));
		Assert.True(Obj("camera2d").GetComponent<AudioListener>().enabled);
		Data_Utility.soundStatus = false;
		Obj("PlaySound").GetComponent<PlaySound>().PlaylevelCompleteClip();
		Assert.Equal(1, Count("Sound: levelCompleteClip"));
	}

	[Fact]
	public void ProgressAndSettingsSurviveARestart()
	{
		Menu();
		Data_Utility.totalPoints = 1234;
		Data_Utility.mission[5] = 1;
		Data_Utility.allItems[1] = 1;
		Data_Utility.isCurveControl = true;
		Data_Utility.playerGoalKeeper_Level = 0.85f;
		// After the values are set and saved, the in-memory fields are cleared, so the values
		// asserted after Restart must come from the save.
		Run("Menu_Manager.setting", "Menu_Manager.Replay false");
		Data_Utility.totalPoints = 0;
		Data_Utility.mission = new int[15];
		Data_Utility.playerGoalKeeper_Level = 0;
		Restart();
		Assert.Equal(1234, Data_Utility.totalPoints);
		Assert.Equal(new[] { 0, 1, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, Data_Utility.mission);
		Assert.Equal(1, Data_Utility.allItems[1]);
		Assert.True(Data_Utility.isCurveControl && Data_Utility.soundStatus);
		Assert.False(Data_Utility.replayStatus);
		Assert.Equal(0.85f, Data_Utility.playerGoalKeeper_Level);
	}
}
