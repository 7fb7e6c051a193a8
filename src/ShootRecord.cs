using UnityEngine;

/// <summary>
/// The recorded shot: where the ball stood for it, and whether it is being replayed.
/// </summary>
public class ShootRecord : MonoBehaviour {

	public static ShootRecord share;
	public bool shouldReplay;
	public Vector3 posBallReplay;

	void Awake () {
		share = this;
	}
}
