/*
 * Triggers the trophy 3 effect when the player touches it. TrophyActivator then spawns the mega
 * wave ahead of the player, and this object spawns particles, plays a voice line chance and its
 * sound, and returns itself to the pool.
 */
using DG.Tweening;
using UIFramework;
using UnityEngine;

namespace SkySwimmer {
    public class HydrokenesisPowerUp : Entity {

        [SerializeField]
        private AudioClip pickupSound;

        [SerializeField]
        private GameObject pickupParticles;
        
        public override void OnCollisionWithPlayer(GameObject player)
        {
            GameManager.instance.GetComponent<TrophyActivator>().UseTrophy3();
            ObjectPool.SpawnGameObject(pickupParticles, transform.position);
            GameManager.instance.player.PickupUpLine();
            
            SoundManager.PlaySFXSound(pickupSound, 1, null, 1.0f);
            ObjectPool.RemoveObject(gameObject);
        }
    }

}
