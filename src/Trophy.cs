using UnityEngine;

public class Trophy
{
    public string id;

    // The bought flag, set by the store when the trophy is bought.
    public bool IsPurchased()
    {
        return PlayerPrefs.GetInt(id) == 1;
    }
}
