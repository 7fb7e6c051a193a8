/*
 * Spins its object about Z by -zSpeed degrees each frame while enabled, starting the loop in
 * OnEnable and stopping it in OnDisable.
 */
using UnityEngine;
using System.Collections;

public class LoadingAnimation: MonoBehaviour 
{
	bool isUpdate;
	public float zSpeed = 1f;

	#region Init
	void OnEnable () {
		isUpdate = true;
		StartCoroutine("_Update");
	}
	//
	#endregion

	//
	IEnumerator _Update () {

		while (isUpdate) {
			 transform.Rotate(0, 0, -zSpeed);
			yield return new WaitForSeconds(0f);
		}
	}
	//
	#region Disable
	void OnDisable () {

		isUpdate = false;
		StopCoroutine ("_Update");
	}
	#endregion
}
