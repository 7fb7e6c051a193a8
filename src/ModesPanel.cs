/*
 * Runs the mode-selection panel. Each button sets exactly one of the four Data_Utility mode flags.
 * How-to-play and shooting practice then set fixed difficulty values and load scene index 1
 * through the loading panel, while free kick and career open their own panels. Every choice then
 * hides this panel. Whenever the panel is enabled, all the flags are cleared and saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModesPanel : MonoBehaviour {
	public GameObject loadingPanel, careerPanel;
	public GameObject howToPlayButton, shootingButton, freekickButton, careerButton;
	public GameObject freeKick_Panel;
	// Use this for initialization
	void Start () {
		// On a first play, only the how-to-play button is animated. The other three buttons get
		// their Button component disabled, so they ignore clicks.
		if(Data_Utility.isPlaying_FirstTime)
		{
			if(howToPlayButton)
			{
				howToPlayButton.GetComponent<Animator>().enabled=true;
			}
			if(shootingButton)
			{
				shootingButton.GetComponent<Button>().enabled=false;
			}
			if(freekickButton)
			{
				freekickButton.GetComponent<Button>().enabled=false;
			}
			if(careerButton)
			{
				careerButton.GetComponent<Button>().enabled=false;
			}
		}
		Data_Utility._currentEnteryFee=0;
	}

	/// <summary>
	/// Runs each time the panel is enabled, so coming back to it drops any mode chosen before.
	/// </summary>
	void OnEnable()
	{
		Data_Utility.howToPlayMode=false;
		Data_Utility.shootingPracticeMode=false;
		Data_Utility.freeKicksMode=false;
		Data_Utility.careerMode=false;
		Menu_Manager.isShowMenuAfterTutorial=false;

		Data_Utility.instance.SaveData_IntoFile();
		Data_Utility.instance.LoadData_FromFile();
	}
	
	public void Demo_HowToPlay () {
		Data_Utility.howToPlayMode=true;
		Data_Utility.shootingPracticeMode=false;
		Data_Utility.freeKicksMode=false;
		Data_Utility.careerMode=false;
		Data_Utility.playerGoalKeeper_Level=13;
		Data_Utility.goalKeeperShoot_Level=0;
		Data_Utility.currentMission=0;

		// Read by Menu_Manager when the menu scene starts again, so the player returns to this
		// panel after the tutorial.
		Menu_Manager.isShowMenuAfterTutorial=true;
		// The loading panel is activated before LoadLevel because Unity cannot start a coroutine
		// on an inactive object. The coroutine lives on that panel, so hiding this panel
		// afterwards does not stop the load.
		GameObject_Status(loadingPanel,true);
		loadingPanel.GetComponent<LoadingLevel>().LoadLevel(1);
		ButtonSound();
		GameObject_Status(gameObject,false);
	}

	public void ShootingPractice () {
		Data_Utility.howToPlayMode=false;
		Data_Utility.shootingPracticeMode=true;
		Data_Utility.freeKicksMode=false;
		Data_Utility.careerMode=false;
		Data_Utility.playerGoalKeeper_Level=13;
		Data_Utility.goalKeeperShoot_Level=0;
		Data_Utility.currentMission=0;
		GameObject_Status(loadingPanel,true);
		loadingPanel.GetComponent<LoadingLevel>().LoadLevel(1);
		ButtonSound();
		GameObject_Status(gameObject,false);
	}

	/// <summary>
	/// Free kick and career only switch panels here and load no scene.
	/// </summary>
	public void FreeKick () {
		Data_Utility.howToPlayMode=false;
		Data_Utility.shootingPracticeMode=false;
		Data_Utility.freeKicksMode=true;
		Data_Utility.careerMode=false;
		Data_Utility.currentMission=0;
		GameObject_Status(freeKick_Panel,true);
		ButtonSound();
		GameObject_Status(gameObject,false);
	}
	public void CareerMode () {
		Data_Utility.howToPlayMode=false;
		Data_Utility.shootingPracticeMode=false;
		Data_Utility.freeKicksMode=false;
		Data_Utility.careerMode=true;
		GameObject_Status(careerPanel,true);
		ButtonSound();
		GameObject_Status(gameObject,false);
	}

	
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

	void ButtonSound()
	{
		PlaySound.instance.PlayButtonSound();
	}
}
