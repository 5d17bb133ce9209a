// Stand-in for Unity's scene manager (not Unity's code): a scene is whatever the host builds when
// sceneLoaded is raised for its name.
using System;

namespace UnityEngine.SceneManagement {

	public enum LoadSceneMode { Single }

	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		static Scene active;
		static string pending;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() => active;

		/// <summary>The load happens at the end of the frame; the new scene's Start calls run on the next one.</summary>
		public static void LoadScene(string sceneName) { pending = sceneName; }

		internal static void EndOfFrame() {
			if (pending == null) return;
			Engine.objects.Clear();
			active = new Scene { name = pending };
			pending = null;
			sceneLoaded?.Invoke(active, LoadSceneMode.Single);
		}
	}
}
