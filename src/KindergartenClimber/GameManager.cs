/*
 * Singleton manager for this mode. It sets portrait orientation, starts the countdown, adds up
 * running time and handles losing. Lost spends a pending second chance by calling ContinueAfterAd
 * instead of ending the game. ContinueAfterAd places the player clear of walls, tweens all
 * entities and the player back over two seconds, fills the gap below the lowest wall with new
 * sections, and keeps the player disabled until ReadyToRestart enables it and clears the walls'
 * extended off-screen range. restartingOver blocks Lost and any further continue while that tween
 * runs.
 */
using UnityEngine;

namespace KindergartenClimber {
	public class GameManager : AbstractGameManager
	{
		public static GameManager instance;

		public PlayerController player;


		// Score "runningTime" (player.score is separate)
		public float runningTime;

		public AudioClip gameOverClip;

		Entity[] entities;

		bool secondChance = false;

		// Make sure the player is done with yada yada before starting to move again
		bool restartingOver = true;

		private void Awake()
		{
			// singleton stuff
			if (instance == null)
			{
				instance = this;
			}
			else
			{
				Debug.LogError("Multiple GameManagers");
			}

            SetOrientation(ScreenOrientation.Portrait);

		}

		private void OnDestroy()
		{
			instance = null;
		}

		// Use this for initialization
		private void Start ()
		{
			CheckTutorial();

            ActivateTrophies();

			countdownText.SetTouchToStart();

            InitCountdown();
		}

        public void ActivateSecondChance() {
            secondChance = true;
        }

        protected override void CountdownOver()
        {
            base.CountdownOver();
            player.enabled = true;
        }

        // Update is called once per frame
        private void Update()
        {
            // Running time is counted only once countdownText is null.
            if (countdownText != null)
                return;

            runningTime += instance.deltaTime;
        }

        public override void Lost() {
            if (secondChance) {
                ContinueAfterAd();
                secondChance = false;
                return;
            }

            if (!restartingOver)
                return;

            SoundManager.PlaySFXSound(gameOverClip, 1, null, 1);

            base.Lost();
        }

        public override void ContinueAfterAd() {

            if (!restartingOver)
                return;

            Resume(false);



            Vector2 initPosition;

            // Keeps the player on the side it was on, at x = 480 or -480.
            float xPos = player.transform.position.x > 0 ? 480 : -480;

            float yPos = player.GetStartPos().y;
            
            float moveAmount = 2f;

            initPosition = new Vector2(xPos, yPos + moveAmount * GetMapSize().min.y);
            // Probes a 10 by 200 box on the KinderWalls layer and steps down by 220 until the box
            // is clear, so the player does not reappear inside a wall.
            Collider2D collider = Physics2D.OverlapBox(initPosition, new Vector2(10, 200), 0, 1<<LayerMask.NameToLayer("KinderWalls"));
            while (collider != null)
            {
                initPosition.y -= 220f;
                collider = Physics2D.OverlapBox(initPosition, new Vector2(10, 200), 0, 1 << LayerMask.NameToLayer("KinderWalls"));
            }

            restartingOver = false;

            entities = FindObjectsOfType<Entity>();

            player.transform.position = initPosition;

            float firstWallDistance = float.MaxValue;
            foreach (Entity entity in entities)
            {
                // Tracks the lowest wall so the gap beneath it can be filled; enemies and ground
                // pieces already below the map bottom are returned to the pool instead of being
                // moved.
                if (entity.name.StartsWith("Walls") || entity.name.StartsWith(".Walls"))
                {
                    if(entity.transform.position.y < firstWallDistance)
                        firstWallDistance = entity.transform.position.y;

                }
                else if (entity.GetComponent<Enemy>() != null || entity.name.StartsWith("Ground"))
                {
                    if(entity.transform.position.y < GetMapSize().min.y)
                    {
                        ObjectPool.RemoveObject(entity.gameObject);
                        continue;
                    }


                }

                // Each remaining entity is shifted by the same amount that takes initPosition to
                // the player's start y, which keeps the layout relative to the player.
                LeanTween.moveY(entity.gameObject, entity.transform.position.y - initPosition.y + player.GetStartPos().y, moveAmount).setEaseOutExpo();
                
            }


            // Stacks new walls, each moveAmount times the map's minimum y from the previous one,
            // until the condition holds. Each new wall gets an extended off-screen range so Move
            // does not remove it while it is being tweened.
            while (player.transform.position.y < firstWallDistance + Mathf.Abs(moveAmount*GetMapSize().min.y))
            {

                GameObject spawnedObj = MapManager.instance.SpawnWalls(firstWallDistance + moveAmount * GetMapSize().min.y);

                spawnedObj.GetComponent<Entity>().IncreaseOffScreenRange();

                firstWallDistance = spawnedObj.transform.position.y;

                LeanTween.moveY(spawnedObj, spawnedObj.transform.position.y - initPosition.y + player.GetStartPos().y, moveAmount).setEaseOutExpo();
            }

            LeanTween.moveY(player.gameObject, player.GetStartPos().y, moveAmount+0.05f).setEaseOutExpo().setOnComplete(() => ReadyToRestart());

            player.Reset();
            player.enabled = false;
        }

        private void ReadyToRestart() {
            restartingOver = true;
            player.enabled = true;

            Entity[] entities = FindObjectsOfType<Entity>();

            foreach (Entity entity in entities)
            {
                if (entity.name.StartsWith("Walls") || entity.name.StartsWith(".Walls"))
                    entity.RemoveOffScreenRange();
            }
        }


		public override void DoAchievementCalls()
		{
			AchievementController.CalculateProgressAndReport(AchievementController.KINDER_ACHIEV_ID, player.GetComponent<PlayerScore>().GetTotalBoost(), AchievementController.KINDER_VALUES);
		}
	}
}
