using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes afresh and drives them as the example's commands do.</summary>
static class Play
{
	/// <summary>A new run on scene n, after `before` (PlayerPrefs); a level is entered from the menu, as in the game, so the menu's UnityAds stays on.</summary>
	public static void Scene(int n, Action before = null)
	{
		Engine.Reset();
		Engine.buildScene = Scenes.Build;
		GameConstants.sceneToLoad = 1;
		LoadingTimer.iterator = 0;
		creatingPrefab.localSpriteCount = creatingPrefab.Prefabcount = 0;
		PlayerPrefs.SetInt("CharacterSelected", 1);
		if (before != null) before();
		if (n > 2 && n < 17) { Engine.LoadLevel(1); Engine.Frame(); }
		Engine.LoadLevel(n);
		Engine.Frame();
	}

	/// <summary>Scene n after the 7 s in which the character walks to the bus.</summary>
	public static void Level(int n, Action before = null)
	{
		Scene(n, before);
		Wait(7.1f);
	}

	public static void Wait(float seconds) { Engine.Run(seconds); }

	/// <summary>Active or not.</summary>
	public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name); }

	public static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

	public static void Press(string name, string method, object argument = null) { GameObject.Find(name).SendMessage(method, argument); }

	/// <summary>What the game prints while the action runs.</summary>
	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	public static int Count(string text, string part) { return text.Split(new[] { part }, StringSplitOptions.None).Length - 1; }
}
