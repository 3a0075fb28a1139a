/*
 * Places a pooled background cloud just past the right edge of the map at a random height each
 * time it is enabled. It then scrolls the cloud left at a fraction of the map speed while the game
 * is not paused.
 */
using UnityEngine;

namespace SkySwimmer {
    public class Cloud : Entity {

        public Sprite[] spriteArray;

        private float speed;

        private void OnEnable()
        {
            transform.position = new Vector3(GameManager.instance.GetMapSize().max.x + 800, Random.Range(GameManager.instance.GetMapSize().min.y, GameManager.instance.GetMapSize().max.y), 25);

            int random = Random.Range(0, spriteArray.Length);
            GetComponent<SpriteRenderer>().sprite = spriteArray[random];
            // The first sprite drifts at 0.4 to 0.5 of map speed, so it reads as farther away;
            // every other sprite moves at 0.9 to 1.
            if(random == 0)
            {
                speed = Random.Range(0.4f, 0.5f);
            }
            if(random > 0)
            {
                speed = Random.Range(0.9f, 1f);
            }
        }
        
        protected override void Update()
        {
            if (!GameManager.instance.IsPaused())
            {
                MoveEntity();
            }
        }

        protected override void MoveEntity()
        {
            // GetSpeed returns 0 until the player's entry finishes and calls StartMoving, so
            // clouds hang still until then.
            transform.Translate(-GameManager.instance.GetSpeed() * speed * GameManager.instance.deltaTime, 0, 0);
        }
    }

}
