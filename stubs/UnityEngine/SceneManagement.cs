// Stand-in for Unity's scene manager (UnityEngine.SceneManagement). A load happens at the end of the
// frame: the roots that DontDestroyOnLoad does not keep are destroyed, the scene becomes active and
// sceneLoaded is raised, on which the host builds that scene's objects.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public enum LoadSceneMode
	{
		Single,
		Additive,
	}

	public static class SceneManager
	{
		internal static Scene active = new Scene { name = string.Empty };

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() => active;

		public static void LoadScene(string sceneName) => Host.sceneToLoad = sceneName;

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var operation = new AsyncOperation();
			Host.loading.Add(operation);
			LoadScene(sceneName);
			return operation;
		}

		internal static void RaiseSceneLoaded() => sceneLoaded?.Invoke(active, LoadSceneMode.Single);
	}
}
