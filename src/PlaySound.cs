/*
 * Central audio hub. On Start it stores itself in the static instance, then starts or pauses two
 * groups of sources according to the music and sound flags in Data_Utility. It also sets the
 * global listener volume to 1. The effect methods check the sound flag and a non-null clip before
 * playing. Most of them spawn one-shot clips at the main camera's position, so main_camera must be
 * assigned.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
[RequireComponent (typeof(AudioSource))]
public class PlaySound : MonoBehaviour {
	public AudioSource[] awakeAudioSources;
	public AudioSource[] awakeSoundSources;

	public AudioClip buttonClickSound;
	public AudioClip levelUpClip;
	public AudioClip levelFailedClip;
	public AudioClip levelCompleteClip;
	public AudioClip whistleClip;
	public AudioClip coinClip;

	/// <summary>
	/// Assigned only in Start, so it is null until some instance has started; a later instance
	/// overwrites it.
	/// </summary>
	public static PlaySound instance;

	public GameObject main_camera;
	public GameObject camera2d;	
	void Start()
	{
		instance=this;
		BgMusicCheck();
		soundCheck();
		AudioListener.volume=1;
	}

	/// <summary>
	/// With loop true, the clip argument is ignored and the source's own clip plays through Play.
	/// Otherwise a passed clip takes precedence over audioSrc.clip, and nothing plays if both are
	/// null.
	/// </summary>
	public static void PlayEffect (AudioSource audioSrc, AudioClip clip=null, float volume = 1F, bool loop=false)
	{
		if (Data_Utility.soundStatus) {
			
			if (loop) {
				audioSrc.Play ();
			

			} else if (clip) {
				audioSrc.PlayOneShot (clip,volume);
			} else if (audioSrc.clip) {
				audioSrc.PlayOneShot (audioSrc.clip,volume);	
			} 
		}
	}
	public static void PlayOneShot (AudioSource audioSrc, AudioClip clip=null, float volume = 1F, bool loop=false)
	{
		PlayEffect (audioSrc, clip, volume, loop);
	}


	public void PlayClipAtPoint (AudioClip clip,Vector3 position,float volume=1F){
		if(Data_Utility.soundStatus && clip){
			AudioSource.PlayClipAtPoint (clip, position, volume);
		}
	}

	/// <summary>
	/// Call again after musicStatus changes; null array entries are skipped.
	/// </summary>
	public  void BgMusicCheck()
	{
		if (Data_Utility.musicStatus) {
			for (int i = 0; i < awakeAudioSources.Length; i++) {
				if (awakeAudioSources [i])
					awakeAudioSources [i].Play ();
			}
		} else {
			for (int i = 0; i < awakeAudioSources.Length; i++) {
				if (awakeAudioSources [i])
					awakeAudioSources [i].Pause ();
			}
		}
	}
			
	public  void soundCheck()
	{
		if (Data_Utility.soundStatus) {
			for (int i = 0; i < awakeSoundSources.Length; i++) {
				if (awakeSoundSources [i])
					awakeSoundSources [i].Play ();
			}
		} else {
			for (int i = 0; i < awakeSoundSources.Length; i++) {
				if (awakeSoundSources [i])
					awakeSoundSources [i].Pause ();
			}
		}
	}


	/// <summary>
	/// Pauses whatever the soundStatus value; soundCheck plays them again when sound is on.
	/// </summary>
	public void PauseCrowdMusic(){
		for (int i = 0; i < awakeSoundSources.Length; i++) {
			if (awakeSoundSources [i])
				awakeSoundSources [i].Pause ();
		}
	}
	public void PauseBgMusic(){
		for (int i = 0; i < awakeAudioSources.Length; i++) {
			if (awakeAudioSources [i])
				awakeAudioSources [i].Pause ();
		}
	}


	public void PlayButtonSound()
	{
		if(Data_Utility.soundStatus&& buttonClickSound)
		{
			AudioSource.PlayClipAtPoint (buttonClickSound, main_camera.transform.position,1);

		}
	}


	public void PlaylevelFailedClip()
	{
		if(Data_Utility.soundStatus&& levelFailedClip)
		{
			AudioSource.PlayClipAtPoint (levelFailedClip, main_camera.transform.position,1);
		}
	}
		

	public void PlaylevelCompleteClip()
	{
 
		if (Data_Utility.soundStatus) {
			// Only the scenes "1.Shoot" and "2.GKPlayer" play this clip. In "1.Shoot" it plays at
			// camera2d and enables that object's AudioListener. The return skips the second scene
			// check.
			if (levelCompleteClip && SceneManager.GetActiveScene ().name == "1.Shoot" && camera2d) {
				AudioSource.PlayClipAtPoint (levelCompleteClip, camera2d.transform.position, 1);
				camera2d.transform.GetComponent<AudioListener> ().enabled = true;
				return;
			}
			if(levelCompleteClip && SceneManager.GetActiveScene ().name == "2.GKPlayer"){
				AudioSource.PlayClipAtPoint (levelCompleteClip, main_camera.transform.position, 1);
				return;
			}
		}
	}


	public void PlayLevelUpClip()
	{
		if(Data_Utility.soundStatus&& levelUpClip)
		{
			AudioSource.PlayClipAtPoint (levelUpClip, main_camera.transform.position,1);
		}

	}

	public void PlaywhistleClip()
	{
		if(Data_Utility.soundStatus&& whistleClip)
		{
			// Played at 0.2 volume, quieter than the other one-shot clips at 1.
			AudioSource.PlayClipAtPoint (whistleClip, main_camera.transform.position,0.2f);
		}
	}

	public void PlaycoinClip(){
		if(Data_Utility.soundStatus&& coinClip)
		{
			AudioSource.PlayClipAtPoint (coinClip, main_camera.transform.position,1);
		}
	}
}
