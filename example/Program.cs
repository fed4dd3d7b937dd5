// The start: a console host doing Unity's part for the game's scripts. It builds the scene that
// Application.LoadLevel names (Menus first), starts it, and then reads commands from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Example
{
	public static void Main()
	{
		Load("Menus");
		string line;
		while ((line = Console.ReadLine()) != null)
			Command(line);
	}

	/// <summary>Ends the current scene and starts the named one.</summary>
	public static void Load(string scene)
	{
		Host.Clear();
		Application.levelToLoad = null;
		if (scene == "LoadingScene")
			Scenes.Gameplay();
		else
			Scenes.Menus();
		Host.StartScene();
	}

	/// <summary>One command: "object method [argument]", "wait seconds", "set Class.field value" or "show".</summary>
	public static void Command(string line)
	{
		string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			if (words.Length == 0)
				return;
			GameObject target = GameObject.Find(words[0]);
			if (words[0] == "show")
				Show();
			else if (words[0] == "wait")
				Host.Step(double.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] == "set")
				Set(words[1], words[2]);
			else if (target == null)
				Console.WriteLine("no active object " + words[0]);
			else
				target.SendMessage(words[1], words.Skip(2).ToArray());
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + (e.InnerException ?? e).Message);
		}
		if (Application.levelToLoad != null)
			Load(Application.levelToLoad);
	}

	static void Set(string target, string value)
	{
		int dot = target.LastIndexOf('.');
		FieldInfo field = typeof(Constants).Assembly.GetType(target.Substring(0, dot)).GetField(target.Substring(dot + 1));
		field.SetValue(null, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, value) : Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
	}

	static void Show()
	{
		foreach (GameObject go in Host.objects.Where(o => o.activeInHierarchy))
		{
			TextMesh text = go.GetComponent<TextMesh>();
			tk2dSprite sprite = go.GetComponent<tk2dSprite>();
			Console.WriteLine(go.name + " at " + go.transform.position + " scale " + go.transform.localScale
				+ (text != null ? " text \"" + text.text + "\"" : "") + (sprite != null ? " sprite " + sprite.spriteId : ""));
		}
	}
}
