using UnityEngine;

// A placeholder in a pattern: spawns one of its prefabs, or nothing for -1.
public class RandomSpawn : MonoBehaviour
{
    public GameObject[] spawns;

    public virtual int GetSpawn()
    {
        return Random.Range(0, spawns.Length);
    }

    public virtual Color GetGizmoColor()
    {
        return Color.white;
    }
}
