// Stand-in for the Unity engine API (Unity cannot run here): time, saved prefs, levels, the
// handheld activity indicator, logging, random numbers, and the enums and attributes the scripts name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Frames are 1/60 s of game time, scaled by timeScale.</summary>
	public static class Time
	{
		internal static double now;
		public static float time => (float)now;
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	/// <summary>Ints kept in memory for the whole run, across level loads.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) => ints[key] = value;

		public static void DeleteAll() => ints.Clear();
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>At the end of the frame, every scene object goes and level index of Host.Levels is built.</summary>
		public static void LoadLevel(int index) => Host.pendingLevel = index;
	}

	public static class Handheld
	{
		public static AndroidActivityIndicatorStyle indicatorStyle; // host's side
		public static bool indicatorStarted; // host's side

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => indicatorStyle = style;

		public static void StartActivityIndicator() => indicatorStarted = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		// Lines and rays show only in the editor's Scene view, so nothing is drawn here.
		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random(0);

		/// <summary>min to max - 1.</summary>
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Mathf
	{
		public static float Min(float a, float b) => Math.Min(a, b);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public enum WrapMode { Default, Once, Loop, ClampForever }

	public enum PlayMode { StopSameLayer, StopAll }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionY = 4, FreezeRotationX = 16, FreezeRotationZ = 64, FreezeAll = 126 }

	public enum AndroidActivityIndicatorStyle { Large }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type requiredComponent) => type = requiredComponent;
	}
}
