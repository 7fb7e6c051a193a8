using UnityEngine;

/// <summary>
/// The player's keeper controls: the buttons that send the keeper flying left or right.
/// </summary>
public class GKHorizontalFlyDebug : MonoBehaviour {

	public static GKHorizontalFlyDebug share;
	public GameObject _buttonGKLeft;
	public GameObject _buttonGKRight;

	void Awake () {
		share = this;
	}
}
