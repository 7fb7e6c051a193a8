/*
 * Drives the game from standard input in place of a player: it registers the scenes, boots into
 * scene 0, then runs one command per line until input ends or the game asks to quit. Most commands
 * set input or invoke script code and then advance exactly one Engine.Frame, so the game reacts
 * before the next line is read. "wait" runs many frames, and "show" runs none. Any other first
 * word is read as "Type.Method" and invoked by reflection on the first active, enabled component
 * of that type, with the remaining words converted to its parameters.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does Unity's part. It loads the scenes, runs frames, and turns each line typed on
/// stdin into a click, a key, a touch or a trigger; "show" prints the screen.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Boot();
		string line;
		// Reading stops at end of input or once Execute reports that the game requested quit.
		while ((line = Console.ReadLine()) != null && Execute(line)) { }
	}

	/// <summary>Runs one command, then one frame (but for show and wait); false once the game quits.</summary>
	public static bool Execute(string line)
	{
		// RemoveEmptyEntries keeps doubled spaces from producing empty words, so a blank line
		// gives zero words and is skipped without running a frame.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return true;
		try
		{
			switch (word[0])
			{
				case "show": Show(); return true;
				// The argument uses invariant culture, so "0.5" parses as a half. Engine.Run
				// rounds seconds over 0.02, so "wait 1" runs 50 frames and no extra frame follows.
				case "wait": Engine.Run(float.Parse(word[1], CultureInfo.InvariantCulture)); break;
				case "key": Engine.PressKey(Enum.Parse<KeyCode>(word[1])); Engine.Frame(); break;
				case "touch":
					// "touch ended" needs no coordinates and reports position 0,0. Other phases
					// parse case-insensitively, so "touch moved 100 200" is accepted.
					if (word[1] == "ended") Engine.Touch(TouchPhase.Ended, 0, 0);
					else Engine.Touch(Enum.Parse<TouchPhase>(word[1], true), Number(word[2]), Number(word[3]));
					Engine.Frame();
					break;
				case "trigger":
					// Sends OnTriggerEnter to the first object with the collider of the second. An
					// unknown name makes Find throw ArgumentException, which lands in the "Not
					// understood" branch.
					Find(word[1]).SendMessage("OnTriggerEnter", Find(word[2]).GetComponent<Collider>());
					Engine.Frame();
					break;
				// Click returns false when nothing was invoked, and then no frame is run.
				default: if (Click(word)) Engine.Frame(); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			// Only parse, argument and index errors reach here, for example "key" with no second
			// word. Exceptions thrown inside invoked game code are logged by Engine.Guard instead.
			Console.WriteLine("Not understood: " + line);
		}
		// Checked after the frame, so a quit requested during that frame ends the loop at once.
		return !Application.quitRequested;
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? throw new ArgumentException(name);
	}

	/// <summary>Calls Type.method with the arguments on the active component of that type.</summary>
	static bool Click(string[] word)
	{
		string[] part = word[0].Split('.');
		// Exactly one dot is required. The type is looked up by name in the assembly that holds
		// Game_manager.
		Type type = part.Length == 2 ? typeof(Game_manager).Assembly.GetType(part[0]) : null;
		// Overloads are told apart only by parameter count, and the first match wins.
		// "Menu_Manager.X 3" looks for an X with one parameter.
		MethodInfo method = type?.GetMethods().FirstOrDefault(m => m.Name == part[1] && m.GetParameters().Length == word.Length - 1);
		// Objects are scanned in creation order. The `m &&` test drops objects that lack the
		// component, since GetComponent then yields null.
		MonoBehaviour target = method == null ? null : Engine.Objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent(type) as MonoBehaviour).FirstOrDefault(m => m && m.enabled);
		if (!target)
		{
			Console.WriteLine("No " + (method == null ? "method " : "active ") + word[0]);
			return false;
		}
		// Word i+1 is converted for parameter i, so extra or missing words have already failed the
		// count match above.
		object[] args = method.GetParameters().Select((p, i) => Argument(word[i + 1], p.ParameterType)).ToArray();
		// DoNotWrapExceptions lets Guard log the script's own exception rather than a
		// TargetInvocationException. Guard then returns null.
		object result = Engine.Guard(() => method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null));
		// A method that returns IEnumerator is run as a coroutine on the component it was found
		// on.
		if (result is IEnumerator routine) target.StartCoroutine(routine);
		return true;
	}

	static object Argument(string text, Type type)
	{
		// "1,2,3" becomes Vector3(1,2,3). For a Quaternion the three numbers are Euler angles in
		// degrees. Fewer than three numbers raises IndexOutOfRangeException.
		float[] n = type == typeof(Vector3) || type == typeof(Quaternion) ? text.Split(',').Select(Number).ToArray() : null;
		if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n[2]);
		if (type == typeof(Quaternion)) return Quaternion.Euler(n[0], n[1], n[2]);
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	/// <summary>The scene, then every active object under its parent with its text and sprite.</summary>
	public static void Show()
	{
		Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex + " " + SceneManager.GetActiveScene().name);
		foreach (GameObject go in Engine.Objects.Where(go => go.transform.parent == null)) Show(go.transform, "  ");
	}

	static void Show(Transform t, string indent)
	{
		GameObject go = t.gameObject;
		// An inactive object hides its whole subtree from the listing, even children that are
		// active themselves.
		if (!go.activeSelf) return;
		string line = indent + go.name;
		if (go.GetComponent<Text>()) line += " \"" + go.GetComponent<Text>().text + "\"";
		if (go.GetComponent<Image>() && go.GetComponent<Image>().sprite) line += " [" + go.GetComponent<Image>().sprite.name + "]";
		if (go.GetComponent<SpriteRenderer>() && go.GetComponent<SpriteRenderer>().sprite) line += " [" + go.GetComponent<SpriteRenderer>().sprite.name + "]";
		if (go.GetComponent<Slider>()) line += " value " + go.GetComponent<Slider>().value.ToString(CultureInfo.InvariantCulture);
		if (go.GetComponent<Button>() && !go.GetComponent<Button>().enabled) line += " (disabled)";
		if (go.GetComponent<Camera>()) line += " at " + t.position;
		// The trail is printed with its position only when its renderer is enabled and the object
		// sits in the UI layer.
		if (go.GetComponent<TrailRenderer>()) line += go.GetComponent<TrailRenderer>().enabled && go.layer == LayerMask.NameToLayer("UI") ? " trail at " + t.position : " trail hidden";
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
	}
}
