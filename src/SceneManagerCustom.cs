/*
 * Records the names of the current and previous scene on every scene load, so a reload of the same
 * scene can be told apart from a new one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManagerCustom : MonoBehaviour
{
    private string previousScene;
    private string currentScene;

    private void Awake()
    {
        currentScene = SceneManager.GetActiveScene().name;
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        previousScene = currentScene;
        currentScene = scene.name;
    }

    // False when the same scene was loaded again, a restart.
    public bool IsNewScene()
    {
        // Before any load, previous is null, so this returns true; loading "sky" again from "sky"
        // gives false.
        return previousScene != currentScene;
    }
}
