/*
 * Holds the player's costume list and the selected costume, found by name in SetCostume; the
 * selection is index 0 until then.
 */
using System;
using UnityEngine;

public class PlayerCostume : MonoBehaviour
{
    [Serializable]
    public class CostumeData
    {
        public string name;
        public Material material;
    }

    public CostumeData[] costumes;

    private int current;

    public CostumeData GetCostumeData()
    {
        return costumes[current];
    }

    public void SetCostume(string costumeName, bool fromTrophy)
    {
        current = Array.FindIndex(costumes, costume => costume.name == costumeName);
    }
}
