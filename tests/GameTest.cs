using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as the start does, in a save folder of its own, and reads what a player
/// would see: objects, texts, sprites, and the log of the sound, ad, store and share stand-ins.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());

	protected GameTest()
	{
		Scenes.Register();
		Application.persistentDataPath = folder;
		Console.SetOut(output);
		Restart();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(folder, true);
		Assert.DoesNotContain("Exception", Log);
	}

	/// <summary>A new process: the statics of the last one are gone, the save folder stays.</summary>
	protected void Restart()
	{
		Menu_Manager.isShowAdOnce = true;
		Menu_Manager.isShowMenuAfterTutorial = false;
		Engine.Boot();
	}

	protected string Log { get { return output.ToString(); } }
	protected int Count(string line) { return Log.Split('\n').Count(l => l.TrimEnd() == line); }
	protected void ClearLog() { output.GetStringBuilder().Clear(); }
	protected void Run(params string[] commands) { foreach (string c in commands) Program.Execute(c); }
	protected static GameObject Obj(string name) { return Engine.Objects.Last(go => go.name == name); }
	protected static bool Shown(string name) { return Obj(name).activeInHierarchy; }
	protected static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
	protected static string Sprite(string name) { return Obj(name).GetComponent<Image>().sprite.name; }
	protected static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

	protected void Menu() { Run("wait 6"); }
	protected void Modes() { Run("wait 6", "Menu_Manager.play", "wait 4.5"); }

	protected void Practice() { Modes(); Run("ModesPanel.ShootingPractice", "wait 2.5"); }

	protected void Mission(int number)
	{
		Modes();
		Data_Utility.mission[number] = 1;
		Run("ModesPanel.CareerMode", "CareerMissionHandling.LoadMission " + number, "wait 2.5");
	}

	protected void FreeKick(int match)
	{
		Modes();
		Run("ModesPanel.FreeKick", "FreeKickMissionHandling.LoadMission " + match, "wait 6.5");
	}
}
