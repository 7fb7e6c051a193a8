/*
 * Loads a scene by build index after about two seconds of summed frame time, started either by
 * itself on enable when isSplash is set or by a call to LoadLevel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadingLevel : MonoBehaviour
{
	public bool isSplash;
	public int levelNumber=1;

	void OnEnable()
	{
		if(isSplash)
		{
			LoadLevel(levelNumber);
		}
	}
	public void LoadLevel(int levelNo)
	{
		levelNumber=levelNo;
		StartCoroutine("StartLoading");
	}
	IEnumerator StartLoading()
	{
		float k=0;
		while(k<2)
		{
			k+=Time.deltaTime;
			yield return new WaitForSeconds(0);
		}
		SceneManager.LoadScene(levelNumber);
	}
}
