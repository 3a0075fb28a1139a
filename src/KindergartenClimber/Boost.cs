/*
 * Collectible that acts only on the first hit after each enable: it plays its pickup sound and
 * voice-over, spawns a particle effect, flies itself toward the player's star container, and adds
 * one boost to the player's score 0.9 seconds later.
 */
using UnityEngine;

using Random = UnityEngine.Random;

namespace KindergartenClimber {
	public class Boost : Entity
	{
        [SerializeField]
        AudioClip onPickupClip;

		[SerializeField]
		AudioClip onPickupVoiceOver;

		[SerializeField]
        GameObject pickupParticleSystem;

        /// <summary>
        /// Reset in OnEnable so that a pooled instance can be collected again.
        /// </summary>
        bool pickedUp = false;

        protected override void OnEnable()
        {
            pickedUp = false;
        }

        public override void OnHit(PlayerController player)
        {
            if (pickedUp)
                return;

            pickedUp = true;
            
			SoundManager.PlaySFXSound(onPickupClip, volume: 1, parent: null, pitchVariation: 1);
			SoundManager.PlaySFXSound(onPickupVoiceOver, volume: 1, parent: null, pitchVariation: 1);
			LeanTween.delayedCall(0.9f, () => player.GetComponent<PlayerScore>().AddBoost(1));

            CollectibleFlying collFlying = GetComponent<CollectibleFlying>();
            collFlying.StartFlying(gameObject, player.GetComponent<PlayerScore>().starContainer.gameObject, 0.4f);

            ObjectPool.SpawnGameObject(pickupParticleSystem, transform.position);
        }
	}
}
