// Stand-in for the Unity engine API (Unity cannot run here): keys, the immediate-mode GUI and the
// screen. Keys are held and clicks made by the host; the GUI draws nothing but lists what was drawn.
using System;

namespace UnityEngine
{
	public enum KeyCode { Space, LeftShift, Escape, W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input
	{
		public static bool GetKey(KeyCode key) => Host.held.Contains(key);

		/// <summary>True on the first frame the key is held.</summary>
		public static bool GetKeyDown(KeyCode key) => GetKey(key) && !Host.heldBefore.Contains(key);

		public static bool GetButton(string buttonName) => buttonName == "Jump" && GetKey(KeyCode.Space);

		/// <summary>-1, 0 or 1: "Horizontal" from A/D and the left/right arrows, "Vertical" from S/W and down/up.</summary>
		public static float GetAxis(string axisName)
		{
			if (axisName == "Horizontal")
				return Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow);
			if (axisName == "Vertical")
				return Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow);
			return 0;
		}

		static float Axis(KeyCode key, KeyCode arrow) => GetKey(key) || GetKey(arrow) ? 1 : 0;
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture image) => Host.Gui.Add((image?.name, position));

		/// <summary>True when the host's click of this frame falls inside it.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Host.Gui.Add(("Button", position));
			return Host.click is var (x, y) && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	/// <summary>Screen pixels, origin top left.</summary>
	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString() => FormattableString.Invariant($"({x:F0}, {y:F0}, {width:F0}, {height:F0})");
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red => new Color(1, 0, 0, 1);
		public static Color green => new Color(0, 1, 0, 1);
	}
}
