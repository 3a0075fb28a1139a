/*
 * Singleton spawner that keeps stacking wall sections above the current top wall and spawns random
 * object patterns as the previous pattern scrolls down. Start removes the Start pattern from the
 * random pool, so it is never picked at random, and places it only when SceneManagerCustom reports
 * a new scene. Each random pattern is mirrored horizontally half the time. SpawnObject tracks the
 * pattern's highest object so that Update can spawn the next pattern once that object drops below
 * half the map's top.
 */
using UnityEngine;

using Random = UnityEngine.Random;

namespace KindergartenClimber {
	public class MapManager : PatternSpawner
	{
		public static MapManager instance;

		public GameObject wallPrefab;

        // Starting walls on map
		public GameObject startWalls;

		// The last wall on the top
        GameObject topWall;

		// The last object spawned, to check if it's too close
        GameObject lastObject = null;

		GameObject patternTopObj;
		float patternTopY = 0;

		bool flipPattern;

		protected override void Awake()
		{
			base.Awake();

			// singleton stuff
			if (instance == null)
			{
				instance = this;
			}
			else
			{
				Debug.LogError("Multiple MapManagers! That's bad.");
			}
		}

		private void OnDestroy()
		{
			instance = null;
		}

		// Use this for initialization
		protected override void Start () {
			base.Start();
			topWall = startWalls;

            SetPositionOffset(new Vector2(0, GameManager.instance.GetMapSize().max.y + 200));

            SpawnNextSection();

			int patternIter = spawnPatternsNames.IndexOf("Start");
			if (patternIter != -1) {
				RemovePatterns(patternIter);	
			}

			if (Singleton<SceneManagerCustom>.instance.IsNewScene()) {
				SpawnPattern("Start");	
			} else {
				SpawnCustomRandomPattern();
			}
		}

		// Update is called once per frame
		protected override void Update () {
			
			base.Update();

            // check if player has reached top wall
            if(topWall.transform.position.y < ScreenConstants.TOP_PORTRAIT*2)
                SpawnNextSection();

			if (patternTopObj == null) {
				Debug.Log("For debug purposes - patternTopObj is null, spawning a new section.");
				SpawnCustomRandomPattern();
				return;
			}

			if (patternTopObj.transform.position.y < GameManager.instance.GetMapSize().max.y/2) {
                patternTopY = 0; 
				SpawnCustomRandomPattern();
			}
		}

		public GameObject SpawnWalls(float y)
		{
            return ObjectPool.SpawnGameObject(wallPrefab, new Vector2(0, y));
		}

		// Spawns wall prefab
		void SpawnNextSection()
        {
            // Each section is placed twice TOP_PORTRAIT above the previous top wall, the same
            // height Update waits for before adding the next one.
            topWall = ObjectPool.SpawnGameObject(wallPrefab, new Vector2(0, topWall.transform.position.y + ScreenConstants.TOP_PORTRAIT*2));
		}

		void SpawnCustomRandomPattern() {
			flipPattern = Random.Range(0f, 1f) > 0.5f;
			SpawnRandomPattern();
		}

		protected override void SpawnObject(GameObject obj)
		{
			// Objects whose CheckSpawnRate returns false go back to the pool before any tracking
			// or flipping.
			if(obj.GetComponent<Entity>().CheckSpawnRate() == false)
            {
                ObjectPool.RemoveObject(obj);
                return;
            } 

			obj.GetComponent<Entity>().FaceCorrectWay();
            
            Collider2D collider = obj.GetComponent<Collider2D>();

			float maxY = collider.bounds.max.y + obj.transform.position.y;

			if (maxY > patternTopY) {
				patternTopY = maxY;
				patternTopObj = obj;
			}

			if (flipPattern) {
				// Mirrors the scale and the x position together, so the flipped object both faces
				// and sits on the opposite side.
				obj.transform.localScale = new Vector2(-1 * obj.transform.localScale.x, obj.transform.localScale.y);

				obj.transform.position = new Vector3(obj.transform.position.x * -1, obj.transform.position.y, obj.transform.position.z);	
			}
		}
	}
}
