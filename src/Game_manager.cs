/*
 * Runs one match scene. Start reads the Data_Utility mode flags (tutorial, shooting practice, free
 * kicks, career mission) to pick which panels show and how much a goal is worth. Other scripts
 * then report flicks, misses, goals and match results through the static shared instance. Endings
 * run as a chain of timed Invokes: hide the gameplay cameras and show the end scene, play a win or
 * lose animation, switch to the character object, then show the result panel, add rewards to
 * Data_Utility.totalPoints and save. Shoot.share._isShooting gates shooting; pause, replay and
 * endings turn it off and resume or replay end turn it back on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Game_manager : MonoBehaviour {

	public GameObject loading;
	// --
	public GameObject[] tutorial_images;
	public GameObject red_zone_image;
	public Image area_shoot_fill;
	private float 		image_color_alpha;
	// --
	[HideInInspector]
	public bool isTutorial;
	/// <summary>
	/// Counts flicks. In the tutorial it stops at tutorial_Football_flicks. In shooting practice it
	/// keeps growing, and every fifth flick can raise the keeper level.
	/// </summary>
	private int current_Football_flicks;
	/// <summary>
	/// Misses counted toward the red-zone hint. It goes back to 0 each time it reaches 2, and the
	/// misses need not be consecutive.
	/// </summary>
	public int missed_Football_flicks;
	public int tutorial_Football_flicks = 10;
	//
	[HideInInspector]
	public int nomalGoalPoints = 10;
	[HideInInspector]
	public int targetHitPoints = 2;
	[HideInInspector]
	public int currentFlick_Points;
	//-----------
	//-----------
	// Panels
	//-----------
	public GameObject game_play_panel;
	public GameObject pause_panel;
	public GameObject failed_panel;
	public GameObject complete_panel;
	public GameObject rewarded_panel;
	//-----------
	// Shooting Practice Mode
	//-----------
	public GameObject recordingObj;
	public GameObject stopReplayPanel;
	//-----------
	// level Sound and panels
	//-----------
	public GameObject levelEnd_Object;
	public GameObject levelEnd_Panel;
	public GameObject levelCompleteObject;
	//-----------
	//-----------
	// Free Kicks Mode And Shooting practice mode
	//-----------
	public GameObject scoreBgHelp;	
	public GameObject gamePointBg;
	public GameObject controlSwitchButton;
	public Text shoot_Counter;
	public Text total_ShootCounter;
	public Text currentPoints_Text;
	public Text cPoints;
	public Text totalPoints_Text;
	public Text tPoints;
	public Text levelEndText;
	public Text gamePointCounterText;
	public static bool isSwingControl;
	public Sprite simpleSprite;
	public Sprite swingSprite;
	public Camera[] gamePlayCameras;
	public Camera[] GoalKeeperCameras;
	//-----------
	public GameObject levelEndPlayer;
	public GameObject LevelUp;
	public GameObject targets;
	public GameObject Button_ResetNewPos;
	public GameObject Toggle_WallKick;
	public GameObject Button_GK_Right;
	public GameObject Button_GK_Left;
	//-----------
	private TargetHandling target_Handling;
	// Level
	//-----------
	// Career Mode
	//----------- 
	public GameObject pauseRestartButton;
	public GameObject SingleFailed;
	public GameObject BoubleFailedButton;
	//-----------
	public GameObject warningText;	
	public GameObject leaveButton;
	public GameObject MenuButton;
	//-----------
	public Slider SliderGoalKeeperLevel;
	public Slider SliderShootAILevel;
	//
	private bool isMatchTie;
	//-----------
	public GameObject netHitEffect;
	public GameObject TargetHitEffect;
	public GameObject PoleHitEffect;
	//-----------
	public Material   PlayerMaterial;
	public Material   KeeperMaterial;
	public Texture[]  PlayerTexture;
	public GameObject[] PlayerFlagObjects;
	public GameObject[] OpponentFlagObjects;
	public GameObject LevelManager;
	public GameObject ImageAI;
	public GameObject ImagePlayer;
	public GameObject getChancePanel;
	public Sprite[] AIkit;
	public Sprite[] PlayerKit;

	//-----------
	// ENUMS
	//-----------
	public enum Game_status{
		Game_Starting_Delay,
		Game_Play,
		Game_Pause,
		Game_Failed,
		Game_Complete,
		Game_Revive,
		Game_Halt,
		Game_Replay
	}
	//-----------
	public Game_status current_Status;
	//-----------
	public static Game_manager shared = null;
	//-----------
	void Awake () {
		// Set in Awake so other scripts can reach this instance from their own Start. Shooting is
		// held off until Start has set up the mode and turns it back on.
		shared = this;
		//
		if(Shoot.share!= null){
			Shoot.share._isShooting = false;
		}
		// Fills the counter labels early; the total label shows the tutorial target, for example
		// "/ 10".
		ShowShoot_CounterText ();
		TotalShoot_CounterText ();
	}
	// ---------
	//------------
	void Start () {

		// isSwingControl is static, so it keeps its value across scene loads until Start or
		// Switch_Control sets it again.
		if (Data_Utility.isCurveControl) {
			isSwingControl  = true;
		}else{
			isSwingControl = false;
		}

		// In the tutorial, goals are worth 0 points and the hint images appear after a 1 second
		// delay of scaled time.
		if(Data_Utility.howToPlayMode){
			isTutorial = true;
			Enable_GameObject(scoreBgHelp);
			Disable_GameObject(gamePointBg);

			Disable_GameObject(Toggle_WallKick);
			Disable_GameObject(Button_ResetNewPos);

			nomalGoalPoints = 0;
			Invoke ("Show_Tutorial", 1f);
		}else{
			isTutorial = false;
			Hide_Tutorial();
			//
			Disable_GameObject(scoreBgHelp);
		}

		current_Status = Game_status.Game_Play;
		Shoot.share._isShooting = true;

		if(recordingObj == null)
			recordingObj = GameObject.Find("Recording");

		// Order matters here: the career block below runs after this one and may overwrite
		// nomalGoalPoints again.
		if (Data_Utility.shootingPracticeMode) {
			nomalGoalPoints = 10;
			Enable_GameObject(targets);
			Enable_GameObject(Toggle_WallKick);
			Enable_GameObject(Button_ResetNewPos);
			Enable_GameObject(gamePointBg);
			Enable_GameObject(controlSwitchButton);

			if(isSwingControl == true){
				controlSwitchButton.GetComponent<Image>().sprite = swingSprite;
			}else{
				controlSwitchButton.GetComponent<Image>().sprite = simpleSprite;
			}

			// target_Handling is only set when targets is assigned; ResetTarget_Position skips its
			// work while it is null.
			if(targets != null)
				target_Handling = targets.GetComponent<TargetHandling>();

			Disable_GameObject(this.LevelManager);
		} else if (Data_Utility.freeKicksMode) {
			nomalGoalPoints = 10;
			Disable_GameObject(this.LevelManager);
		}

		// Career Mode
		if(Data_Utility.careerMode){
			//
			nomalGoalPoints = 20;
			// Career missions set their own base points: mission 1 keeps 20, mission 4 gives 30
			// and shows targets, 6 gives 50, 8 gives 60, and any other mission keeps 20 with no
			// points panel.
			Enable_GameObject(this.LevelManager);
			//-----------------
			if(Data_Utility.currentMission == 1){
				Enable_GameObject(gamePointBg);
			}else if (Data_Utility.currentMission == 4){
				nomalGoalPoints = 30;
				Enable_GameObject(gamePointBg);
				Enable_GameObject(targets);
				//
				if(targets != null)
					target_Handling = targets.GetComponent<TargetHandling>();
			}else if (Data_Utility.currentMission == 6){
				nomalGoalPoints = 50;
				Enable_GameObject(gamePointBg);
				print("Data_utility curruntMission = 6");
			}else if (Data_Utility.currentMission == 8){
				nomalGoalPoints = 60;
				Enable_GameObject(gamePointBg);
				print("Data_utility curruntMission = 8");

			}

		}
		// Kits, flags and the whistle are set up in every mode, and ads are hidden once play
		// begins.
		SetPlayerKit();
		AdsHandler._instance.hideInterstitial();
		AdsHandler._instance.hideAdmobBanner();
	}
	//-------------
	void SetPlayerKit()
	{
		// Null flag slots are skipped. currentCountryNumber and opponentCountryNumber must be
		// valid indices into PlayerKit, AIkit and PlayerTexture.
		for(int i =0; i<PlayerFlagObjects.Length; i++)
		{
			if(PlayerFlagObjects[i] != null)
			PlayerFlagObjects[i].GetComponent<FlagAnimator>().StartFlagAnimation(Data_Utility.currentCountryNumber);
		}
		for(int i =0; i<OpponentFlagObjects.Length; i++)
		{
			if(OpponentFlagObjects[i]!= null)
			OpponentFlagObjects[i].GetComponent<FlagAnimatorOpponent>().StartFlagAnimation(Data_Utility.opponentCountryNumber);
		}
		if(ImageAI != null)
			ImageAI.GetComponent<Image>().sprite = AIkit[Data_Utility.opponentCountryNumber];
		if(ImagePlayer != null)
			ImagePlayer.GetComponent<Image>().sprite = PlayerKit[Data_Utility.currentCountryNumber];

		// The whistle is delayed 0.8 s of scaled time so it sounds after the scene has set up.
		Invoke("playWhistle",0.8f);
	}
	//
	public void SetKeeperAsPlayer(){
		// Both keeper methods take their texture from PlayerTexture, indexed by a country number,
		// so the keeper wears the chosen side's texture.
		KeeperMaterial.SetTexture("_MainTex",PlayerTexture[Data_Utility.currentCountryNumber]);
    }
	public void SetKeeperAsAI(){
		KeeperMaterial.SetTexture("_MainTex",PlayerTexture[Data_Utility.opponentCountryNumber]);
    }

	void playWhistle()
	{
		if(PlaySound.instance != null)
			PlaySound.instance.PlaywhistleClip();
	}
	//
	public void SetOpponentShootLevel(){
		SliderShootAILevel.value = Data_Utility.goalKeeperShoot_Level;
	}	
	//
	void Show_Tutorial(){

		// Shows every assigned hint image and partly reveals the shooting-area fill; Hide_Tutorial
		// undoes both.
		for(int x =0; x < tutorial_images.Length; x++){
			if(tutorial_images[x] != null){
				tutorial_images[x].SetActive(true);
			}
		}

		if(area_shoot_fill != null){
			Color imgColor;
			imgColor = area_shoot_fill.color;
			// An alpha of 0.27 makes the shooting area faintly visible; Hide_Tutorial sets it back
			// to 0.
			imgColor.a = 0.27f;
			area_shoot_fill.color = imgColor;
		}
	}
	//
	public void Hide_Tutorial(){

		for(int x =0; x < tutorial_images.Length; x++){
			if(tutorial_images[x] != null){
				tutorial_images[x].SetActive(false);
			}
		}

		if(area_shoot_fill != null){
			Color imgColor;
			imgColor = area_shoot_fill.color;
			imgColor.a = 0f;
			area_shoot_fill.color = imgColor;
		}
	}
	//
	public void Enable_Red_Zone(){
		if(red_zone_image != null){
			red_zone_image.SetActive(true);
			// The red zone stays up for 1.2 s. If red_zone_image is unassigned, neither the red
			// zone nor the hints come back.
			Invoke("Disable_Red_Zone",1.2f);
		}
	}
	//
	public void Disable_Red_Zone(){
		if(red_zone_image != null){
			red_zone_image.SetActive(false);
			// The hints are shown again after the red zone closes. This happens whether or not the
			// tutorial images were visible before.
			Show_Tutorial();
		}
	}
	//
	public void Count_Down_Flicks(){
		//
		if(isTutorial){
			// The counter is capped at tutorial_Football_flicks. Once it is reached, the end
			// sequence is scheduled once; later calls find the game complete.
			if(current_Football_flicks < tutorial_Football_flicks){
				current_Football_flicks += 1;
			}
			if(current_Football_flicks >= tutorial_Football_flicks && current_Status != Game_status.Game_Complete){
				current_Status = Game_status.Game_Complete;
				Data_Utility.isPlaying_FirstTime = false;
				
				Invoke("level_EndAnimation", 3f);
				Invoke("PlayWinAnimation", 3f);
				Invoke("CharacterActivation", 4.9f);
				Invoke("Level_Complete", 6f);
			}
			//
			ShowShoot_CounterText();
		}else{
			// Practice counts every flick. On each fifth flick (5, 10, 15...) while the keeper
			// level is 13 or below, levelUp raises the level after a delay, so this path can take
			// it to 14 at most.
			if(Data_Utility.shootingPracticeMode){
				current_Football_flicks += 1;
				if(current_Football_flicks % 5 == 0 && Data_Utility.goalkeeperLevel <= 13)
				{
					StartCoroutine("levelUp");
				}
			}
		}
	}
	//
	public void MissionComplete()
	{
		// This is the same ending chain as the tutorial's but it starts at once: end scene and win
		// animation now, character at 5 s, result panel at 6 s. All the delays use scaled time.
		Invoke("level_EndAnimation", 0f);
		Invoke("PlayWinAnimation", 0f);
		Invoke("CharacterActivation", 5f);
		Invoke("Level_Complete", 6f);

		// In missions 2, 5 and 9 the keeper buttons on GKHorizontalFlyDebug are also hidden before
		// the end scene.
		if(Data_Utility.currentMission == 2 || Data_Utility.currentMission == 5 || Data_Utility.currentMission == 9)
		{
			Disable_GameObject(GKHorizontalFlyDebug.share._buttonGKLeft);
			Disable_GameObject(GKHorizontalFlyDebug.share._buttonGKRight);
		}
	}
	//
	public void MissionFailed(){
		Invoke("level_EndAnimation", 0f);
		Invoke("PlayLoseAnimation", 0f);
		Invoke("CharacterActivation", 4.5f);
		Invoke("Level_Failed", 5.5f);

		if(Data_Utility.currentMission == 2 || Data_Utility.currentMission == 5 || Data_Utility.currentMission == 9)
		{
			Disable_GameObject(GKHorizontalFlyDebug.share._buttonGKLeft);
			Disable_GameObject(GKHorizontalFlyDebug.share._buttonGKRight);
		}
	}
	//
	public void LevelEnd(bool isWin, int Score, bool tie){
		// The tie flag is stored for PlayWinAnimation and ShowPoints, which run later from the
		// Invokes. Only free-kick mode starts an ending here.
		isMatchTie = tie;

		if(isWin == true){
			if(Data_Utility.freeKicksMode){
				Disable_GameObject(Button_GK_Right);
				Disable_GameObject(Button_GK_Left);
				Invoke("level_EndAnimation", 3f);
				Invoke("PlayWinAnimation", 3f);
				Invoke("CharacterActivation", 4.9f);
				Invoke("Level_Complete", 6f);
			}
		}else{
			if(Data_Utility.freeKicksMode){
				Disable_GameObject(Button_GK_Right);
				Disable_GameObject(Button_GK_Left);
				Invoke("level_EndAnimation", 3f);
				Invoke("PlayLoseAnimation", 3f);
				Invoke("CharacterActivation", 5.9f);
				Invoke("Level_Failed", 6f);
			}
		}
	}
	//
	IEnumerator levelUp()
	{
		// Waits 3.5 s of scaled time, one frame per loop, so a pause (timeScale 0) holds the
		// level-up back.
		float delay = 0f;
		while(delay<3.5f)
		{
			delay+= 1f*Time.deltaTime;
			yield return new WaitForSeconds(0f);
		}
		// Raises the shared keeper level and passes it to GoalKeeperLevel. It then shows the
		// LevelUp banner, which DisableLevelUp hides after 2 s.
		Data_Utility.goalkeeperLevel++;
		GoalKeeperLevel.share.setLevel(Data_Utility.goalkeeperLevel);
		Enable_GameObject(LevelUp);
		PlaySound.instance.PlayLevelUpClip();
		StartCoroutine("DisableLevelUp");
		StopCoroutine("levelUp");
	}
	//
	IEnumerator DisableLevelUp(){
		float delay = 0f;
		while(delay < 2f){
			delay+= Time.deltaTime*1f;
			yield return new WaitForSeconds(0f);
		}
		Disable_GameObject(LevelUp);
		StopCoroutine("DisableLevelUp");
	}
	//
	public IEnumerator ResetTarget_Position(){
		// Public coroutine for a caller to start. After 0.5 s of scaled time it re-rolls the
		// targets, unless a replay is running or the tutorial is active.
		float delay = 0f;
		while(delay < 0.5f){
			delay+= Time.deltaTime*1f;
			yield return new WaitForSeconds(0f);
		}
		if(target_Handling != null && current_Status != Game_status.Game_Replay && !Data_Utility.howToPlayMode){
			target_Handling.RandomEnableTarget();
		}
		StopCoroutine ("ResetTarget_Position");
	}
	//
	public void CountPoints(int hitPoint){

		// Points are base * keeper level, and a target hit is also multiplied by targetHitPoints.
		// Keeper level 0 counts as 1. Example: base 20, level 1 and a goal (hitPoint 1) add 20. In
		// mission 4 a plain goal scores nothing; only target hits count. Any other hitPoint value
		// adds nothing but still refreshes the label.
		int _GoalKeeperLevel = Data_Utility.goalkeeperLevel;
		int currentSumPoint = 0;

		if(_GoalKeeperLevel == 0){
			_GoalKeeperLevel = 1;
		}

		if(hitPoint == 1){
			if(Data_Utility.currentMission != 4){
				currentSumPoint = nomalGoalPoints * _GoalKeeperLevel;
				currentFlick_Points += currentSumPoint;
			}
		}else if(hitPoint == 2){
			currentSumPoint = nomalGoalPoints * targetHitPoints * _GoalKeeperLevel;
			currentFlick_Points += currentSumPoint;
		}

		if(gamePointCounterText != null){
			gamePointCounterText.text = currentFlick_Points + string.Empty;
		}

		// Practice adds each shot's points to the saved total straight away and writes the file.
		// Career mission 1 instead checks the 140-point threshold.
		if(Data_Utility.shootingPracticeMode){
			Data_Utility.totalPoints += currentSumPoint;
			Data_Utility.instance.SaveData_IntoFile();
			Data_Utility.instance.LoadData_FromFile();
		}else{
			if(Data_Utility.currentMission == 1){
				// Mission 1 unlocks mission slot 2 at 140 points. At 20 points per goal and level
				// 1, that takes 7 goals. Later goals find the game complete and schedule nothing.
				if(currentFlick_Points >= 140 && current_Status != Game_status.Game_Complete){
					current_Status = Game_status.Game_Complete;
					Data_Utility.mission[2] = 1;
					Invoke("MissionComplete", 1f);
				}
			}
		}
	}
	//
	void PlayWinAnimation(){
		Enable_GameObject(levelEnd_Panel);
		Animation levelEndAnimation = levelEndPlayer.GetComponent<Animation>();
		// The tutorial and a draw play a legacy Animation clip; a win enables the Animator
		// instead.
		if(Data_Utility.howToPlayMode){
			if(levelEndText != null){
				levelEndText.text = "Tutorial Complete!";
			}
			levelEndAnimation.enabled = true;
			levelEndAnimation.Play ("Soccer_happy_after_running");
		} else {
			if(levelEndText != null){
				if(isMatchTie == true){
					levelEndText.text = "Match Drawn!";
					levelEndAnimation.enabled = true;
					levelEndAnimation.Play ("player@reposo_Take 001");
				}else{
					levelEndText.text = "You Won!";
					if(levelEndPlayer != null){
						levelEndPlayer.GetComponent<Animator>().enabled = true;
					}
				}
			}
		}
		//---
		PlaySound.instance.PauseBgMusic();
		PlaySound.instance.PlaylevelCompleteClip();
	}
	//
	void PlayLoseAnimation(){
		if(levelEndPlayer != null){
			Animation levelEndAnimation = levelEndPlayer.GetComponent<Animation>();
			levelEndAnimation.enabled = true;
			levelEndAnimation.Play ("Soccer_happy_run_and_sit");
		}
		Enable_GameObject(levelEnd_Panel);
		if(levelEndText != null){
			levelEndText.text = "You Lose!";
		}
		//---
		PlaySound.instance.PauseBgMusic();
		PlaySound.instance.PlaylevelFailedClip();
	}
	//
	void level_EndAnimation(){

		// Gameplay cameras are turned off for the end scene. In free kicks and missions 2 and 5,
		// the keeper camera at the same index is turned off too, so GoalKeeperCameras must be at
		// least as long as gamePlayCameras there.
		for(int i=0; i < gamePlayCameras.Length; i++){
			gamePlayCameras[i].enabled = false;
			if(Data_Utility.freeKicksMode || Data_Utility.currentMission == 2 || Data_Utility.currentMission == 5){
				if(GoalKeeperCameras[i] != null){
					GoalKeeperCameras[i].enabled = false;
				}
			}
		}

		Enable_GameObject(levelEnd_Object);
		Disable_GameObject(game_play_panel);
	}
	//
	void CharacterActivation(){
		// Swaps the end scene for levelCompleteObject. It runs shortly before the result panel in
		// both the win and the lose chain.
		Disable_GameObject(levelEnd_Panel);
		Disable_GameObject(levelEnd_Object);
		Disable_GameObject(game_play_panel);
		Enable_GameObject(levelCompleteObject);
	}
	//
	void Level_Complete(){

		Enable_GameObject(complete_panel);

		// The tutorial hides both point labels, and ShowPoints also returns early for it.
		if(Data_Utility.howToPlayMode){
			Disable_GameObject(totalPoints_Text.gameObject);
			Disable_GameObject(tPoints.gameObject);
			Disable_GameObject(currentPoints_Text.gameObject);
			Disable_GameObject(cPoints.gameObject);					
		}else{
			Enable_GameObject(totalPoints_Text.gameObject);
			Enable_GameObject(tPoints.gameObject);
			Enable_GameObject(currentPoints_Text.gameObject);
			Enable_GameObject(cPoints.gameObject);
		}

		ShowPoints ();
		//
		Shoot.share._isShooting = false;
		PlaySound.instance.PauseCrowdMusic();
		PlaySound.instance.BgMusicCheck ();
		//
		Data_Utility.instance.SaveData_IntoFile ();
		Data_Utility.instance.LoadData_FromFile();
		StartCoroutine(completeAdsCoroutine());
	}

	IEnumerator completeAdsCoroutine()
	{
		// Uses a realtime wait, so the ads still appear if timeScale is 0.
		yield return new WaitForSecondsRealtime (0.5f);
		AdsHandler._instance.showAdmobBanner();
		AdsHandler._instance.showUnityAdmob();
	}
	//
	void Level_Failed(){

		Enable_GameObject(failed_panel);
		//-----
		if(Data_Utility.freeKicksMode){
			Enable_GameObject(totalPoints_Text.gameObject);
			Enable_GameObject(tPoints.gameObject);
			Enable_GameObject(currentPoints_Text.gameObject);
			Enable_GameObject(cPoints.gameObject);
		}else if(Data_Utility.careerMode){
			// Missions 2, 5 and 9 swap the single failed button for the two-button layout.
			if(Data_Utility.currentMission == 2 || Data_Utility.currentMission == 5 || Data_Utility.currentMission == 9){
				Enable_GameObject(BoubleFailedButton);
				Disable_GameObject(SingleFailed);
			}
		}
		//
		Shoot.share._isShooting = false;
		PlaySound.instance.PauseCrowdMusic();
		PlaySound.instance.BgMusicCheck ();
		//
		Data_Utility.instance.SaveData_IntoFile ();
		Data_Utility.instance.LoadData_FromFile ();
		StartCoroutine(FailedAdsCoroutine());
	}
	IEnumerator FailedAdsCoroutine()
	{
		yield return new WaitForSecondsRealtime (0.5f);
		AdsHandler._instance.showAdmobBanner ();
		AdsHandler._instance.showHeyzapUnity ();
	}
	//
	void ShowPoints(){

		// Adds the session reward to Data_Utility.totalPoints and shows it. Practice adds
		// currentFlick_Points. Free kicks refund the entry fee on a draw and pay twice the fee on
		// a win: a fee of 100 gives 100 or 200. Career pays missionReward[mission - 1], so mission
		// 1 reads index 0.
		if(Data_Utility.howToPlayMode){
			return;
		}else if(Data_Utility.shootingPracticeMode){
			Data_Utility.totalPoints += currentFlick_Points;
			//
			if(cPoints != null){
				cPoints.text = currentFlick_Points + string.Empty;
			}
		}else if(Data_Utility.freeKicksMode){
			if(isMatchTie == true){
				Data_Utility.totalPoints += Data_Utility._currentEnteryFee;
				//-----
				if(cPoints != null){
					cPoints.text = Data_Utility._currentEnteryFee + string.Empty;
				}
			}else{
				Data_Utility.totalPoints += Data_Utility._currentEnteryFee * 2;
				//-----
				if(cPoints != null){
					cPoints.text = (Data_Utility._currentEnteryFee * 2) + string.Empty;
				}
			}
		}else if(Data_Utility.careerMode){
			cPoints.text = Data_Utility.missionReward[Data_Utility.currentMission-1] + string.Empty;
			Data_Utility.totalPoints += Data_Utility.missionReward[Data_Utility.currentMission-1];
		}
		if(tPoints != null){
			tPoints.text = Data_Utility.totalPoints + string.Empty;
		}
		// ----------------
	}
	//
	void ShowShoot_CounterText(){
		if(shoot_Counter != null){
			shoot_Counter.text = current_Football_flicks + string.Empty;
		}
	}
	//
	void TotalShoot_CounterText(){
		if(total_ShootCounter != null){
			total_ShootCounter.text = "/ " + tutorial_Football_flicks;
		}
	}
	//
	public void Count_Missed_Flicks(){
		// Every second miss shows the red zone and restarts the count.
		missed_Football_flicks +=1;
		//
		if(missed_Football_flicks >= 2){
			Enable_Red_Zone();
			missed_Football_flicks = 0;
		}
	}
	//
	public void Switch_Control(){
		// Flips the static flag that the shooting code reads, and updates the button sprite to
		// match.
		isSwingControl = !isSwingControl;

		if(isSwingControl == true){
			controlSwitchButton.GetComponent<Image>().sprite = swingSprite;
		}else{
			controlSwitchButton.GetComponent<Image>().sprite = simpleSprite;
		}
	}
	//
	//------------------
	#region Buttons
	//------------------
	public void Pause_Button(){

		// With timeScale 0, physics, Invokes and scaled-time coroutines all freeze. The ad
		// coroutine below waits in real time, so it still runs.
		current_Status = Game_status.Game_Pause;
		Shoot.share._isShooting = false;

		Enable_GameObject(pause_panel);
		Disable_GameObject(game_play_panel);

		if(Data_Utility.careerMode){
			if(Data_Utility.currentMission == 2 || Data_Utility.currentMission == 5 || Data_Utility.currentMission == 9){
				Enable_GameObject(pauseRestartButton);
			}
		}else if(Data_Utility.freeKicksMode){
			Enable_GameObject(warningText);
			Enable_GameObject(leaveButton);
			Disable_GameObject(MenuButton);
		}
		PlayButtonClickSound();
		Time.timeScale = 0f;
		StartCoroutine(pauseAdsCoroutine());
	}

	IEnumerator pauseAdsCoroutine()
	{
		yield return new WaitForSecondsRealtime (0.5f);
		AdsHandler._instance.showAdmobBanner();
		AdsHandler._instance.showHeyzapUnity();

	}
	//
	public void Resume_Button(){
		// Restores time and shooting, so anything frozen by the pause carries on from where it
		// stopped.
		Time.timeScale = 1f;
		Shoot.share._isShooting = true;
		current_Status = Game_status.Game_Play;
		Enable_GameObject(game_play_panel);
		Disable_GameObject(pause_panel);
		PlayButtonClickSound();
		AdsHandler._instance.hideAdmobBanner();
	}
	//
	public void Restart_Button(){
		Time.timeScale = 1f;
		// Restart and Next_Level reset the keeper level to 0, but Menu does not. levelNumber is
		// set on LoadingLevel before its object is activated.
		Data_Utility.goalkeeperLevel = 0;
		//
		loading.GetComponent<LoadingLevel>().levelNumber = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
		loading.SetActive(true);

		PlayButtonClickSound();
	
	}
	//
	public void Menu_Button(){
		Time.timeScale = 1f;
		// Menu_Button and Next_Level_Button both hand build index 3 to LoadingLevel.
		loading.GetComponent<LoadingLevel>().levelNumber = 3;
		loading.SetActive(true);

		PlayButtonClickSound();
	}
	//
	public void Next_Level_Button(){
		Time.timeScale = 1f;
		Data_Utility.goalkeeperLevel = 0;
		// 
		loading.GetComponent<LoadingLevel>().levelNumber = 3;
		loading.SetActive(true);

		PlayButtonClickSound();
	}
	//
	public void Video_Button(){
		Shoot.share._isShooting = false;

		PlayButtonClickSound();
	}
	//
	public void Close_rewarded_panel_Button(){
		Shoot.share._isShooting = true;
		Disable_GameObject(rewarded_panel);
		Enable_GameObject(game_play_panel);
		
		PlayButtonClickSound();
	}
	//
	void PlayButtonClickSound(){
		PlaySound.instance.PlayButtonSound();
	}
	#endregion
	//
	public void ReplayShoot_Button(){
		// Replay works only in shooting practice. The auto-stop coroutine is stopped before it is
		// started, so only one timer runs even if replay is pressed again.
		if(Data_Utility.shootingPracticeMode){
			Shoot.share._isShooting = false;
			current_Status = Game_status.Game_Replay;

			if(recordingObj != null){
				recordingObj.GetComponent<RecordDebug>().Replay();
			}

			Enable_GameObject(stopReplayPanel);
			Disable_GameObject(game_play_panel);
			StopCoroutine("Stop_ReplayAuto");
			StartCoroutine("Stop_ReplayAuto");
			// ---------
			PlayButtonClickSound();
		}
	}
	//
	IEnumerator Stop_ReplayAuto(){

		// Adds 0.01 per frame rather than elapsed time, so it ends after 700 frames, about 11.7 s
		// at 60 fps. It only stops the replay if one is still running.
		float i=0f;
		while(i < 7f){
			i+= 0.01f;
			yield return new WaitForSeconds(0f);
		}

		if(current_Status == Game_status.Game_Replay){
			StopReplayShoot_Button();
		}
	}
	//
	public void StopReplayShoot_Button(){
		//
		StartCoroutine("_Stop");
		// The panel is hidden at once, while _Stop ends the replay over several frames.
		Disable_GameObject(stopReplayPanel);
		PlayButtonClickSound();
	}
	//
	IEnumerator _Stop(){
		float i = 0f;
		
		// Stops the replay, waits 0.2 s, keeps stopping while ShootRecord still reports a replay,
		// then waits until 0.3 s in total before shooting is allowed again.
		_StopReplay();
		while(i < 0.2f){
			i+= Time.deltaTime*1f;
			yield return new WaitForSeconds(0f);
		}
		
		while(ShootRecord.share.shouldReplay == true){
			_StopReplay();
			yield return new WaitForSeconds(0f);
		}
		
		while(i < 0.3f){
			i+= Time.deltaTime*1f;
			yield return new WaitForSeconds(0f);
		}
		AllowShoot();
		
		StopCoroutine("_Stop");
	}
	
	void AllowShoot(){
		current_Status = Game_status.Game_Play;
		Shoot.share._isShooting = true;
	}
	//
	public void _StopReplay(){

		if(recordingObj != null){
			recordingObj.GetComponent<RecordDebug>().StopReplay();
		}
		Disable_GameObject(stopReplayPanel);
		Enable_GameObject(game_play_panel);

		ShootRecord.share.shouldReplay = false;
	}
	//
	public void StopReplayMode(){
		// Ends a replay at once, without the delays of _Stop, and only if ShootRecord still
		// reports one.
		if(ShootRecord.share.shouldReplay){
			_StopReplay();
			AllowShoot();
		}
	}
	//
	void Enable_GameObject(GameObject obj){
		// A null reference is logged instead of throwing, so a missing inspector slot skips only
		// that one change.
		if(obj != null){
			obj.SetActive(true);
		}else{
			Debug.LogError("GameObject Refrence Missing...!");
		}
	}
	//
	void Disable_GameObject(GameObject obj){
		if(obj != null){
			obj.SetActive(false);
		}else{
			Debug.LogError("GameObject Refrence Missing...!");
		}
	}

	#region Key_Input
	//-----------
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape pauses only during play while getChancePanel is hidden, and a second Escape
			// resumes. Every other state ignores the key.
			if(current_Status == Game_status.Game_Play && !getChancePanel.activeInHierarchy){
				Pause_Button();
			}else if(current_Status == Game_status.Game_Pause){
				Resume_Button();
			}
		}

	}
	//
	#endregion

	public void SpawnNetHitObj(Vector3 pos, Quaternion rot)
	{
		if(netHitEffect)
		{
			// Each effect is a single reused object. Turning it off, moving it and turning it on
			// again restarts it at the new pose instead of spawning a copy.
			netHitEffect.SetActive(false);
			netHitEffect.transform.position = pos;
			netHitEffect.transform.rotation = rot;
			netHitEffect.SetActive(true);

		}
	}
	public void SpawnTargetHitObj(Vector3 pos, Quaternion rot)
	{
		if(TargetHitEffect)
		{
			TargetHitEffect.SetActive(false);
			TargetHitEffect.transform.position = pos;
			TargetHitEffect.transform.rotation = rot;
			TargetHitEffect.SetActive(true);

		}
	}
	public void SpawnPoleHitObj(Vector3 pos, Quaternion rot)
	{
		if(PoleHitEffect)
		{
			PoleHitEffect.SetActive(false);
			PoleHitEffect.transform.position = pos;
			PoleHitEffect.transform.rotation = rot;
			PoleHitEffect.SetActive(true);
		}
	}
}
