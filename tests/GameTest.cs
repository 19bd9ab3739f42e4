using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's own scenes with the example's commands.</summary>
public abstract class GameTest
{
	protected static List<string> Do(params string[] commands) =>
		commands.SelectMany(c => Program.Run(c).ToList()).ToList();

	/// <summary>The game as a new player starts it: nothing saved but the coins, sound on, the menu open.</summary>
	protected static void Open(int dollars = 0)
	{
		PlayerPrefs.SetInt("dollars", dollars);
		PlayerPrefs.SetInt("levels", 0);
		MainMenu.isNext = false;
		AudioListener.volume = 1;
		Program.Start();
	}

	/// <summary>Level n opened from the menu, its intro closed by the player.</summary>
	protected static void Play(int level, int dollars = 0)
	{
		Open(dollars);
		Do("click MenuSelection level" + level, "wait 4", "click ClosePanel");
	}

	protected static T Script<T>() where T : MonoBehaviour =>
		Engine.Scripts.OfType<T>().First(s => s.gameObject.activeInHierarchy);

	protected static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);
}
