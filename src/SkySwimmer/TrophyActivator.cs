/*
 * Applies Sky Swimmer's trophy effects on top of the shared trophy framework. Trophy 1 adds an
 * extra maximum life and shows its heart icon, and trophies 4 and 5 set costumes. Using trophy 2
 * shakes the camera and kills every active Enemy. Using trophy 3 spawns the mega wave 300 units
 * ahead of the player.
 */
using AchievementFramework;
using UIFramework;
using UnityEngine;
using UnityEngine.UI;

namespace SkySwimmer
{
    public class TrophyActivator : AbstractTrophyActivator
    {
        [SerializeField]
        private Image newHeart;

        [SerializeField]
        private GameObject megaWave;

        protected override void Awake()
        {
            base.Awake();

            // Starting at 15 keeps these at or under 20, so RandomCollectible rerolls power-up
            // spawns until the values exceed 20.
            timeSinceUseTrophy1 = 15;
            timeSinceUseTrophy2 = 15;
            timeSinceUseTrophy3 = 15;
        }

        protected override void ActivateTrophy1()
        {
            PlayerHealth health = FindObjectOfType<PlayerHealth>();
            // Raising the cap before AddHealth lets the added life fit.
            health.maxLives++;
            health.AddHealth(1);
            newHeart.enabled = true;
        }

        protected override void ActivateTrophy2()
        {
            base.ActivateTrophy2();
        }

        protected override void ActivateTrophy3()
        {
            base.ActivateTrophy3();
        }

        protected override void ActivateTrophy4()
        {
            playerCostume.SetCostume("sky_baseball", true);
        }

        protected override void ActivateTrophy5()
        {
            playerCostume.SetCostume("sky_waterdup", true);
        }

        public override void UseTrophy1()
        {
            base.UseTrophy1();
        }

        public override void UseTrophy2()
        {
            base.UseTrophy2();


            Camera.main.GetComponent<ScreenShake>().StartShake(new Vector2(1.5f, 1.5f), 1500 / 1000.0f);
            // FindObjectsOfType returns only active enemies, so pooled inactive ones are
            // untouched.
            Enemy[] enemies = FindObjectsOfType<Enemy>();
            foreach(Enemy enm in enemies)
            {
                enm.OnDeath();
            }
        }

        public override void UseTrophy3()
        {
            base.UseTrophy3();

            // The offset is in world units along x, matching the wave's rightward travel.
            ObjectPool.SpawnGameObject(megaWave, GameManager.instance.player.transform.position + new Vector3(300, 0, 0));
        }
    }

}
