using UnityEngine;

public class DemoShoot : MonoBehaviour {

	public static DemoShoot share;
	public Transform ball;

	void Awake () {
		share = this;
	}

	/// <summary>
	/// Puts the ball back at Shoot's BallPositionX/BallPositionZ for the next kick. The finger
	/// steers it only when canControlBall is true: not while a replay plays, again after it.
	/// </summary>
	public void Reset (bool canControlBall) {
		ball.position = new Vector3(Shoot.share.BallPositionX, ball.position.y, Shoot.share.BallPositionZ);
		Shoot.share._isShoot_Ball = false;
		Shoot.share._canControlBall = canControlBall;
	}
}
