/*
 * Moves the goalkeeper camera when the ball enters one of the trigger zones named LeftPos,
 * RightPos or CenterPos before the shot. The camera copies the position and rotation of a marker
 * transform.
 */
using UnityEngine;

public class GoalKeeperCamPosition : MonoBehaviour {

	public Transform CameraGoalKeeper;
	public Transform CameraLeftPos;
	public Transform CameraCenterPos;
	public Transform CameraRightPos;	

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag.Equals("Ball") && Shoot.share._isShoot_Ball == false){
			if(gameObject.name.Equals("LeftPos")){

				// The sides are mirrored: the left zone uses the right marker, and the right zone
				// uses the left one.
				CameraGoalKeeper.position = CameraRightPos.position;
				CameraGoalKeeper.rotation = CameraRightPos.rotation;
				
			}else if(gameObject.name.Equals("RightPos")){
						
				CameraGoalKeeper.position = CameraLeftPos.position;
				CameraGoalKeeper.rotation = CameraLeftPos.rotation;
				
			}else if(gameObject.name.Equals("CenterPos")){
				
				CameraGoalKeeper.position = CameraCenterPos.position;
				CameraGoalKeeper.rotation = CameraCenterPos.rotation;
				
			}
		}
	}
}
