/*
 * Generates the level once StartSpawning is called. Each frame it runs the base pattern logic and
 * spawns a new random pattern once the previous one is gone, inactive or has scrolled past the
 * right map edge. On a timer it also spawns a cloud and usually two leaves. SpawnObject shifts
 * each pattern object beyond the right edge and thins out hearts.
 */
using System;
using UnityEngine;

namespace SkySwimmer {
    public class Spawner : PatternSpawner {
        public GameObject cloudPrefab;
        public GameObject leafPrefab;

        private bool started;

        private float time;
        private float cloudSpawnTime = 4;

        public void StartSpawning()
        {
            started = true;
            SpawnRandomPattern();
        }
        
        protected override void Update()
        {
            
            // Called by GameManager after the countdown or by the tutorial's step 1; until then
            // nothing spawns.
            if(!started)
            {
                return;
            }
            
            base.Update();
            
            CheckForEarlyPatternRemoval();

            // Comparing with max.x queues the next pattern as soon as the previous one has entered
            // the view, so patterns follow back to back.
            if(lastSpawn == null || !lastSpawn.activeInHierarchy || lastSpawn.transform.position.x < GameManager.instance.GetMapSize().max.x)
            {
                SpawnRandomPattern();
                
            }
            
            time += GameManager.instance.deltaTime;
            if(time >= cloudSpawnTime)
            {
                ObjectPool.SpawnGameObject(cloudPrefab);
                // Restarting the timer at a random 0 to 1 puts the next cloud 3 to 4 seconds
                // later.
                time = UnityEngine.Random.Range(0.0f, 1.0f);
                // Two leaves follow about 75% of the time.
                if(UnityEngine.Random.Range(0.0f, 1.0f) > 0.25f)
                {
                    ObjectPool.SpawnGameObject(leafPrefab);
                    ObjectPool.SpawnGameObject(leafPrefab);
                }
            }
        }

        protected override void SpawnObject(GameObject obj)
        {
            // The prefab's own x becomes an offset 200 units past the right edge, y is kept and z
            // is set to 0.
            obj.transform.position = new Vector3(GameManager.instance.GetMapSize().max.x + obj.transform.position.x + 200, obj.transform.position.y);

            //Make spawn hearts less frequent
            if(obj.GetComponent<Entity>() is Heart && UnityEngine.Random.Range(0, 2) != 0)
            {
                Destroy(obj);
            }

            obj.GetComponent<Entity>().ResetEntity();
        }
    }
}
