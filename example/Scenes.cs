/*
 * Builds each scene's objects in code, keyed by build index, so that Engine can load a scene by
 * calling its builder. Each builder creates objects with Make and Add and sets by hand the fields
 * whose parent, count or start state matters. It then calls Wire, which fills only the public
 * UnityEngine.Object fields that are still null or empty, with objects named after the field.
 * Because Wire skips fields that are already set, the hand-set references survive it. Because Wire
 * creates active objects, the Hide calls come after it.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The scenes as Unity would load them, by build index: each object is named after the field that
/// holds it, every reference is wired, art is a named placeholder, and panels start as the
/// scripts expect.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Index 0 is the scene Engine.Boot loads first. The Welcome scene is index 4 but named
		// "0.Welcome", so loading by that name resolves to 4.
		Engine.AddScene(0, "SplashScreen", Splash);
		Engine.AddScene(1, "1.Shoot", () => Match(false));
		Engine.AddScene(2, "2.GKPlayer", () => Match(true));
		Engine.AddScene(3, "3.Menu", Menu);
		Engine.AddScene(4, "0.Welcome", Welcome);
	}

	static void Splash()
	{
		// Data_Utility is made here only. Its Awake calls DontDestroyOnLoad, so it must outlive
		// this scene to serve the later ones.
		Add<SplashScreen>("SplashScreen", null);
		Add<Data_Utility>("Data_Utility", null);
		Add<AdsHandler>("AdsHandler", null);
	}

	static void Welcome()
	{
		LoadingLevel loading = Add<LoadingLevel>("loading", null);
		loading.isSplash = true;
		// 3 is the build index of the Menu scene registered above.
		loading.levelNumber = 3;
		Add<LoadingAnimation>("spinner", loading.transform);
	}

	static void Menu()
	{
		GameObject camera = Add<Camera>("Main Camera", null).gameObject;
		// The menu has no 2D camera, so PlaySound gets null for camera2d.
		Sound(camera, null);
		Menu_Manager menu = Add<Menu_Manager>("Menu_Manager", null);
		Transform canvas = Make("Canvas", null).transform;
		menu.menuPanel = Make("menuPanel", canvas);
		// With names given, Wire creates only those fields, under the parent passed in. The count
		// argument matters only for array fields.
		Wire(menu, menu.menuPanel.transform, 0, "remove_Ad_Button");
		// Created inactive, so the buttons wired under it stay hidden until the dialogue is
		// activated.
		menu.settingDialogue = Make("settingDialogue", canvas, false);
		Wire(menu, menu.settingDialogue.transform, 0, "soundOn", "soundOff", "musicOn", "musicOff", "replayOn", "replayoff");
		// Only one button of the replay pair starts visible.
		Hide(menu.replayOn);
		menu.modesPanel = Make("modesPanel", canvas, false);
		menu.careerPanel = Make("careerPanel", canvas, false);
		menu.freekick_Panel = Make("freekick_Panel", canvas, false);
		// These two are wired before the broad canvas Wire below, so they sit under freekick_Panel
		// rather than directly on the canvas.
		Wire(menu, menu.freekick_Panel.transform, 0, "freekick_ChildPanel", "coinBar");
		menu.Shop_Panel = Make("Shop_Panel", canvas, false);
		menu.loading_panel = Add<LoadingLevel>("loading_panel", canvas, false).gameObject;
		// Fills every remaining empty field of Menu_Manager under the canvas, giving empty arrays
		// four elements each. Fields set above are left alone.
		Wire(menu, canvas, 4);
		// Done after Wire, because every object Wire creates starts active.
		Hide(menu.quitDialogue, menu.notEnoughCash_Panel, menu.careerRewardedPanel, menu.watchVideoPanel, menu.loadingScreenTemp, menu.coinBar);
		// These texts were created directly under the canvas by the broad Wire. Reparenting them
		// lets them show and hide with their dialogues.
		menu.LoadingText_VideoPanel.transform.parent = menu.watchVideoPanel.transform;
		menu.careerText_.transform.parent = menu.careerRewardedPanel.transform;
		menu.NotEnoughCash_Text.transform.parent = menu.notEnoughCash_Panel.transform;

		// Placed on modesPanel, which starts inactive, so the script's behaviours are enabled only
		// once the panel is shown.
		ModesPanel modes = menu.modesPanel.AddComponent<ModesPanel>();
		modes.loadingPanel = menu.loading_panel;
		modes.careerPanel = menu.careerPanel;
		modes.freeKick_Panel = menu.freekick_Panel;
		// Count 0 gives any empty array field a zero-length array. The names left out of the
		// hand-set fields are created under the panel.
		Wire(modes, modes.transform, 0);
		modes.howToPlayButton.AddComponent<Animator>().enabled = false;
		foreach (GameObject button in new[] { modes.howToPlayButton, modes.shootingButton, modes.freekickButton, modes.careerButton })
			button.AddComponent<Button>();

		CareerMissionHandling career = menu.careerPanel.AddComponent<CareerMissionHandling>();
		career.loadingScreen = menu.loading_panel;
		career.rewardedDialogue = menu.careerRewardedPanel;
		career.AmountNeedToSkip_Text = Add<Text>("AmountNeedToSkip_Text", menu.careerRewardedPanel.transform);
		career.moreLevelsDialogue = Make("moreLevelsDialogue", career.transform, false);
		// The arrays are sized to 14 before Wire, so Wire sees non-empty arrays and leaves them as
		// built.
		career.missions_obj = new GameObject[14];
		career.PlayButton = new GameObject[14];
		career.SkipButton = new GameObject[14];
		career.ObjectiveText = new Text[14];
		career.RewardText = new Text[14];
		for (int i = 0; i < 14; i++)
		{
			// Missions are named "mission1" through "mission14", and each holds its own
			// PlayButton, SkipButton and two texts.
			Transform mission = (career.missions_obj[i] = Make("mission" + (i + 1), career.transform)).transform;
			career.PlayButton[i] = Add<Image>("PlayButton", mission).gameObject;
			career.SkipButton[i] = Make("SkipButton", mission);
			career.ObjectiveText[i] = Add<Text>("ObjectiveText", mission);
			career.RewardText[i] = Add<Text>("RewardText", mission);
		}
		Wire(career, career.transform, 0);

		FreeKickMissionHandling freeKick = menu.freekick_Panel.AddComponent<FreeKickMissionHandling>();
		freeKick.loadingScreen = menu.loading_panel;
		freeKick.NotEnoughCash = menu.notEnoughCash_Panel;
		freeKick.freeKick_ChildPanel = menu.freekick_ChildPanel;
		freeKick.coinBar = menu.coinBar;
		// Only these four fields are created, under coinBar, so they show and hide with it.
		Wire(freeKick, menu.coinBar.transform, 0, "Player2", "TotalRewardCoins_coinBar", "PlayerEnteryCoins", "OpponentEnteryCoins");
		Hide(freeKick.Player2);
		// One price per match: match i+1 uses FreeKickPrice[i], so match 1 is 100 and match 12 is
		// 1000.
		freeKick.FreeKickPrice = new[] { 100, 150, 200, 250, 300, 400, 500, 600, 700, 800, 900, 1000 };
		freeKick.missions_obj = new GameObject[12];
		freeKick.lockedIcon = new GameObject[12];
		freeKick.Mission_Text = new GameObject[12];
		freeKick.FreeKickPrice_Text = new Text[12];
		freeKick.EntryFee_Text = new Text[12];
		for (int i = 0; i < 12; i++)
		{
			Transform match = (freeKick.missions_obj[i] = Make("match" + (i + 1), menu.freekick_ChildPanel.transform)).transform;
			// Each match starts with its lock icon hidden.
			freeKick.lockedIcon[i] = Make("lockedIcon", match, false);
			(freeKick.Mission_Text[i] = Add<Text>("Mission_Text", match).gameObject).GetComponent<Text>().text = "Match " + (i + 1);
			freeKick.FreeKickPrice_Text[i] = Add<Text>("FreeKickPrice_Text", match);
			freeKick.EntryFee_Text[i] = Add<Text>("EntryFee_Text", match);
		}
		Wire(freeKick, freeKick.transform, 0);

		ShopManager shop = menu.Shop_Panel.AddComponent<ShopManager>();
		shop.watchVideoPanel = menu.watchVideoPanel;
		// This order matches Data_Utility.ItemBundles, so shop index i and bundle index i name the
		// same item.
		string[] items = { "removeAds", "ballSwing", "coins700", "coins1500", "coinsAndNoAds" };
		shop.allItemsObject = new GameObject[5];
		shop.BuyButtons = new GameObject[5];
		shop.PriceText = new Text[5];
		for (int i = 0; i < 5; i++)
		{
			Transform item = (shop.allItemsObject[i] = Make(items[i], shop.transform)).transform;
			shop.BuyButtons[i] = Make("BuyButton", item);
			shop.PriceText[i] = Add<Text>("PriceText", item);
		}
		// Item 1 (ballSwing) is the one whose Data_Utility.ItemPrice is a coin amount, and only it
		// gets a coin icon and coin text.
		shop.coinIcon = Make("coinIcon", shop.allItemsObject[1].transform);
		shop.coinText = Add<Text>("coinText", shop.allItemsObject[1].transform).gameObject;
		Wire(shop, shop.transform, 0);
		// Wire has just created notEnoughCoins active, so it is hidden here.
		Hide(shop.notEnoughCoins);
	}

	static void Match(bool keeperScene)
	{
		Camera camera = Add<Camera>("Main Camera", null);
		camera.transform.position = new Vector3(0, 1, -10);
		Camera keeperCamera = Add<Camera>("GoalKeeperCamera", null);
		GameObject camera2d = Make("camera2d", null);
		// The second listener is turned off, leaving the main camera's sound setup to PlaySound.
		camera2d.AddComponent<AudioListener>().enabled = false;
		Sound(camera.gameObject, camera2d);

		GameObject ball = Make("Ball", null);
		ball.tag = "Ball";
		ball.AddComponent<Collider>();
		Add<Shoot>("Shoot", null);
		Add<ShootRecord>("ShootRecord", null);
		// The ball is made before DemoShoot, so its reference can be set directly.
		Add<DemoShoot>("DemoShoot", null).ball = ball.transform;
		CameraManager cameraManager = Add<CameraManager>("CameraManager", null);
		cameraManager.gameCamera = camera.transform;
		Wire(cameraManager, cameraManager.transform, 0);
		// shootView is created by the Wire call just before. CameraManager.MoveCameraWhenShoot
		// copies this position to the game camera.
		cameraManager.shootView.position = new Vector3(0, 2, -6);
		GoalKeeperRecord keeperRecord = Add<GoalKeeperRecord>("GoalKeeperRecord", null);
		keeperRecord.goalKeeper = Make("GoalKeeper", null).transform;
		Add<GoalKeeperLevel>("GoalKeeperLevel", null);
		GameObject recording = Add<RecordDebug>("Recording", null).gameObject;
		// The TrailRenderer is added beside the script on the same object. Program.Show reports
		// its state.
		trail_renderer_ trail = Add<trail_renderer_>("Trail", null);
		trail.gameObject.AddComponent<TrailRenderer>();
		trail.cam_ = camera;
		trail.transform.position = new Vector3(0, 1, 0);
		Transform[] poses = { Make("CameraLeftPos", null).transform, Make("CameraCenterPos", null).transform, Make("CameraRightPos", null).transform };
		for (int i = 0; i < 3; i++)
		{
			// For i = 0, 1, 2 the x values are -4, 0 and 4, all at height 1 and depth 8.
			poses[i].position = new Vector3(4 * i - 4, 1, 8);
			// Three zones are made, and each one references all three camera positions and the
			// keeper camera.
			GoalKeeperCamPosition zone = Add<GoalKeeperCamPosition>(new[] { "LeftPos", "CenterPos", "RightPos" }[i], null);
			zone.CameraGoalKeeper = keeperCamera.transform;
			zone.CameraLeftPos = poses[0];
			zone.CameraCenterPos = poses[1];
			zone.CameraRightPos = poses[2];
		}

		Transform canvas = Make("Canvas", null).transform;
		Game_manager game = Add<Game_manager>("Game_manager", null);
		game.gamePlayCameras = new[] { camera };
		game.GoalKeeperCameras = new[] { keeperCamera };
		game.recordingObj = recording;
		// Starts inactive under the canvas, so its behaviours stay disabled until it is shown.
		LoadingLevel loading = Add<LoadingLevel>("loading", canvas, false);
		loading.isSplash = true;
		game.loading = loading.gameObject;
		Transform panel = (game.game_play_panel = Make("game_play_panel", canvas)).transform;
		game.controlSwitchButton = Add<Image>("controlSwitchButton", panel).gameObject;
		game.scoreBgHelp = Make("scoreBgHelp", panel, false);
		Wire(game, game.scoreBgHelp.transform, 0, "shoot_Counter", "total_ShootCounter");
		game.gamePointBg = Make("gamePointBg", panel, false);
		Wire(game, game.gamePointBg.transform, 0, "gamePointCounterText");
		Wire(game, panel, 0, "Toggle_WallKick", "Button_ResetNewPos", "Button_GK_Right", "Button_GK_Left");
		Hide(game.Toggle_WallKick, game.Button_ResetNewPos, game.controlSwitchButton);
		// The keeper buttons stay visible only in the keeper scene, index 2.
		if (!keeperScene) Hide(game.Button_GK_Right, game.Button_GK_Left);
		game.pause_panel = Make("pause_panel", canvas, false);
		Wire(game, game.pause_panel.transform, 0, "pauseRestartButton", "warningText", "leaveButton", "MenuButton");
		Hide(game.pauseRestartButton, game.warningText, game.leaveButton);
		game.failed_panel = Make("failed_panel", canvas, false);
		Wire(game, game.failed_panel.transform, 0, "SingleFailed", "BoubleFailedButton");
		Hide(game.BoubleFailedButton);
		game.levelEnd_Panel = Make("levelEnd_Panel", canvas, false);
		Wire(game, game.levelEnd_Panel.transform, 0, "levelEndText");
		game.levelEnd_Object = Make("levelEnd_Object", null, false);
		game.levelEndPlayer = Make("levelEndPlayer", game.levelEnd_Object.transform);
		game.levelEndPlayer.AddComponent<Animation>().enabled = false;
		game.levelEndPlayer.AddComponent<Animator>().enabled = false;
		game.targets = Add<TargetHandling>("targets", null, false).gameObject;
		// Three targets are made, with only target1 active. TargetHandling.RandomEnableTarget
		// later chooses among these children.
		for (int i = 1; i <= 3; i++) Make("target" + i, game.targets.transform, i == 1);
		game.tutorial_images = new[] { Make("tutorial_image1", canvas, false), Make("tutorial_image2", canvas, false) };
		// Each flag array holds one object that carries a SpriteRenderer, an Animation and the
		// flag script.
		game.PlayerFlagObjects = new[] { Flag<FlagAnimator>("PlayerFlag") };
		game.OpponentFlagObjects = new[] { Flag<FlagAnimatorOpponent>("OpponentFlag") };
		game.ImageAI = Add<Image>("ImageAI", canvas).gameObject;
		game.ImagePlayer = Add<Image>("ImagePlayer", canvas).gameObject;
		// The remaining Game_manager fields go under the canvas, with four elements per empty
		// array.
		Wire(game, canvas, 4);
		// Text fields are hidden through their GameObject.
		Hide(game.complete_panel, game.rewarded_panel, game.stopReplayPanel, game.levelCompleteObject, game.LevelUp, game.red_zone_image,
			game.getChancePanel, game.netHitEffect, game.TargetHitEffect, game.PoleHitEffect, game.totalPoints_Text.gameObject,
			game.tPoints.gameObject, game.currentPoints_Text.gameObject, game.cPoints.gameObject);
		GKHorizontalFlyDebug keeperButtons = Add<GKHorizontalFlyDebug>("GKHorizontalFlyDebug", null);
		keeperButtons._buttonGKLeft = game.Button_GK_Left;
		keeperButtons._buttonGKRight = game.Button_GK_Right;
	}

	static GameObject Flag<T>(string name) where T : FlagAnimator
	{
		GameObject flag = Add<SpriteRenderer>(name, null).gameObject;
		flag.AddComponent<Animation>();
		// The flags array receives four empty sprites, flags0 to flags3, so StartFlagAnimation
		// accepts countries 0 to 3. clipName is a string and is skipped.
		Wire(flag.AddComponent<T>(), flag.transform, 4);
		return flag;
	}

	static void Sound(GameObject mainCamera, GameObject camera2d)
	{
		PlaySound sound = Add<PlaySound>("PlaySound", null);
		sound.main_camera = mainCamera;
		sound.camera2d = camera2d;
		// Count 1 gives each named array one element, named after the field plus its index, for
		// example "awakeAudioSources0".
		Wire(sound, sound.transform, 1, "awakeAudioSources", "awakeSoundSources", "buttonClickSound", "levelUpClip", "levelFailedClip", "levelCompleteClip", "whistleClip", "coinClip");
	}

	static GameObject Make(string name, Transform parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		// A null parent makes the object a root. Program.Show starts its listing from the roots.
		go.transform.parent = parent;
		// Engine.Load enables the behaviours only on objects active in the hierarchy, so anything
		// made inactive here stays dormant.
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, Transform parent, bool active = true) where T : Component
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	static void Hide(params GameObject[] objects)
	{
		foreach (GameObject go in objects) go.SetActive(false);
	}

	/// <summary>
	/// Fills each empty public field of the component (or only those named): an object named after
	/// the field under the parent, with the field's component; a named placeholder for art; and
	/// count of them for an empty array.
	/// </summary>
	static void Wire(Component component, Transform parent, int count, params string[] only)
	{
		// Only public instance fields are considered, so private and static fields are never
		// filled.
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (only.Length > 0 && Array.IndexOf(only, field.Name) < 0) continue;
			Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
			// Fields that are not UnityEngine.Object types, such as ints, floats and strings, are
			// skipped.
			if (!typeof(Object).IsAssignableFrom(type)) continue;
			// An array that already has elements is kept as it is. Only a zero-length array is
			// replaced, with count new elements.
			if (field.FieldType.IsArray && ((Array)field.GetValue(component)).Length == 0)
			{
				Array array = Array.CreateInstance(type, count);
				for (int i = 0; i < count; i++) array.SetValue(Create(type, field.Name + i, parent), i);
				field.SetValue(component, array);
			}
			else if (!field.FieldType.IsArray && !(Object)field.GetValue(component))
				field.SetValue(component, Create(type, field.Name, parent));
		}
	}

	static object Create(Type type, string name, Transform parent)
	{
		// A GameObject or Transform field gets a new object under the parent. A component field
		// gets a new object carrying that component.
		if (type == typeof(GameObject)) return Make(name, parent);
		if (type == typeof(Transform)) return Make(name, parent).transform;
		if (typeof(Component).IsAssignableFrom(type)) return Make(name, parent).AddComponent(type);
		// Any other Object type, such as Sprite, AudioClip or Texture, is built with its
		// parameterless constructor and attached to nothing, so the parent goes unused.
		Object art = (Object)Activator.CreateInstance(type);
		art.name = name;
		return art;
	}
}
