/*
 * Restores one health on contact, may play a voice line, plays its sound and returns itself to the
 * object pool.
 */
using UnityEngine;

namespace SkySwimmer {
    public class Heart : Entity {

        public AudioClip pickupClip;

        public override void OnCollisionWithPlayer(GameObject player)
        {
            player.GetComponent<PlayerHealth>().AddHealth(1);
            GameManager.instance.player.PickupUpLine();

            SoundManager.PlaySFXSound(pickupClip, 1, null, 1.0f);
            ObjectPool.RemoveObject(gameObject);
        }
    }

}
