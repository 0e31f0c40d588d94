using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: does the engine's part of loading the play level and running its frames, from lines
/// of standard input: FRAMES [KEY ...] [Fire] [Reload] [Click X Y] [Set PREF VALUE].
/// After each line it prints what happened.
/// </summary>
public static class Program
{
	static int soundsShown;

	public static void Main()
	{
		Start();
		for (string line; (line = Console.ReadLine()) != null;)
			if (line.Trim().Length > 0 && Play(line))
				Console.Write(Status());
	}

	/// <summary>Level 0 is an empty scene (the code holds no main menu), level 1 the play level; loads level 1 and runs its first frame.</summary>
	public static void Start()
	{
		Host.Levels.Clear();
		Host.Levels.Add(() => { });
		Host.Levels.Add(PlayLevel.Build);
		Application.LoadLevel(1);
		Host.Hold(new KeyCode[0]);
		Host.RunFrame();
		soundsShown = Host.Sounds.Count;
	}

	/// <summary>Runs one input line; a line it can't read is reported on standard error and skipped.</summary>
	public static bool Play(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var keys = new List<KeyCode>();
		var prefs = new List<(string key, int value)>();
		bool fire = false, reload = false;
		(float x, float y)? click = null;
		if (words.Length == 0 || !int.TryParse(words[0], out int frames) || frames < 1)
			return Skip(line);
		for (int i = 1; i < words.Length; i++)
		{
			if (words[i] == "Fire")
				fire = true;
			else if (words[i] == "Reload")
				reload = true;
			else if (words[i] == "Click" && i + 2 < words.Length && float.TryParse(words[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
				&& float.TryParse(words[i + 2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
			{
				click = (x, y);
				i += 2;
			}
			else if (words[i] == "Set" && i + 2 < words.Length && int.TryParse(words[i + 2], out int value))
			{
				prefs.Add((words[i + 1], value));
				i += 2;
			}
			else if (Enum.GetNames<KeyCode>().Contains(words[i]))
				keys.Add(Enum.Parse<KeyCode>(words[i]));
			else
				return Skip(line);
		}
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt(key, value);
		GunJS gun = Gun();
		if (gun)
		{
			if (reload)
				gun.Reload();
			gun.SetTriggerState(fire);
		}
		Host.Hold(keys);
		if (click is var (clickX, clickY))
			Host.Click(clickX, clickY);
		for (int frame = 0; frame < frames; frame++)
			Host.RunFrame();
		return true;
	}

	static bool Skip(string line)
	{
		Console.Error.WriteLine("skipped, not FRAMES [KEY ...] [Fire] [Reload] [Click X Y] [Set PREF VALUE]: " + line);
		return false;
	}

	static GunJS Gun() => GameObject.Find("Gun")?.GetComponent<GunJS>();

	/// <summary>Time, level, the truck and the match, each active object, the sounds since the last status, and the last frame's GUI.</summary>
	public static string Status()
	{
		var text = new StringBuilder();
		GameObject truck = GameObject.Find("L200-FBX");
		text.AppendLine(FormattableString.Invariant($"--- time {Time.time:F2}  level {Application.loadedLevel}  time scale {Time.timeScale}"));
		if (truck)
			text.AppendLine(FormattableString.Invariant($"truck {truck.transform.position}  health {GameController.playerHealth}  score {GameController.Score}  ammo {Gun()?.bulletCount}  paused {GameController.isPause}  game over {GameController.isPlayerDestroyed}"));
		foreach (GameObject g in Host.Scene)
		{
			text.Append($"  {g.name} {g.transform.position}");
			var animator = g.GetComponent<Animator>();
			if (animator && animator.bools.Count + animator.triggers.Count > 0)
				text.Append("  animator: " + string.Join(" ", animator.bools.Select(b => $"{b.Key}={b.Value}").Concat(animator.triggers.Select(t => t + "!"))));
			var animation = g.GetComponent<Animation>();
			if (animation && animation.Playing.Any())
				text.Append("  playing: " + string.Join(" ", animation.Playing));
			text.AppendLine();
		}
		text.AppendLine("sounds: " + string.Join(", ", Host.Sounds.Skip(soundsShown)));
		soundsShown = Host.Sounds.Count;
		text.AppendLine("gui: " + string.Join("; ", Host.Gui.Select(e => $"{e.name} {e.rect}")));
		return text.ToString();
	}
}
