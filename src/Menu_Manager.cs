/*
 * Drives the main menu scene. On start it picks which panel to show from the static mode flags in
 * Data_Utility, sets the sound and music toggle icons, picks random kits for the player and the
 * opponent, and starts a repeating banner request. Button handlers swap panels through the
 * null-checking GameObject_Status, write settings into Data_Utility and persist them with a save
 * followed by a reload. Update maps the Escape key onto the same panels, closing the top-most open
 * one or, from the main menu, opening the quit dialogue. The rewarded-video helpers share
 * LoadingText_Temp with the LoadingAnim coroutine, which animates whichever text field they chose
 * last.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;

public class Menu_Manager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it stays null until that has run.
	/// </summary>
	public static Menu_Manager instance;
	/// <summary>
	/// True only while the quit dialogue is open from Escape. Every other Escape branch sets it
	/// back to false, so the next Escape after the quit branch takes the closing path.
	/// </summary>
	bool isEscape;
	public GameObject menuPanel, quitDialogue, settingDialogue, loading_panel, Shop_Panel,remove_Ad_Button;
	public GameObject soundOn,soundOff,musicOn,musicOff,replayOn,replayoff;
	public GameObject modesPanel, careerPanel;
	public GameObject freekick_Panel, freekick_ChildPanel;
	public GameObject coinBar;
	public GameObject notEnoughCash_Panel;
	public GameObject careerRewardedPanel;
	public GameObject watchVideoPanel;
	/// <summary>
	/// Static, so it keeps its value across scene loads. play() clears it, so the temporary loading
	/// screen and the interstitial appear only on the first play press of a session.
	/// </summary>
	public static bool isShowAdOnce=true;
	public GameObject loadingScreenTemp;

	public SpriteRenderer[] bgSpriteComponent;
	public Sprite bgStadium, bgPattern;

	public Material PlayerMaterial, OpponentMaterial;
	public Texture[] PlayerTexture;

	public Text LoadingText_VideoPanel, careerText_;
	public Text NotEnoughCash_Text;

	/// <summary>
	/// Text field shared by EnableVideoDialogue, DisableVideoDialogue, WatchRewardedVideo and
	/// LoadingAnim.
	/// </summary>
	private Text LoadingText_Temp;

	/// <summary>
	/// Set by ModesPanel.Demo_HowToPlay and cleared by ModesPanel.OnEnable. When it is true,
	/// EnableMenuElements opens the modes panel instead of the main menu.
	/// </summary>
	public static bool isShowMenuAfterTutorial;

	void Start()
	{
		instance=this;
		// Resets the time scale so the deltaTime-based tempLoading counts at normal speed.
		Time.timeScale=1;
		isEscape = false;
		EnableMenuElements();

		// The On object shows when the stored flag is false and the Off object when it is true,
		// the same mapping that sound() and music() use.
		GameObject_Status(musicOn,!Data_Utility.musicStatus);
		GameObject_Status(musicOff,Data_Utility.musicStatus);

		GameObject_Status(soundOn,!Data_Utility.soundStatus);
		GameObject_Status(soundOff,Data_Utility.soundStatus);

		SetPlayerKit();

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		//show banner
		StartCoroutine(bannerCoroutine ());
	}

	/// <summary>
	/// If the free-kick, career or shooting-practice flag is still set, the menu and its dialogues
	/// are hidden and the patterned background is used. Otherwise the main menu shows with the
	/// stadium background. howToPlayMode is not part of this check.
	/// </summary>
	void EnableMenuElements()
	{
		if(Data_Utility.freeKicksMode ||Data_Utility.careerMode || Data_Utility.shootingPracticeMode)
		{
			GameObject_Status(menuPanel,false);
			GameObject_Status(quitDialogue,false);
		GameObject_Status(settingDialogue,false);
		GameObject_Status(loading_panel,false);
		GameObject_Status(Shop_Panel,false);
			EnableBgImage(true);
			AdsHandler._instance.showAdmobBanner();
		}
		else
		{
			GameObject_Status(menuPanel,true);
			GameObject_Status(Shop_Panel,false);
			EnableBgImage(false);
		}

		GameObject_Status(modesPanel,Data_Utility.shootingPracticeMode);

		// Applied after the modes-panel line, so the tutorial return wins over the
		// shooting-practice flag.
		if(isShowMenuAfterTutorial)
		{
			GameObject_Status(menuPanel,false);
			GameObject_Status(modesPanel,true);
		}
		GameObject_Status(careerPanel,Data_Utility.careerMode);
		GameObject_Status(freekick_Panel,Data_Utility.freeKicksMode);

	}

	public void EnableBgImage(bool isBgPattern)
	{
		// Null entries in the array are skipped rather than throwing.
		for(int i=0; i<bgSpriteComponent.Length; i++)
		{
			if(isBgPattern)
			{
				if(bgSpriteComponent[i])
				{
					bgSpriteComponent[i].sprite=bgPattern;
				}
			}
			else{
				if(bgSpriteComponent[i])
				{
					bgSpriteComponent[i].sprite=bgStadium;
				}
			}
		}
	}

	void Update()
	{
		// Escape is ignored entirely while loading_panel is active. Otherwise isEscape flips. When
		// it turns true, the first matching branch below handles the panel, and the checks run in
		// priority order. When it turns false, which only happens after the quit branch, the quit
		// dialogue closes.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(!loading_panel.activeInHierarchy)
			{
				isEscape = !isEscape;
				if (isEscape == true)
				{
					// While the temporary loading screen is up, Escape does nothing and plays no
					// click, because return skips PlayButtonClick.
					if(loadingScreenTemp.activeInHierarchy)
					{
						isEscape=false;
						return;
					}
					else if(settingDialogue.activeInHierarchy)
					{
						GameObject_Status(settingDialogue,false);
						GameObject_Status(menuPanel,true);
						isEscape=false;
					}
					else if(modesPanel.activeInHierarchy)
					{
						GameObject_Status(modesPanel,false);
						GameObject_Status(menuPanel,true);
						Data_Utility.howToPlayMode=false;
						Data_Utility.shootingPracticeMode=false;
						Data_Utility.freeKicksMode=false;
						Data_Utility.careerMode=false;

						isEscape=false;
					}
					else if(Shop_Panel.activeInHierarchy)
					{
						isEscape=false;
						// An open video dialogue is closed first and the shop stays open. The
						// return skips the click sound.
						if(watchVideoPanel.activeInHierarchy)
						{
							DisableVideoDialogue();
							return;
						}
						else{
							GameObject_Status(Shop_Panel,false);
							GameObject_Status(menuPanel,true);
							EnableBgImage(false);
						}
					}
					else if(careerPanel.activeInHierarchy)
					{
						isEscape=false;
						if(watchVideoPanel.activeInHierarchy)
						{
							GameObject_Status(watchVideoPanel,false);
							DisableVideoDialogue();
							return;
						}
						else if(careerRewardedPanel.activeInHierarchy)
						{
							GameObject_Status(careerRewardedPanel,false);
							DisableVideoDialogue();
							return;
						}
						else
						{
							Data_Utility.howToPlayMode=false;
							Data_Utility.shootingPracticeMode=false;
							Data_Utility.freeKicksMode=false;
							Data_Utility.careerMode=false;
							EnableBgImage(false);
							GameObject_Status(careerPanel,false);
							GameObject_Status(modesPanel,true);
						}
					}
					else if(freekick_Panel.activeInHierarchy && !notEnoughCash_Panel.activeInHierarchy &&freekick_ChildPanel.activeInHierarchy && !coinBar.activeInHierarchy )
					{
						isEscape=false;
						if(watchVideoPanel.activeInHierarchy)
						{
							DisableVideoDialogue();
							return;
						}
						else
						{
							Data_Utility.howToPlayMode=false;
							Data_Utility.shootingPracticeMode=false;
							Data_Utility.freeKicksMode=false;
							Data_Utility.careerMode=false;
							EnableBgImage(false);
							GameObject_Status(freekick_Panel,false);
							GameObject_Status(modesPanel,true);
						}
					}
					else if(notEnoughCash_Panel.activeInHierarchy)
					{
						GameObject_Status(notEnoughCash_Panel,false);
						DisableVideoDialogue();
						isEscape=false;
					}
					else if(coinBar.activeInHierarchy)
					{
						// With the coin bar showing, Escape is consumed without changing any
						// panel.
						isEscape=false;
					}
					else
					{
						GameObject_Status(quitDialogue,true);
						GameObject_Status(menuPanel,false);
						AdsHandler._instance.showAdmobBanner();
						// The quit ad is requested 0.2 seconds after the dialogue appears.
						Invoke ("showQuitAd", 0.2f);
					}
					PlayButtonClick();
				}
				else
				{
					GameObject_Status(quitDialogue,false);
					GameObject_Status(menuPanel,true);
					PlayButtonClick();
				}
			}
		}
	}


	/// <summary>
	/// Each WaitForSeconds(0) yields about one frame, so the loop sums frame times and hides the
	/// temporary loading screen after roughly four seconds of game time.
	/// </summary>
	IEnumerator tempLoading()
	{
		float i=0;
		while(i<4)
		{
			i+=Time.deltaTime*1;
			yield return new WaitForSeconds(0);
		}
		GameObject_Status(loadingScreenTemp,false);
	}

	public void showInterstitial()
	{
		AdsHandler._instance.showAdmobInterstitial();
	}

	void disable_menu()
	{
		menuPanel.SetActive(false);
	}

	void showQuitAd()
	{
		AdsHandler._instance.showApplovinHeyzappUnity();
	}

	// Purchase Ads
	public void remove_Ads()
	{
		// Bundle index 0 is the one ShopManager.SetValues treats as ad removal.
		PurchaseHandler.instance.Purchase(Data_Utility.ItemBundles[0]);
	}
	public void remove_Ad_Succeed()
	{
		Data_Utility.isShowAds=false;

		// Saving and then reloading makes the in-memory values match what was written.
		Data_Utility.instance.SaveData_IntoFile();
		Data_Utility.instance.LoadData_FromFile();

		if(remove_Ad_Button)
		{
			remove_Ad_Button.SetActive(false);
		}
		AdsHandler._instance.hideInterstitial();
	}

	//---------------------------------- OnButton Click Functions ---------------------
	public void play()
	{
		// Only the first call per session enters here. It shows the temporary screen for about
		// four seconds and requests the interstitial 0.4 seconds later.
		if(isShowAdOnce)
		{
			isShowAdOnce=false;
			GameObject_Status(loadingScreenTemp,true);
			// Started by name so it can also be stopped by name.
			StartCoroutine("tempLoading");
			Invoke("showInterstitial",0.4f);
		}
		GameObject_Status(menuPanel,false);
		GameObject_Status(modesPanel,true);
		AdsHandler._instance.showAdmobBanner();
		PlayButtonClick();
	}

	/// <summary>
	/// A missing reference only logs a message, so one panel that is not assigned does not break
	/// the rest of a handler.
	/// </summary>
	void GameObject_Status(GameObject go , bool status)
	{
		if(go)
		{
			go.SetActive(status);
		}
		else
		{
			Debug.Log("Reference Not Found!");
		}
	}

	public void more()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
		PlayButtonClick();
	}
	
	public void share()
	{
		SocialNetworks.ShareURL ("Football Penalty Strike", "https://play.google.com/store/apps/details?id=com.football.penalty.strike");
		PlayButtonClick();
	}
	
	public void fbShare()
	{
		Application.OpenURL("");
		PlayButtonClick();
	}

	//Shop
	public void Shop()
	{
		GameObject_Status(Shop_Panel,true);
		GameObject_Status(menuPanel,false);
		AdsHandler._instance.showAdmobBanner();
		PlayButtonClick();
	}
	public void ShopToMenu()
	{
		GameObject_Status(Shop_Panel,false);
		GameObject_Status(menuPanel,true);
		PlayButtonClick();
	}

	public void setting()
	{
		GameObject_Status(settingDialogue,true);
		GameObject_Status(menuPanel,false);
		AdsHandler._instance.showAdmobBanner();
		PlayButtonClick();
	}

	public void backToMenu()
	{
		GameObject_Status(settingDialogue,false);
		GameObject_Status(menuPanel,true);
		PlayButtonClick();
	}

	public void ModesToMenu()
	{
		GameObject_Status(modesPanel,false);
		GameObject_Status(menuPanel,true);
		Data_Utility.howToPlayMode=false;
		Data_Utility.shootingPracticeMode=false;
		Data_Utility.freeKicksMode=false;
		Data_Utility.careerMode=false;
		PlayButtonClick();
	}
	public void CareerToModes()
	{
		Data_Utility.howToPlayMode=false;
		Data_Utility.shootingPracticeMode=false;
		Data_Utility.freeKicksMode=false;
		Data_Utility.careerMode=false;
		GameObject_Status(careerPanel,false);
		GameObject_Status(modesPanel,true);
		PlayButtonClick();
	}
	public void FreeKickToModes()
	{
		Data_Utility.howToPlayMode=false;
		Data_Utility.shootingPracticeMode=false;
		Data_Utility.freeKicksMode=false;
		Data_Utility.careerMode=false;
		GameObject_Status(freekick_Panel,false);
		GameObject_Status(modesPanel,true);
		PlayButtonClick();
	}

	public void noButton()
	{
		isEscape = false;
		GameObject_Status(quitDialogue,false);
		GameObject_Status(menuPanel,true);
		PlayButtonClick();
	}

	public void yesButton()
	{
		Application.Quit();
		PlayButtonClick();
	}

	//------------------ MUSIC TOGGLE ------------------

	public void sound(bool status)
	{
		// Both branches store the flag, save, reload and let PlaySound re-check its state. Only
		// the stored value differs between them.
		if (!status)
		{
			Data_Utility.soundStatus = false;

			Data_Utility.instance.SaveData_IntoFile();
			Data_Utility.instance.LoadData_FromFile();
			PlaySound.instance.soundCheck();
		}
		else
		{
			Data_Utility.soundStatus = true;

			Data_Utility.instance.SaveData_IntoFile();
			Data_Utility.instance.LoadData_FromFile();
			PlaySound.instance.soundCheck();
		}
		GameObject_Status(soundOff,status);
		GameObject_Status(soundOn,!status);
		PlayButtonClick();
	}
	
	public void music(bool status)
	{
		if (!status)
		{
			Data_Utility.musicStatus = false;
			
			Data_Utility.instance.SaveData_IntoFile();
			Data_Utility.instance.LoadData_FromFile();
			PlaySound.instance.BgMusicCheck();
		}
		else
		{
			Data_Utility.musicStatus = true;
			
			Data_Utility.instance.SaveData_IntoFile();
			Data_Utility.instance.LoadData_FromFile();
			PlaySound.instance.BgMusicCheck();

		}
		GameObject_Status(musicOff,status);
		GameObject_Status(musicOn,!status);
		PlayButtonClick();
	}

	/// <summary>
	/// Same pattern as sound(), but nothing is refreshed after saving.
	/// </summary>
	public void Replay(bool status)
	{
		if (!status)
		{
			Data_Utility.replayStatus = false;
			
			Data_Utility.instance.SaveData_IntoFile();
			Data_Utility.instance.LoadData_FromFile();
		}
		else
		{
			Data_Utility.replayStatus = true;
			
			Data_Utility.instance.SaveData_IntoFile();
			Data_Utility.instance.LoadData_FromFile();
		}
		GameObject_Status(replayoff,status);
		GameObject_Status(replayOn,!status);
		PlayButtonClick();
	}

	void PlayButtonClick()
	{
		PlaySound.instance.PlayButtonSound();
	}

	void SetPlayerKit()
	{
		// Range with int arguments excludes the maximum, so four textures give 0 to 3. A result of
		// 3 becomes 2, so index 3 is never the player kit. The opponent takes the neighbouring
		// index: 0 gives 1, and any other value gives one lower, so 2 gives 1. Picking 0 therefore
		// needs at least two textures.
		int maxLimit = PlayerTexture.Length;
		int randomNoForKit= UnityEngine.Random.Range(0,maxLimit);
		if(randomNoForKit==3)
		{
			randomNoForKit=2;
		}
		Data_Utility.currentCountryNumber=randomNoForKit;

		if(randomNoForKit==0)
		{
			Data_Utility.opponentCountryNumber=randomNoForKit+1;
		}
		else
		{
			Data_Utility.opponentCountryNumber=randomNoForKit-1;
		}

		// These calls set _MainTex on the material objects themselves, so every renderer sharing
		// those materials changes.
		if(PlayerMaterial)
		{
			PlayerMaterial.SetTexture("_MainTex",PlayerTexture[randomNoForKit]);
		}
		if(OpponentMaterial)
		{
			OpponentMaterial.SetTexture("_MainTex",PlayerTexture[Data_Utility.opponentCountryNumber]);
		}
	}


	public void EnableVideoDialogue()
	{
		GameObject_Status(watchVideoPanel,true);
		// Stopping the animation first stops a pending step from overwriting the cleared text.
		StopCoroutine("LoadingAnim");
		if(watchVideoPanel.activeInHierarchy)
		{
			LoadingText_Temp=LoadingText_VideoPanel;
			ShowText(LoadingText_Temp , string.Empty);
		}
	}
	public void DisableVideoDialogue()
	{
		// Expects freekick_Panel, Shop_Panel and careerPanel to carry FreeKickMissionHandling,
		// ShopManager and CareerMissionHandling. If one is missing, GetComponent returns null and
		// the ShowCash call throws.
		GameObject_Status(watchVideoPanel,false);
		GameObject_Status(notEnoughCash_Panel,false);
		GameObject_Status(careerRewardedPanel,false);
		freekick_Panel.GetComponent<FreeKickMissionHandling>().ShowCash();
		Shop_Panel.GetComponent<ShopManager>().ShowCash();
		careerPanel.GetComponent<CareerMissionHandling>().ShowCash();
		StopCoroutine("LoadingAnim");
		ShowText(LoadingText_Temp , string.Empty);
	}

	public void WatchRewardedVideo()
	{
		StopCoroutine("LoadingAnim");
		// Later checks overwrite earlier ones, so the not-enough-cash text wins over the career
		// text, and both win over the video-panel text.
		if(watchVideoPanel.activeInHierarchy)
		{
			LoadingText_Temp=LoadingText_VideoPanel;
		}
		if(careerRewardedPanel.activeInHierarchy)
		{
			LoadingText_Temp=careerText_;
		}
		if(notEnoughCash_Panel.activeInHierarchy)
		{
			LoadingText_Temp=NotEnoughCash_Text;
		}
		StartCoroutine("LoadingAnim");
		AdsHandler._instance.showRewardedVideo();
	}

	IEnumerator LoadingAnim()
	{
		// There are 35 steps of 0.15 seconds. Steps 1 to 12 cycle the dots three times over about
		// 1.8 seconds. Step 13 shows the unavailable message at about 1.95 seconds, and step 34
		// clears it at about 5.1 seconds, unless StopCoroutine ends the loop sooner.
		int i=0;
		while(i<35)
		{
			i++;
			yield return new WaitForSeconds(0.15f);
			if(i==1)
			{
				ShowText(LoadingText_Temp , "Loading");
			}
			if(i==2)
			{
				ShowText(LoadingText_Temp , "Loading.");
			}
			if(i==3)
			{
				ShowText(LoadingText_Temp , "Loading..");
			}
			if(i==4)
			{
				ShowText(LoadingText_Temp , "Loading...");
			}	
			if(i==5)
			{
				ShowText(LoadingText_Temp , "Loading");
			}
			if(i==6)
			{
				ShowText(LoadingText_Temp , "Loading.");
			}
			if(i==7)
			{
				ShowText(LoadingText_Temp , "Loading..");
			}
			if(i==8)
			{
				ShowText(LoadingText_Temp , "Loading...");
			}
			if(i==9)
			{
				ShowText(LoadingText_Temp , "Loading");
			}
			if(i==10)
			{
				ShowText(LoadingText_Temp , "Loading.");
			}
			if(i==11)
			{
				ShowText(LoadingText_Temp , "Loading..");
			}
			if(i==12)
			{
				ShowText(LoadingText_Temp , "Loading...");
			}
			if(i==13)
			{
				ShowText(LoadingText_Temp , "Sorry Video Not Available!. Please Try Later");
			}
			if(i==34)
			{
				ShowText(LoadingText_Temp , string.Empty);
			}
		}
	}

	/// <summary>
	/// A null target logs an error and leaves everything else unchanged.
	/// </summary>
	void ShowText(Text textComponent, string stringVal)
	{
		if(textComponent)
		{
			textComponent.text=stringVal;
		}
		else
		{
			Debug.LogError("Text Component Not Found!");
		}
	}


	/// <summary>
	/// Requests a banner every 5 seconds for the life of this object while the PlayerPrefs key
	/// "Removeads" is 0. Data_Utility keeps that key in step with Data_Utility.isShowAds.
	/// </summary>
	public IEnumerator bannerCoroutine ()
	{

		while (true) {
			if (PlayerPrefs.GetInt("Removeads",0) == 0)
			{
				AdsManager.Instance.showBanner ();
			}
			yield return new WaitForSeconds (5);
			print ("bannerCalled");
		}
	}

}
