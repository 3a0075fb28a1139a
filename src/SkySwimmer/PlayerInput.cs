/*
 * Drives the player: a one-axis flyer that touches flip between climbing and diving. Start places
 * the player left of the map and a coroutine flies them in; only then does input count and the map
 * begin moving. Each frame the vertical velocity builds toward the current direction, clamped to a
 * top speed. A damage event switches to a hurt animation, hides the wings and halves velocity
 * until Update sees the animation end. Trigger contacts are forwarded to the Entity on the
 * collider or its parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GAF.Core;
using UIFramework;
using UnityEngine;

namespace SkySwimmer {
    public class PlayerInput : InputController, IPauseable {

        /// <summary>
        /// The player starts this far left of the map's min x and flies to the same distance past
        /// it.
        /// </summary>
        [SerializeField]
        private float startingXPosition;
        public float speed;
        public float acceleration;
        /// <summary>
        /// Signed vertical velocity, limited to the range -speed to speed.
        /// </summary>
        private float currentSpeed;
        /// <summary>
        /// False until Enter finishes; Update ignores input and movement until then.
        /// </summary>
        private bool ready;
        /// <summary>
        /// Set by OnTakeDamage and cleared in Update once no animation with "damage" in its name is
        /// playing.
        /// </summary>
        bool takingDamage;

        /// <summary>
        /// 1 means flying up (flyup animation), -1 means flying down.
        /// </summary>
        private int direction = 1;

        [SerializeField]
        private AudioClip swapClip;

        private AnimationLayer animationLayer;

        private ScreenShake shake;

        /// <summary>
        /// Paused and resumed with the game, and hidden while the damage animation plays.
        /// </summary>
        public GAFBakedMovieClip[] wings;

        [SerializeField]
        private AudioClip pickupLine1;

        [SerializeField]
        private AudioClip pickupLine2;
        
        public void PickupUpLine()
        {

            // Returns early on about 40% of calls; otherwise each of the two lines plays about 30%
            // of the time at a third of full volume.
            if(UnityEngine.Random.Range(0.0f, 1.0f) > 0.6f)
            {
                return;
            }
            
            if(UnityEngine.Random.Range(0.0f, 1.0f) > 0.5f)
            {
                SoundManager.PlaySFXSound(pickupLine1, 1, null, 0.33f);
            }
            else
            {
                SoundManager.PlaySFXSound(pickupLine2, 1, null, 0.33f);
            }

            
        }

        // Use this for initialization
        void Start()
        {
            transform.position = new Vector3(GameManager.instance.GetMapSize().min.x - startingXPosition, transform.position.y, transform.position.z);

            animationLayer = GetComponent<AnimationLayer>();

            animationLayer.SetDefaultAnimation("flyup");
            // Registering lets the GameManager call Pause and Resume on the wings.
            GameManager.instance.AddPauseable(this);
            GetComponent<PlayerHealth>().onTakeDamage += OnTakeDamage;
            shake = Camera.main.GetComponent<ScreenShake>();
            ready = false;

            StartCoroutine(Enter());
        }


        private IEnumerator Enter()
        {
            // Moves at 400 units per second from min.x - startingXPosition to min.x +
            // startingXPosition; with 200 that is 400 units, about one second.
            while (transform.position.x < GameManager.instance.GetMapSize().min.x + startingXPosition)
            {
                transform.position += new Vector3(400 * GameManager.instance.deltaTime, 0, 0);

                yield return null;
            }

            ready = true;

            // Until this call GetSpeed returns 0, so the whole scene waits for the entry to
            // finish.
            GameManager.instance.StartMoving();
        }

        public void Pause()
        {
            foreach (var wing in wings)
            {
                wing.pause();
            }
        }
        public void Resume()
        {
            foreach (var wing in wings)
            {
                wing.play();
            }
        }

        public void ChangeDirection()
        {
            // The direction and sound change even while hurt, so a touch during damage still
            // steers.
            direction *= -1;
            SoundManager.PlaySFXSound(swapClip, 1, null, 1.0f);

            // Skipping the flight animation here is fine because Update picks the animation for
            // the current direction once damage ends.
            if (takingDamage)
            {
                return;
            }

            if (direction > 0)
            {
                animationLayer.SetDefaultAnimation("flyup");
                animationLayer.Play("transup", false, true);
            }
            else
            {
                animationLayer.SetDefaultAnimation("flydown");
                animationLayer.Play("transdown", false, true);
            }
        }

        public int GetDirection()
        {
            return direction;
        }

        private void OnTakeDamage(object sender, EventArgs e)
        {
            if (direction > 0)
            {
                animationLayer.Play("damage_up", false, true);
            }
            else
            {
                animationLayer.Play("damage_down", false, true);
            }
            takingDamage = true;

            // The shake starts from a zero offset object from the ScreenShake component.
            shake.StartShake(new Vector2(2, 2), 500 / 1000.0f, shake.GetShakeObject(Vector2.zero));

            foreach (var wing in wings)
            {
                wing.gameObject.SetActive(false);
            }
        }

        protected override void OnTouchAnywhereBegan(TouchInfo info)
        {
            ChangeDirection();
        }

        // Update is called once per frame
        void Update()
        {
            // The early return also skips ProcessTouches, so touches during pause or entry are
            // dropped.
            if (GameManager.instance.IsPaused() || !ready)
            {
                return;
            }

            ProcessTouches();

            // Acceleration is added once per frame without deltaTime. With speed 300 and
            // acceleration 20, a full reversal from -300 to 300 takes 30 frames.
            currentSpeed += acceleration * direction;
            currentSpeed = Mathf.Clamp(currentSpeed, -speed, speed);

            if (takingDamage)
            {
                // Halving after the acceleration step makes the velocity settle at acceleration
                // times direction. With acceleration 20 climbing, v becomes (v + 20) / 2 each
                // frame and approaches 20.
                currentSpeed *= 0.5f;
                // Once the hurt clip is over, the wings restart from frame 1. The flight animation
                // for the current direction is restored unless it is already playing.
                if (animationLayer.GetCurrentSequenceName().IndexOf("damage") == -1)
                {
                    foreach (var wing in wings)
                    {
                        wing.gotoAndPlay(1u);
                        wing.gameObject.SetActive(true);
                    }
                    if (direction > 0)
                    {
                        if (animationLayer.GetCurrentSequenceName().IndexOf("flyup") == -1)
                        {
                            animationLayer.SetDefaultAnimation("flyup");
                            animationLayer.Play("transup", false, true);
                        }
                    }
                    else
                    {
                        if (animationLayer.GetCurrentSequenceName().IndexOf("flydown") == -1)
                        {
                            animationLayer.SetDefaultAnimation("flydown");
                            animationLayer.Play("transdown", false, true);
                        }
                    }
                    takingDamage = false;
                }
            }

            // The two-argument Vector3 leaves z at 0, so only y changes.
            transform.position += new Vector3(0, currentSpeed * GameManager.instance.deltaTime);
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            // The parent is checked as a fallback, so entities whose collider sits on a child
            // object still register hits.
            if (other.GetComponent<Entity>())
            {
                other.GetComponent<Entity>().OnCollisionWithPlayer(gameObject);
            }
            else if(other.transform.parent && other.transform.parent.GetComponent<Entity>())
            {
                other.transform.parent.GetComponent<Entity>().OnCollisionWithPlayer(gameObject);
            }
        }
    }

}
