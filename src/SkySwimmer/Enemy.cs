/*
 * Damages the player by one on contact, and once per pass, on the first frame the enemy is left of
 * the player, scores a close call if there was no hit and the vertical gap is under
 * closeCallDistance. ResetEntity clears both flags so a reset enemy can hit and score again.
 */
using UnityEngine;

namespace SkySwimmer {
    public class Enemy : Entity {

        // An enemy passing the player closer than this, without a hit, is a close call.
        [SerializeField]
        private float closeCallDistance = 200;

        private bool hit;
        private bool passed;

        public override void OnCollisionWithPlayer(GameObject player)
        {
            hit = true;
            player.GetComponent<PlayerHealth>().TakeDamage(1);
        }

        public override void ResetEntity()
        {
            hit = false;
            passed = false;
        }

        public void OnDeath()
        {
            ObjectPool.RemoveObject(gameObject);
        }

        protected override void Update()
        {
            base.Update();
            Transform player = GameManager.instance.player.transform;
            if (!passed && transform.position.x < player.position.x)
            {
                passed = true;
                // With the default 200, a vertical gap of 150 scores a close call and one of 250
                // does not.
                if (!hit && Mathf.Abs(transform.position.y - player.position.y) < closeCallDistance)
                {
                    player.GetComponent<PlayerScore>().AddCloseCall();
                }
            }
        }
    }

}
