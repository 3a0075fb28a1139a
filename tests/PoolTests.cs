using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: tests run one at a time, each from a scene load.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PoolTests
{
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
        Assert.Equal(6, copy.transform.position.y);
        ObjectPool.RemoveObject(copy);
        Object.Destroy(copy);
        PlayerLoop.RunFrame(0.1f);
        Assert.NotSame(copy, ObjectPool.SpawnGameObject(prefab));
    }
}
