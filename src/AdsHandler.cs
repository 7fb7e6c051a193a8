/*
 * Forwards ad requests to AdsManager.Instance from one persistent instance. Every display or hide
 * call is skipped once the PlayerPrefs key "Removeads" holds a nonzero value, except the rewarded
 * video. GrantReward is the payout step that runs after a rewarded video.
 */
using UnityEngine;

public class AdsHandler : MonoBehaviour {

    public static AdsHandler _instance;    

    /// <summary>
    /// Keeps only the first AdsHandler, which survives scene loads; any later copy destroys its
    /// whole GameObject, so _instance keeps pointing at the survivor.
    /// </summary>
    private void Awake() {
        if (_instance == null) {
            //If I am the first instance, make me the Singleton
            _instance = this;
            DontDestroyOnLoad(this);
        } else {
            //If a Singleton already exists and you find
            //another reference in scene, are ensure only the one, true Singleton persists
            if (this != _instance) {
                Destroy(this.gameObject);
            }
        }
    }
    public void hideInterstitial() {
        // An unset "Removeads" reads as 0, so ads show by default until the key is set nonzero;
        // the same check guards each gated call below.
        if (PlayerPrefs.GetInt("Removeads", 0) ==0) {
            AdsManager.Instance.HideAdmobInterstitial();
        }
    }
    public void showAdmobInterstitial() {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0) {
            AdsManager.Instance.ShowInterstitail();
        }
    }

    public void showAdmobBanner() {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0) {
            AdsManager.Instance.showBanner();
        }
    }

    public void hideAdmobBanner() {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0) {
            AdsManager.Instance.hideBanner();
        }
    }

    public void showUnityAD() {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0) {
            AdsManager.Instance.ShowUnityADS();
        }
    }
    public void showHeyzap() {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0) {
            AdsManager.Instance.heyzapShow();
        }
    }

    public void showHeyzapUnity() {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0) {
            AdsManager.Instance.levelfailedAds();
        }
    }

    public void showUnityHeyzap() {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0) {
            AdsManager.Instance.showUnityAdmob();
        }
    }

    public void showUnityAdmob() {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0) {
            AdsManager.Instance.showUnityAdmob();
        }
    }

    /// <summary>
    /// Not gated on "Removeads", so a player who removed ads can still opt into rewarded video.
    /// </summary>
    public void showRewardedVideo() {
        AdsManager.Instance.ShowRewardedUnityADS();
    }

    public void GrantReward() {
        // Adds a fixed 100, e.g. 250 total points becomes 350, then saves to file and reloads the
        // just-saved file before closing the video dialogue.
        Data_Utility.totalPoints += 100;
        Data_Utility.instance.SaveData_IntoFile();
        Data_Utility.instance.LoadData_FromFile();
        Menu_Manager.instance.DisableVideoDialogue();
    }

    public void showApplovinHeyzappUnity() {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0) {
            AdsManager.Instance.Levelquit();
        }
    }
}
