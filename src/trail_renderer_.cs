/*
 * Draws a finger trail during gameplay. While the ball can be controlled and a touch moves, the
 * object follows the pointer on a plane facing the camera and its trail is shown. When the touch
 * ends, the trail is cleared. Outside that state, the trail time is restored and the object is
 * moved to a layer that is not drawn.
 */
using UnityEngine;

public class trail_renderer_ : MonoBehaviour {
    public Camera cam_;
	private TrailRenderer t_renderer;
	private float time_;
	private Rect top_rect, bottom_rect;
	private Plane obj_plane;
	private GameObject rendered_Obj;
	// Use this for initialization
	void Start () {
		t_renderer = GetComponent<TrailRenderer>();
		// Keeps the configured trail time so it can be restored after it is set to zero.
		time_ = GetComponent<TrailRenderer>().time;
		top_rect = new Rect (0, Screen.height*0.0006f, Screen.width, Screen.height * 0.15f);
		bottom_rect = new Rect (0, Screen.height* 0.87f, Screen.width, Screen.height * 0.13f);
		rendered_Obj = t_renderer.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0 && Game_manager.shared.current_Status == Game_manager.Game_status.Game_Play && Shoot.share._canControlBall)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				rendered_Obj.layer = LayerMask.NameToLayer("UI");
				t_renderer.enabled = true;
				// The plane passes through the current position and faces the camera, so the trail
				// keeps the same depth while it follows the pointer.
				obj_plane = new Plane(cam_.transform.forward * -1, transform.position);
				Ray mRay = cam_.ScreenPointToRay(Input.mousePosition);
				float enter;
				if(obj_plane.Raycast(mRay, out enter))
				{
					transform.position = mRay.GetPoint(enter);
				}
			}
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// A time of zero makes the existing trail points expire at once.
				t_renderer.time = 0;
				t_renderer.enabled = false;
			} 
		}
		else
		{
		 	t_renderer.time = time_;
			rendered_Obj.layer = LayerMask.NameToLayer("notRendered");
		}

	}
}
