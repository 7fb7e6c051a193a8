using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour 
{
	public string levelName = "0.Welcome";
	[Range(0,10)]
	public int loadingDelay = 3;
    // Use this for initialization
    void Start()
    {
		// Loads levelName after loadingDelay seconds, limited to 0–10 in the Inspector.
		Invoke("load_menu" , loadingDelay);
	}

	void load_menu()
	{
		SceneManager.LoadScene (levelName);
	}
}
