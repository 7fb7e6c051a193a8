using UnityEngine;

/// <summary>
/// The kick's state that the match scripts read and set: whether shooting is allowed, whether the
/// ball is in flight, whether the finger still steers it, and where the ball is placed for a kick.
/// </summary>
public class Shoot : MonoBehaviour {

	public static Shoot share;
	public bool _isShooting;
	public bool _isShoot_Ball;
	public bool _canControlBall = true;
	public float BallPositionX;
	public float BallPositionZ;

	void Awake () {
		share = this;
	}
}
