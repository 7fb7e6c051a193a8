using UnityEngine;

/// <summary>
/// A team's flag, one sprite per country.
/// </summary>
public class FlagAnimator : MonoBehaviour {

	public Sprite[] flags;
	public string clipName = "FlagWave";

	/// <summary>
	/// Shows the country's flag and starts it waving.
	/// </summary>
	public void StartFlagAnimation (int country) {
		GetComponent<SpriteRenderer>().sprite = flags[country];
		GetComponent<Animation>().Play(clipName);
	}
}
