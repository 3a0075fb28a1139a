/*
 * Recycles game objects per prefab: each prefab keys a list of its copies, spawning reuses an
 * inactive copy before instantiating a new one, and removing only deactivates the object.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
    private static readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

    public static GameObject SpawnGameObject(GameObject prefab)
    {
        return SpawnGameObject(prefab, prefab.transform.position);
    }

    // Hands out an inactive copy of the prefab, or a new one, positioned before it is activated.
    public static GameObject SpawnGameObject(GameObject prefab, Vector3 position)
    {
        if (!pools.TryGetValue(prefab, out List<GameObject> pool))
        {
            pools[prefab] = pool = new List<GameObject>();
        }
        // Drops copies Unity has destroyed, which compare equal to null.
        pool.RemoveAll(obj => obj == null);
        GameObject spawned = pool.Find(obj => !obj.activeSelf);
        if (spawned == null)
        {
            spawned = Object.Instantiate(prefab, position, Quaternion.identity);
            pool.Add(spawned);
        }
        // Set again because reused copies keep their old position; this happens before SetActive
        // so the object is already placed when its enable hooks run.
        spawned.transform.position = position;
        spawned.SetActive(true);
        return spawned;
    }

    public static void RemoveObject(GameObject obj)
    {
        obj.SetActive(false);
    }
}
