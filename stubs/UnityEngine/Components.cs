// Stand-in for the Unity engine, written for this project: not Unity's code.
// Audio, animation, cameras, renderers, colliders and art. Nothing plays or draws: art is a named
// placeholder, and sound is a log line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class Texture : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture t) ? t : null; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { Debug.Log("Sound: " + clip.name); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { Debug.Log("Sound: " + clip.name); }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Animation : Behaviour
	{
		string playing;
		public bool Play(string animation) { playing = animation; return true; }
		public bool IsPlaying(string name) { return enabled && playing == name; }
	}

	public class Animator : Behaviour { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>A ray from the camera through the screen point, for a pinhole of fieldOfView.</summary>
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
			float x = (pos.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height;
			float y = (pos.y / Screen.height * 2 - 1) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TrailRenderer : Renderer
	{
		public float time = 5;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Collider : Component { }
}
