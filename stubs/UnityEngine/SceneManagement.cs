// A stand-in for the Unity engine: scene loading.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex { get; internal set; }
}

public static class SceneManager
{
    /// <summary>Loads at the end of the frame.</summary>
    public static void LoadScene(int sceneBuildIndex) => EngineHost.sceneRequest = sceneBuildIndex;
    public static Scene GetActiveScene() => new Scene { buildIndex = EngineHost.sceneIndex };
}
