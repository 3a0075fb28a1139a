/*
 * Base for spawners that lay out patterns. Spawn takes each child of a pattern from the object
 * pool at the current offset plus the child's local position, swaps RandomSpawn placeholders for
 * one of their prefabs or for nothing, and hands every result to the subclass through SpawnObject.
 * Random picks come from a rotation list kept in step with a list of names, and early patterns
 * leave that rotation once enough unpaused run time has passed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

// Patterns are template objects whose children are entity templates or RandomSpawn placeholders.
public abstract class PatternSpawner : MonoBehaviour
{
    public GameObject[] patterns;

    // Patterns meant only for the start of a run, and how long the run goes on before they leave the rotation.
    [SerializeField]
    private GameObject[] earlyPatterns = new GameObject[0];

    [SerializeField]
    private float earlyPatternsTime;

    public List<string> spawnPatternsNames;

    protected GameObject lastSpawn;

    /// <summary>
    /// The random rotation; patterns itself stays whole so SpawnPattern can still look patterns up
    /// by name.
    /// </summary>
    private List<GameObject> spawnPatterns;
    private Vector2 positionOffset;
    private float runTime;
    private AbstractGameManager gameManager;

    protected virtual void Awake()
    {
        gameManager = FindObjectOfType<AbstractGameManager>();
        spawnPatterns = new List<GameObject>(patterns);
        spawnPatternsNames = spawnPatterns.ConvertAll(pattern => pattern.name);
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
        // Uses the manager's deltaTime, so paused time doesn't count toward earlyPatternsTime.
        runTime += gameManager.deltaTime;
    }

    public void SetPositionOffset(Vector2 offset)
    {
        positionOffset = offset;
    }

    public void SpawnPattern(string patternName)
    {
        Spawn(Array.Find(patterns, pattern => pattern.name == patternName));
    }

    public void SpawnRandomPattern()
    {
        Spawn(spawnPatterns[Random.Range(0, spawnPatterns.Count)]);
    }

    private void Spawn(GameObject pattern)
    {
        foreach (Transform child in pattern.transform)
        {
            GameObject spawned = ObjectPool.SpawnGameObject(child.gameObject, positionOffset + (Vector2)child.localPosition);
            RandomSpawn randomSpawn = spawned.GetComponent<RandomSpawn>();
            if (randomSpawn != null)
            {
                int index = randomSpawn.GetSpawn();
                // The placeholder goes back to the pool at once; its position still marks where
                // the chosen prefab appears, and -1 leaves the spot empty.
                ObjectPool.RemoveObject(spawned);
                if (index == -1)
                {
                    continue;
                }
                spawned = ObjectPool.SpawnGameObject(randomSpawn.spawns[index], spawned.transform.position);
            }
            // Last object spawned, kept for subclasses; a skipped placeholder leaves it unchanged.
            lastSpawn = spawned;
            SpawnObject(spawned);
        }
    }

    // Takes a pattern out of the random rotation.
    public void RemovePatterns(int index)
    {
        // Both lists are removed at the same index so the names still match the patterns.
        spawnPatterns.RemoveAt(index);
        spawnPatternsNames.RemoveAt(index);
    }

    protected void CheckForEarlyPatternRemoval()
    {
        if (runTime < earlyPatternsTime)
        {
            return;
        }
        foreach (GameObject pattern in earlyPatterns)
        {
            // Gives -1 once a pattern is already removed, so repeated checks remove nothing more;
            // with 20 s set and a run at 25 s, the early patterns leave for good.
            int index = spawnPatterns.IndexOf(pattern);
            if (index != -1)
            {
                RemovePatterns(index);
            }
        }
    }

    protected abstract void SpawnObject(GameObject obj);
}
