// Stand-in for UnityEngine.SceneManagement.SceneManager: remembers the active scene; loading one completes at once
// (scene contents are not loaded).
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		static Scene s_Active = new Scene { name = "Start", buildIndex = 0 };

		public static int sceneCount { get { return 1; } }

		public static Scene GetActiveScene() { return s_Active; }

		public static void LoadScene(string sceneName) { s_Active = new Scene { name = sceneName, buildIndex = -1 }; }
		public static void LoadScene(int sceneBuildIndex) { s_Active = new Scene { name = sceneBuildIndex.ToString(), buildIndex = sceneBuildIndex }; }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			LoadScene(sceneName);
			return new AsyncOperation();
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			LoadScene(sceneBuildIndex);
			return new AsyncOperation();
		}
	}
}
