/*
 * Drops a pooled leaf from just past the right map edge at a random height each time it is
 * enabled. It scrolls left faster than the map, by a random factor of 1.25 to 2.5, and falls at a
 * fixed per-leaf rate. Falling uses deltaTime only, not map speed, so leaves drop even while the
 * map is not moving.
 */
using GAF.Core;
using UnityEngine;

namespace SkySwimmer {
    public class Leaf : Entity {

        private float speed;
        private float ySpeed;

        private AnimationLayer anim;
        
        void Start()
        {
            anim = GetComponent<AnimationLayer>();
            anim.SetBakedMovieClip(GetComponent<GAF.Core.GAFBakedMovieClip>());
        }

        private void OnEnable()
        {
            transform.position = new Vector3(GameManager.instance.GetMapSize().max.x + 800, Random.Range(GameManager.instance.GetMapSize().min.y, GameManager.instance.GetMapSize().max.y), 25);
            
            speed = Random.Range(1.25f, 2.5f);
            // The int overload of Random.Range excludes its maximum, so the fall rate is a whole
            // number from 100 to 499 units per second, made negative to move downward.
            ySpeed = -Random.Range(100, 500);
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
            transform.Translate(-GameManager.instance.GetSpeed() * speed * GameManager.instance.deltaTime, ySpeed * GameManager.instance.deltaTime, 0);
        }
    }

}
