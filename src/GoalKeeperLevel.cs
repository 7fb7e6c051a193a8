using UnityEngine;

public class GoalKeeperLevel : MonoBehaviour {

	public static GoalKeeperLevel share;
	/// <summary>
	/// The level the keeper plays at; it rises with each practice level-up.
	/// </summary>
	public int level;

	void Awake () {
		share = this;
	}

	public void setLevel (int lvl) {
		level = lvl;
	}
}
