using UnityEngine;

public class CameraManager : MonoBehaviour {

	public static CameraManager share;
	public Transform gameCamera;
	public Transform shootView;

	void Awake () {
		share = this;
	}

	/// <summary>
	/// Moves the game camera to its shooting view, from where it watches the kick.
	/// </summary>
	public void MoveCameraWhenShoot () {
		gameCamera.position = shootView.position;
		gameCamera.rotation = shootView.rotation;
	}
}
