// Stand-in for the player's hands on a device: the commands a person types, one a line.
//   click <path>        clicks the GameObject at path (as NGUI's UICamera does: the OnClick message)
//   clicktext <path> <text> clicks the text where a label under path shows it (a link in a chat line)
//   dclick <path>       double-clicks the GameObject at path (NGUI: two OnClick, then OnDoubleClick)
//   slide <path> <value> moves the slider (UISlider, UIScrollBar, UIProgressBar) at path to value (0..1): its onChange runs
//   tap                 taps empty screen: the left mouse button down for the next frame (hits no UI)
//   key <KeyCode>       presses a key for the next frame (key Escape: the phone's back key)
//   type <path> <text>  types text into the UIInput at path (or sets the UILabel's text)
//   dump [path]         prints the active tree under path (every scene root without path), each label's text
//   wait <frames>       lets that many frames run before the next command
//   quit                ends the program
// A path is node names joined by '/'; its first name may be any active GameObject's (e.g. LogOnUI(Clone)/...),
// the rest are children below it. A name may end in [n]: the n-th active node of that name among its siblings,
// counted from 1 (Tab(Clone)[2] is the second tab); without it, the first.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace SharkPlayer
{
	public class PlayerInput
	{
		readonly TextWriter m_Out;

		public int WaitFrames;
		public bool Quit;

		public PlayerInput(TextWriter output)
		{
			m_Out = output;
		}

		public void Run(string line)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) return;
			int sp = line.IndexOf(' ');
			string cmd = sp < 0 ? line : line.Substring(0, sp);
			string rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
			m_Out.WriteLine("> " + line);
			try
			{
				switch (cmd)
				{
					case "click": Click(rest); break;
					case "clicktext": ClickText(rest); break;
					case "dclick": DoubleClick(rest); break;
					case "slide": Slide(rest); break;
					case "tap": Input.Tap(); break;
					case "key": Key(rest); break;
					case "type": Type(rest); break;
					case "dump": Dump(rest); break;
					case "wait":
						int frames;
						if (!int.TryParse(rest, out frames) || frames < 0) m_Out.WriteLine("wait: frames?");
						else WaitFrames = frames;
						break;
					case "quit": Quit = true; break;
					default: m_Out.WriteLine("unknown command: " + cmd + " (click, clicktext, dclick, slide, tap, key, type, dump, wait, quit)"); break;
				}
			}
			catch (Exception e)
			{
				m_Out.WriteLine(cmd + ": " + e);
			}
		}

		void Key(string name)
		{
			KeyCode key;
			if (Enum.TryParse(name, out key)) Input.Press(key);
			else m_Out.WriteLine("key: " + name + "? (a KeyCode name: Escape, Return ...)");
		}

		void Click(string path)
		{
			GameObject go = Find(path);
			if (go == null) return;
			UICamera.Click(go);
		}

		void DoubleClick(string path)
		{
			GameObject go = Find(path);
			if (go == null) return;
			UICamera.DoubleClick(go);
		}

		void Slide(string args)
		{
			int sp = args.IndexOf(' ');
			float value;
			if (sp < 0 || !float.TryParse(args.Substring(sp + 1), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
			{
				m_Out.WriteLine("slide: <path> <value>?");
				return;
			}
			GameObject go = Find(args.Substring(0, sp));
			if (go == null) return;
			UIProgressBar bar = go.GetComponent<UIProgressBar>();
			if (bar != null) bar.value = value;
			else m_Out.WriteLine("slide: " + args.Substring(0, sp) + " has no slider");
		}

		void ClickText(string args)
		{
			int sp = args.IndexOf(' ');
			GameObject go = Find(sp < 0 ? args : args.Substring(0, sp));
			if (go != null && !UICamera.ClickText(go, sp < 0 ? "" : args.Substring(sp + 1))) m_Out.WriteLine("clicktext: no label shows that text");
		}

		void Type(string args)
		{
			int sp = args.IndexOf(' ');
			string path = sp < 0 ? args : args.Substring(0, sp);
			string text = sp < 0 ? "" : args.Substring(sp + 1);
			if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"') text = text.Substring(1, text.Length - 2);
			GameObject go = Find(path);
			if (go == null) return;
			Component input = go.GetComponent("UIInput");
			if (input != null)
			{
				SetText(input, "value", text);
				return;
			}
			Component label = go.GetComponent("UILabel");
			if (label != null)
			{
				SetText(label, "text", text);
				return;
			}
			m_Out.WriteLine("type: " + path + " has no UIInput or UILabel");
		}

		static void SetText(Component c, string property, string text)
		{
			c.GetType().GetProperty(property, BindingFlags.Instance | BindingFlags.Public).SetValue(c, text, null);
		}

		void Dump(string path)
		{
			if (path.Length > 0)
			{
				GameObject go = Find(path);
				if (go != null) Dump(go, 0);
				return;
			}
			foreach (GameObject root in new List<GameObject>(EngineLoop.Roots))
				if (root.activeSelf) Dump(root, 0);
		}

		void Dump(GameObject go, int depth)
		{
			string line = new string(' ', depth * 2) + go.name;
			Component label = go.GetComponent("UILabel");
			if (label != null) line += " \"" + Text(label, "text").Replace("\n", "\\n") + "\"";
			Component input = go.GetComponent("UIInput");
			if (input != null) line += " [input \"" + Text(input, "value") + "\"]";
			if (go.GetComponent("UIButton") != null || go.GetComponent("UIEventListener") != null) line += " [button]";
			m_Out.WriteLine(line);
			Transform t = go.transform;
			for (int i = 0; i < t.childCount; i++)
			{
				GameObject child = t.GetChild(i).gameObject;
				if (child.activeSelf) Dump(child, depth + 1);
			}
		}

		static string Text(Component c, string property)
		{
			PropertyInfo p = c.GetType().GetProperty(property, BindingFlags.Instance | BindingFlags.Public);
			object v = p != null ? p.GetValue(c, null) : null;
			return v != null ? v.ToString() : "";
		}

		/// <summary>The active GameObject at path; its first name is looked up among all active GameObjects.</summary>
		public static GameObject FindPath(string path)
		{
			string[] names = path.Split('/');
			List<GameObject> level = new List<GameObject>();
			foreach (GameObject root in EngineLoop.Roots) level.Add(root);
			int first;
			string firstName = Indexed(names[0], out first);
			// breadth first, so the shallowest match of the first name wins (with [n], the n-th among its siblings)
			for (int i = 0; i < level.Count; i++)
			{
				GameObject go = level[i];
				if (!go.activeSelf) continue;
				if (go.name == firstName && (firstName == names[0] || SiblingIndex(go, firstName) == first))
				{
					Transform t = go.transform;
					for (int n = 1; n < names.Length && t != null; n++) t = ActiveChild(t, names[n]);
					if (t != null) return t.gameObject;
				}
				for (int c = 0; c < go.transform.childCount; c++) level.Add(go.transform.GetChild(c).gameObject);
			}
			return null;
		}

		/// <summary>The name without its [n], and n (1 without it).</summary>
		static string Indexed(string name, out int index)
		{
			index = 1;
			int open = name.LastIndexOf('[');
			if (open > 0 && name.EndsWith("]") && int.TryParse(name.Substring(open + 1, name.Length - open - 2), out index) && index > 0)
				return name.Substring(0, open);
			index = 1;
			return name;
		}

		/// <summary>Which active node of that name go is among its siblings (1 for the first); roots count as siblings.</summary>
		static int SiblingIndex(GameObject go, string name)
		{
			Transform parent = go.transform.parent;
			int count = 0;
			if (parent == null)
			{
				foreach (GameObject root in EngineLoop.Roots)
				{
					if (root.name == name && root.activeSelf) count++;
					if (root == go) return count;
				}
				return count;
			}
			for (int i = 0; i < parent.childCount; i++)
			{
				Transform c = parent.GetChild(i);
				if (c.name == name && c.gameObject.activeSelf) count++;
				if (c == go.transform) return count;
			}
			return count;
		}

		static Transform ActiveChild(Transform t, string name)
		{
			int index;
			name = Indexed(name, out index);
			for (int i = 0; i < t.childCount; i++)
			{
				Transform c = t.GetChild(i);
				if (c.name == name && c.gameObject.activeSelf && --index == 0) return c;
			}
			return null;
		}

		GameObject Find(string path)
		{
			GameObject go = FindPath(path);
			if (go == null) m_Out.WriteLine("no active GameObject at " + path);
			return go;
		}

		/// <summary>Ends the game as the engine does on exit: OnApplicationQuit on every script.</summary>
		public void QuitGame()
		{
			foreach (GameObject root in new List<GameObject>(EngineLoop.Roots))
				root.BroadcastMessage("OnApplicationQuit", SendMessageOptions.DontRequireReceiver);
		}
	}
}
