// Stand-in for UnityEngine.SceneManagement.Scene.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
		public bool isLoaded { get { return true; } }
		public bool IsValid() { return true; }
	}
}
