// Stand-in for UnityEngine.SceneManagement.SceneManager: remembers the active scene; loading one completes at once
// (scene contents are not loaded) and tells sceneLoaded.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1,
	}

	public static class SceneManager
	{
		static Scene s_Active = new Scene { name = "Start", buildIndex = 0 };

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static int sceneCount { get { return 1; } }

		public static Scene GetActiveScene() { return s_Active; }

		public static void LoadScene(string sceneName) { Activate(new Scene { name = sceneName, buildIndex = -1 }); }
		public static void LoadScene(int sceneBuildIndex) { Activate(new Scene { name = sceneBuildIndex.ToString(), buildIndex = sceneBuildIndex }); }

		static void Activate(Scene scene)
		{
			s_Active = scene;
			sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
		}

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
