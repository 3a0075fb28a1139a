using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: tests run one at a time, each from a scene load.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PoolTests
{
    // An entity template of the scene's patterns.
    public static GameObject Template<T>(string name) where T : PatternSpawner
    {
        // Only the direct children of each pattern are searched, and First throws if no child has
        // the name.
        return UnityEngine.Object.FindObjectOfType<T>().patterns.SelectMany(pattern => pattern.transform.Cast<Transform>()).First(child => child.name == name).gameObject;
    }

    // What the frames of `seconds` print.
    public static string Output(float seconds)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Scenes.Run(seconds);
        Console.SetOut(console);
        return output.ToString();
    }

    [Fact]
    public void PoolHandsARemovedCopyOutAgainButNeverADestroyedOne()
    {
        SceneManager.LoadScene("pool");
        GameObject prefab = new GameObject("Prefab");
        prefab.SetActive(false);
        GameObject copy = ObjectPool.SpawnGameObject(prefab, new Vector3(1, 2));
        Assert.True(copy.activeSelf);
        ObjectPool.RemoveObject(copy);
        Assert.Same(copy, ObjectPool.SpawnGameObject(prefab, new Vector3(5, 6)));
        // A reused copy is moved to the new spawn position, so y is 6 here and not 2.
        Assert.Equal(6, copy.transform.position.y);
        ObjectPool.RemoveObject(copy);
        // Destroy takes effect at the end of a frame, so a frame runs before the next spawn, which
        // must then build a new copy.
        UnityEngine.Object.Destroy(copy);
        PlayerLoop.RunFrame(0.1f);
        Assert.NotSame(copy, ObjectPool.SpawnGameObject(prefab));
    }
}
