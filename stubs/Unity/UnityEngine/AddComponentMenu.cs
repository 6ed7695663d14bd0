// Stand-in for UnityEngine.AddComponentMenu (an editor menu entry; no effect here).
using System;

namespace UnityEngine
{
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
		public AddComponentMenu(string menuName, int order) { }
	}
}
