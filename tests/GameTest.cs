using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a new player, with the game's static play state cleared, and drives
/// the example's scenes with the example's own commands.</summary>
public abstract class GameTest
{
	StringWriter output = new StringWriter();

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		foreach (Type type in new[] { typeof(Constants), typeof(LMC) })
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral))
				field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		Time.timeScale = 1;
		Console.SetOut(output);
	}

	protected string Output { get { return output.ToString(); } }

	protected void Run(string scene, params string[] commands)
	{
		Example.Load(scene);
		Then(commands);
	}

	protected void Then(params string[] commands)
	{
		foreach (string command in commands)
			Example.Command(command);
	}

	/// <summary>The gameplay scene with the player moved in and the enemies spawned.</summary>
	protected void StartGameplay()
	{
		Run("LoadingScene", "LevelSwitchHandler MovePlayer", "wait 3");
	}

	protected void CompleteLevel()
	{
		StartGameplay();
		Then("set LMC.g_enemiesKilled 3", "wait 0.1");
	}

	protected static GameObject Find(string name) { return Host.objects.First(o => o.name == name); }
	protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
	protected static string Text(string name) { return Get<TextMesh>(name).text; }
	protected static bool Active(string name) { return Find(name).activeSelf; }
}
