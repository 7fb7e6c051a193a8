// Stand-in for the Unity engine, written for this project: not Unity's code.
// The UI components the scripts set: nothing is drawn, the host prints them.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Button : Behaviour { }
}
