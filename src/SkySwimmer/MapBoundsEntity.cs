/*
 * Acts as a top or bottom barrier chosen by the sign of its y position. Start snaps it to 60 units
 * inside that map edge. Touching it costs the player one health and turns the player away, and
 * staying inside the trigger keeps turning the player back while they still head toward it.
 */
using UIFramework;
using UnityEngine;

namespace SkySwimmer {
    public class MapBoundsEntity : Entity {

        void Start()
        {
            // An object placed exactly at y 0 matches neither branch and keeps its position.
            if(transform.position.y > 0)
            {
                transform.position = new Vector3(transform.position.x, GameManager.instance.GetMapSize().max.y - 60, transform.position.z);
            }
            if (transform.position.y < 0)
            {
                transform.position = new Vector3(transform.position.x, GameManager.instance.GetMapSize().min.y + 60, transform.position.z);
            }
        }

        /// <summary>
        /// Left empty so the barrier does not scroll with the map like other entities.
        /// </summary>
        protected override void Update()
        {
            
        }

        public override void OnCollisionWithPlayer(GameObject player)
        {
            player.GetComponent<PlayerHealth>().TakeDamage(1);

            if(player.gameObject.GetComponent<PlayerInput>())
            {
                // Mathf.Sign gives 1 above the centre and -1 below, so direction 1 against the top
                // barrier matches and is flipped, while a player already heading away is left
                // alone.
                if(player.gameObject.GetComponent<PlayerInput>().GetDirection() == Mathf.Sign(transform.position.y))
                {
                    player.gameObject.GetComponent<PlayerInput>().ChangeDirection();
                }
            }
        }

        public void OnTriggerStay2D(Collider2D collider)
        {
            if (collider.gameObject.GetComponent<PlayerInput>())
            {
                if (collider.gameObject.GetComponent<PlayerInput>().GetDirection() == Mathf.Sign(transform.position.y))
                {
                    collider.gameObject.GetComponent<PlayerInput>().ChangeDirection();
                }
            }
        }
    }

}
