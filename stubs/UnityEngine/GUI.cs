// A stand-in for the Unity engine (not the real one): immediate-mode GUI that records what a frame
// draws and answers the host's clicks and typed text.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static List<string> drawn = new List<string> ();
		public static List<string> clicked = new List<string> ();
		public static string typed;

		public static void Label (Rect position, string text) { drawn.Add ("label " + text); }

		public static bool Button (Rect position, string text)
		{
			drawn.Add ("button " + text);
			return clicked.Contains (text);
		}

		public static string TextField (Rect position, string text)
		{
			text = typed ?? text;
			drawn.Add ("field " + text);
			return text;
		}

		public static void DrawTexture (Rect position, Texture2D image) { drawn.Add ("texture " + position.width + "x" + position.height); }
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle (), label = new GUIStyle ();
	}

	public class GUIStyle
	{
		public int fontSize;

		public Vector2 CalcSize (GUIContent content) => new Vector2 (content.text.Length * fontSize / 2f, fontSize);
	}

	public class GUIContent
	{
		public string text;

		public GUIContent (string text) { this.text = text; }
	}
}
