using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Records the keeper's position every frame, keeping the last maxFrames, and plays them back in
/// order during a replay.
/// </summary>
public class GoalKeeperRecord : MonoBehaviour {

	public static GoalKeeperRecord share;
	public Transform goalKeeper;
	public int maxFrames = 700;
	List<Vector3> positions = new List<Vector3>();
	int replayFrame = -1;

	void Awake () {
		share = this;
	}

	void Update () {
		if(replayFrame < 0){
			positions.Add(goalKeeper.position);
			if(positions.Count > maxFrames){
				positions.RemoveAt(0);
			}
		}else if(replayFrame < positions.Count){
			goalKeeper.position = positions[replayFrame];
			replayFrame++;
		}
	}

	public void Replay () {
		replayFrame = 0;
	}

	public void StopReplay () {
		replayFrame = -1;
	}
}
