/*
 * Triggers the trophy 2 effect when the player touches it, which shakes the camera and kills every
 * active Enemy. It then spawns particles, plays its sound, may play a voice line and returns
 * itself to the pool.
 */
using DG.Tweening;
using UIFramework;
using UnityEngine;

namespace SkySwimmer {
    public class MalachitePowerUp : Entity {

        [SerializeField]
        private AudioClip pickupSound;

        [SerializeField]
        private GameObject pickupParticles;
        
        public override void OnCollisionWithPlayer(GameObject player)
        {
            GameManager.instance.GetComponent<TrophyActivator>().UseTrophy2();
            ObjectPool.SpawnGameObject(pickupParticles, transform.position);
            SoundManager.PlaySFXSound(pickupSound, 1, null, 1.0f);
            GameManager.instance.player.PickupUpLine();
            ObjectPool.RemoveObject(gameObject);
        }
    }

}
