using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps global state (scene, time, prefs), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program's own play level and drives it with the program's own input lines.</summary>
static class Game
{
	/// <summary>
	/// A fresh play level, 0.1 s in: the gun's first shot needs Time.time to reach its shot
	/// interval, and tests run in any order.
	/// </summary>
	public static void Begin()
	{
		PlayerPrefs.DeleteAll();
		Program.Start();
		Play("6");
	}

	public static void Play(params string[] lines)
	{
		foreach (string line in lines)
			Assert.True(Program.Play(line), line);
	}

	/// <summary>What the scripts print while the lines run.</summary>
	public static string Printed(params string[] lines)
	{
		TextWriter console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			Play(lines);
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	public static GameObject Find(string name) => GameObject.Find(name);

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	public static int Count(string name) => Host.Scene.Count(g => g.name == name);

	public static Vector3 Position(string name) => GameObject.Find(name).transform.position;

	public static GunJS Gun => Get<GunJS>("Gun");

	public static bool Drawn(string texture) => Host.Gui.Any(e => e.name == texture);

	/// <summary>Puts the zombie 5 units ahead of the truck, in its attack range.</summary>
	public static void ZombieInRange() => Find("Zombie").transform.position = new Vector3(0, 0, 5);
}
