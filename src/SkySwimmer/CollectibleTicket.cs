/*
 * Handles a ticket pickup when the player touches it. It spawns particles, may play a voice line,
 * plays the pickup sound and hands the object to CollectibleFlying to fly toward the score UI's
 * ticket container.
 */
using DG.Tweening;
using DG.Tweening.Plugins;
using UIFramework;
using UnityEngine;

namespace SkySwimmer
{
    public class CollectibleTicket : Entity
    {
        [SerializeField]
        private AudioClip pickupSound;

        [SerializeField]
        private GameObject pickupParticles;

        public override void OnCollisionWithPlayer(GameObject player)
        {
            // The 10 tickets are credited 0.9 seconds later through a LeanTween delayed call, so
            // the counter pulse in AddTickets comes after the pickup effect rather than on
            // contact.
            LeanTween.delayedCall(0.9f, () =>
            {
                player.GetComponent<PlayerScore>().AddTickets(10);
            });
            ObjectPool.SpawnGameObject(pickupParticles, transform.position);
            GameManager.instance.player.PickupUpLine();
            SoundManager.PlaySFXSound(pickupSound, 1, null, 1.0f);
            CollectibleFlying fly = GetComponent<CollectibleFlying>();
            fly.StartFlying(gameObject, player.GetComponent<PlayerScore>().ticketContainer.gameObject, 0.75f);
        }
    }

}
