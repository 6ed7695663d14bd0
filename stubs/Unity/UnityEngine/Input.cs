// Stand-in for UnityEngine.Input: the console player has no mouse, touch screen or keyboard polling, so nothing is
// pressed but the Player's tap (Tap: the left mouse button down for one frame, up the next; the Player clicks UI by
// sending OnClick messages instead) and its key (Press: a key down for one frame, up the next, as the back key).
using System;

namespace UnityEngine
{
	public static class Input
	{
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static bool touchSupported { get { return false; } }
		public static bool multiTouchEnabled { get; set; } = true;
		public static Vector3 mousePosition { get; set; }
		public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
		public static bool anyKey { get { return false; } }
		public static bool anyKeyDown { get { return false; } }
		public static string inputString { get { return ""; } }
		public static bool imeIsSelected { get { return false; } }
		public static string compositionString { get { return ""; } }

		static int s_TapFrame = int.MinValue;

		/// <summary>A tap of the left mouse button: down in the next frame, up in the one after.</summary>
		public static void Tap() { s_TapFrame = Time.frameCount + 1; }

		static int s_KeyFrame = int.MinValue;
		static KeyCode s_Key = KeyCode.None;

		/// <summary>A press of a key: down in the next frame, up in the one after.</summary>
		public static void Press(KeyCode key) { s_Key = key; s_KeyFrame = Time.frameCount + 1; }

		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
		public static bool GetMouseButton(int button) { return button == 0 && Time.frameCount == s_TapFrame; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Time.frameCount == s_TapFrame; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Time.frameCount == s_TapFrame + 1; }
		public static bool GetKey(KeyCode key) { return key == s_Key && Time.frameCount == s_KeyFrame; }
		public static bool GetKey(string name) { return false; }
		public static bool GetKeyDown(KeyCode key) { return key == s_Key && Time.frameCount == s_KeyFrame; }
		public static bool GetKeyDown(string name) { return false; }
		public static bool GetKeyUp(KeyCode key) { return key == s_Key && Time.frameCount == s_KeyFrame + 1; }
		public static bool GetKeyUp(string name) { return false; }
		public static bool GetButton(string buttonName) { return false; }
		public static bool GetButtonDown(string buttonName) { return false; }
		public static bool GetButtonUp(string buttonName) { return false; }
		public static float GetAxis(string axisName) { return 0f; }
		public static float GetAxisRaw(string axisName) { return 0f; }
	}
}
