// The start: plays the part of Unity's player for the game's scripts. It loads scene 0, then reads
// commands, one a line, and prints what each changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	const float Step = 0.02f;
	static readonly List<string> lines = new List<string>();

	public static void Main()
	{
		Start();
		Console.WriteLine("commands: click METHOD [ARG], touch TAG [N], key KEY, wait SECONDS");
		lines.ForEach(Console.WriteLine);
		string command;
		while (!Engine.QuitRequested && (command = Console.ReadLine()) != null)
		{
			try
			{
				Run(command);
			}
			catch (Exception e)
			{
				lines.Add(e.GetType().Name + ": " + e.Message);
			}
			lines.ForEach(Console.WriteLine);
		}
	}

	public static void Start()
	{
		Engine.Output = lines.Add;
		Engine.Start(("MainMenu", Scenes.MainMenu), ("GamePlay", Scenes.GamePlay));
		Wait(Step);
	}

	/// <summary>Carries out one command and gives the lines that it printed.</summary>
	public static List<string> Run(string command)
	{
		lines.Clear();
		var active = Engine.Objects.ToDictionary(o => o, o => o.activeSelf);
		var texts = Engine.Objects.Where(o => o.GetComponent<Text>() != null).ToDictionary(o => o, o => o.GetComponent<Text>().text);
		var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case "click":
				Click(words[1], words.Skip(2).FirstOrDefault());
				break;
			case "touch":
				Touch(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
				break;
			case "key":
				Engine.Press(Enum.Parse<KeyCode>(words[1], true));
				Wait(2 * Step);
				break;
			case "wait":
				Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case null:
				break;
			default:
				lines.Add("unknown command: " + command);
				break;
		}
		foreach (var o in Engine.Objects)
		{
			if (active.TryGetValue(o, out var was) && was != o.activeSelf)
				lines.Add((o.activeSelf ? "+ " : "- ") + o.name);
			if (texts.TryGetValue(o, out var text) && text != o.GetComponent<Text>().text)
				lines.Add(o.name + ": " + o.GetComponent<Text>().text);
		}
		return lines;
	}

	static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
			Engine.Frame(Step);
	}

	/// <summary>A UI button: the public method on the first active script that has it.</summary>
	static void Click(string method, string arg)
	{
		const BindingFlags declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
		var script = Engine.Scripts.FirstOrDefault(s => s.isActiveAndEnabled && s.GetType().GetMethod(method, declared) != null);
		if (script == null)
		{
			lines.Add("no active script has " + method);
			return;
		}
		Engine.Send(script, method, script.GetType().GetMethod(method, declared).GetParameters().Length == 1 ? new object[] { arg } : new object[0]);
		Wait(Step);
	}

	/// <summary>The car meets the next active objects with the tag.</summary>
	static void Touch(string tag, int count)
	{
		var others = Engine.Objects.Where(o => o.activeInHierarchy && o.CompareTag(tag)).Take(count).ToList();
		if (others.Count == 0)
		{
			lines.Add("no active object tagged " + tag);
			return;
		}
		others.ForEach(Engine.Touch);
		Wait(Step);
	}
}
