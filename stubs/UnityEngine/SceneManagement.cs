// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): a load destroys the objects of the scene before.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement;

public enum LoadSceneMode { Single }

public struct Scene
{
    public string name;
}

public static class SceneManager
{
    static Scene active;
    public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

    public static void LoadScene(string sceneName)
    {
        PlayerLoop.Load();
        active = new Scene { name = sceneName };
        sceneLoaded?.Invoke(active, LoadSceneMode.Single);
    }

    public static Scene GetActiveScene() => active;
}
