using UnityEngine;

// The one object of its type, found or created, kept across scene loads.
public static class Singleton<T> where T : MonoBehaviour, new()
{
    private static T found;

    public static T instance
    {
        get
        {
            if (found == null)
            {
                found = Object.FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
                Object.DontDestroyOnLoad(found.gameObject);
            }
            return found;
        }
    }
}
