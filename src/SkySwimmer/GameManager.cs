/*
 * Runs one Sky Swimmer round through a static singleton that the other scripts reach for map
 * bounds, speed, pause state and the player. Start scales the vertical map bounds, activates
 * trophies, checks the tutorial and starts the countdown. When the countdown ends, input is
 * enabled and spawning starts unless the tutorial is running. Map speed stays 0 until the player's
 * entry coroutine calls StartMoving. Losing waits 0.8 seconds after the game-over sound before the
 * base loss logic runs.
 */
using System.Collections;
using AchievementFramework;
using SkySwimmer;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;
using UIFramework;

namespace SkySwimmer
{
    public class GameManager : AbstractGameManager
    {
        /// <summary>
        /// Set in Awake and cleared in OnDestroy; a second manager logs an error and leaves the
        /// first one in place.
        /// </summary>
        public static GameManager instance;

        public PlayerInput player;

        public AudioClip gameOverClip;

        public float mapSpeed;
        public float mapScale;
        private bool moving;

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
            else
            {
                Debug.LogError("Multiple GameManagers");
            }

            SetOrientation(ScreenOrientation.LandscapeLeft);
        }

        private void OnDestroy()
        {
            instance = null;
        }

        // Use this for initialization
        void Start()
        {
            MapSize size = GetMapSize();
            // Only the vertical range is scaled, for example min.y -500 and max.y 500 with
            // mapScale 0.8 become -400 and 400, and everything that reads GetMapSize afterwards
            // sees the scaled values.
            size.max.y = size.max.y * mapScale;
            size.min.y = size.min.y * mapScale;
            SetMapSize(size);
            moving = false;

            ActivateTrophies();
            CheckTutorial();

            countdownText.DoNotDestroy();
            InitCountdown();
        }

        protected override void CountdownOver()
        {
            base.CountdownOver();

            player.enabled = true;
            // When the tutorial is active, its step 1 starts the Spawner instead.
            if (!instance.TutorialActive())
            {
                FindObjectOfType<Spawner>().StartSpawning();
            }
        }

        /// <summary>
        /// Entities multiply this by their own factor, so a zero here freezes all horizontal
        /// scrolling.
        /// </summary>
        public float GetSpeed()
        {
            if (moving)
            {
                return mapSpeed;
            }
            return 0;
        }

        public void StartMoving()
        {
            moving = true;
        }

        /// <summary>
        /// Refills health and grants brief invulnerability before the countdown, then resumes play
        /// once the countdown ends.
        /// </summary>
        public override void ContinueAfterAd()
        {
            player.GetComponent<PlayerHealth>().AddHealth(100);
            player.GetComponent<PlayerHealth>().SetInvurnability(1);
            
            countdownText.StartCountdown();
            countdownText.countDownOver += AfterAdCountdown;
        }
        
        private void AfterAdCountdown()
        {
            Resume(false);
            // Unsubscribing inside the handler makes it run once per ad continue, so later
            // countdowns do not trigger an extra Resume.
            countdownText.countDownOver -= AfterAdCountdown;
        }
        
        public override void Lost()
        {
            SoundManager.PlaySFXSound(gameOverClip, 1, null, 1.0f);
            
            // The coroutine gives the game-over sound and animation 0.8 seconds before base.Lost
            // runs.
            StartCoroutine(WaitForAnimation());

        }
        
        private IEnumerator WaitForAnimation()
        {
            yield return new WaitForSeconds(0.8f);

            base.Lost();
        }

        public override void DoAchievementCalls()
        {
            AchievementController.CalculateProgressAndReport(AchievementController.SKY_ACHIEV_ID, player.GetComponent<PlayerScore>().GetCloseCalls(), AchievementController.SKY_VALUES);
        }
    }
}
