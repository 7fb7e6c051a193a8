/*
 * Replays a recorded shot. Replay restores the recorded ball X and Z and resets the demo shot,
 * then after one second moves the camera and starts the shot and goalkeeper replays. StopReplay
 * reverses this.
 */
using UnityEngine;
using System.Collections;

public class RecordDebug : MonoBehaviour {

    public void Replay() {
        Shoot.share.BallPositionX = ShootRecord.share.posBallReplay.x;
        Shoot.share.BallPositionZ = ShootRecord.share.posBallReplay.z;
        DemoShoot.share.Reset(false);
        StartCoroutine(_Replay());
    }
    IEnumerator _Replay() {
        yield return new WaitForSeconds(1f);
        CameraManager.share.MoveCameraWhenShoot();
        ShootRecord.share.shouldReplay = true;
        GoalKeeperRecord.share.Replay();
    }
    public void StopReplay() {
        // Cancels a pending _Replay, so stopping within the first second keeps the replay from
        // starting afterwards.
        StopAllCoroutines();
        ShootRecord.share.shouldReplay = false;
        GoalKeeperRecord.share.StopReplay();
        DemoShoot.share.Reset(true);
    }
}
