// Stands in for Unity's engine: scene loading by name, through the builders that the host
// registers in place of Unity's scene files. Only the members that the game and its host call.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal readonly SceneData data;

        internal Scene(SceneData data) { this.data = data; }

        public string name { get { return data?.name; } }

        public GameObject[] GetRootGameObjects() { return data == null ? new GameObject[0] : Engine.Roots(data); }
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame; a second single load in that frame replaces the first.</summary>
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName, false); }

        public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.LoadScene(sceneName, mode == LoadSceneMode.Additive); }

        public static Scene GetActiveScene() { return new Scene(Engine.ActiveSceneData); }

        public static Scene GetSceneByName(string name) { return new Scene(Engine.FindScene(name)); }

        public static void MergeScenes(Scene sourceScene, Scene destinationScene) { Engine.Merge(sourceScene.data, destinationScene.data); }
    }
}
