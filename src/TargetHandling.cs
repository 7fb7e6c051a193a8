using UnityEngine;

/// <summary>
/// The practice targets are this object's children.
/// </summary>
public class TargetHandling : MonoBehaviour {

	/// <summary>
	/// Shows one random target and hides the rest.
	/// </summary>
	public void RandomEnableTarget () {
		int target = Random.Range(0, transform.childCount);
		for(int i = 0; i < transform.childCount; i++){
			transform.GetChild(i).gameObject.SetActive(i == target);
		}
	}
}
