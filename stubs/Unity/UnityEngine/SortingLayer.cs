// Stand-in for UnityEngine.SortingLayer: the one built-in sorting layer.
namespace UnityEngine
{
	public struct SortingLayer
	{
		public int id { get; private set; }
		public string name { get; private set; }
		public int value { get; private set; }

		/// <summary>
		/// Only Default exists here, whatever layers a project defines.
		/// </summary>
		public static SortingLayer[] layers { get { return new[] { new SortingLayer { id = 0, name = "Default", value = 0 } }; } }

		public static int NameToID(string name) { return name == "Default" ? 0 : -1; }
		public static string IDToName(int id) { return id == 0 ? "Default" : ""; }
	}
}
