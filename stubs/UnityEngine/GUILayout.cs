// Stand-in for UnityEngine's GUILayout: nothing is drawn; the host reads what was shown and presses or types for the next GUI pass.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUILayout
	{
		private static List<string> _shown = new List<string>();
		private static string _nextPress;
		private static string _nextText;
		private static string _press;
		private static string _text;

		// Labels and buttons drawn in the last GUI pass, in order.
		public static IReadOnlyList<string> Shown
		{
			get { return _shown; }
		}

		// The button with this label returns true once in the next GUI pass.
		public static void Press(string label)
		{
			_nextPress = label;
		}

		// The next GUI pass's text field returns this text.
		public static void Type(string text)
		{
			_nextText = text;
		}

		public static void Label(string text)
		{
			_shown.Add(text);
		}

		public static bool Button(string text)
		{
			_shown.Add(text);
			if (text != _press)
			{
				return false;
			}
			_press = null;
			return true;
		}

		public static string TextField(string text, params GUILayoutOption[] options)
		{
			return _text ?? text;
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption();
		}

		internal static void BeginGUI()
		{
			_shown = new List<string>();
			_press = _nextPress;
			_text = _nextText;
			_nextPress = null;
			_nextText = null;
		}
	}
}
