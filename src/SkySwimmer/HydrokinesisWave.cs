/*
 * Moves the pooled hydrokinesis wave rightward every frame, jittering the camera by a random
 * amount scaled by deltaTime. Any Enemy it overlaps is killed. Once its collider has fully crossed
 * the right map edge, it resets the shake and returns itself to the pool.
 */
using DG.Tweening;
using UIFramework;
using UnityEngine;

namespace SkySwimmer {
    public class HydrokinesisWave : MonoBehaviour {

        public float speed;

        public AudioClip sound;

        private AnimationLayer animationLayer;
        private ScreenShake shake;

        void Start()
        {
            shake = Camera.main.GetComponent<ScreenShake>();
        }

        private void OnEnable()
        {
            // OnEnable runs on every reuse from the pool, so the component lookup is cached after
            // the first time.
            if(animationLayer == null)
            {
                animationLayer = GetComponent<AnimationLayer>();
            }

            // The start animation plays once and then falls back to the loop set as default just
            // before it.
            animationLayer.SetDefaultAnimation("sky_hydrohand_loop");
            animationLayer.Play("sky_hydrohand_start", false, true);
            
            SoundManager.PlaySFXSound(sound, 1, null, 1.0f);
        }

        // Update is called once per frame
        void Update()
        {
            transform.Translate(speed * GameManager.instance.deltaTime, 0, 0);
            shake.SetShake(Random.insideUnitCircle * 1 * GameManager.instance.deltaTime, true);
            // Testing bounds.min.x waits until the whole collider is past the edge, not just its
            // front.
            if (GetComponent<Collider2D>().bounds.min.x > GameManager.instance.GetMapSize().max.x)
            {
                // Zeroing the shake first keeps the last random jitter from staying on the camera
                // after the wave is gone.
                shake.SetShake(Vector2.zero, true);
                ObjectPool.RemoveObject(gameObject);
            }
        }

        void OnTriggerEnter2D(Collider2D col)
        {
            if(col.GetComponent<Enemy>())
            {
                col.GetComponent<Enemy>().OnDeath();
            }
        }
    }
}
