/*
 * Base class for scrolling map objects. In every LateUpdate it moves down by the player's vertical
 * movement times game delta time, and it is returned to the object pool once it falls far enough
 * below the camera. Update calls OnEnterPlayArea once the padded vertical extent overlaps the map
 * bounds. OnEnable resets its state so pooled instances start fresh, and OnDisable restores the
 * scale captured in Awake, undoing any flip applied elsewhere.
 */
using UnityEngine;

namespace KindergartenClimber {
	public class Entity : MonoBehaviour
	{
        float screenOffset = 0f;

        // this boolean is to know if the entity has entered the play area
        protected bool entered = false;

        SpriteRenderer sprite;
        protected float spriteHeight;
        Collider2D collider;

        // for debug purposes
        float distanceToPlayer;

        Vector3 originalScale;

        private void Awake()
        {
            originalScale = transform.localScale;
        }

        private void OnDisable()
        {
            transform.localScale = originalScale;
        }

        virtual protected void OnEnable()
        {
            screenOffset = 0f;
            entered = false;
            sprite = GetComponent<SpriteRenderer>();
            collider = GetComponent<Collider2D>();
            if (sprite)
            {
                // Four times the half-height is twice the sprite height; it pads both sides of the
                // play-area test. Objects without a sprite use 300.
                spriteHeight = 4f* sprite.bounds.extents.y;

            } else
                spriteHeight = 300f;

        }

        virtual public void OnHit(PlayerController player)
        {
        }

        virtual public void FaceCorrectWay()
        {
            
        }

        virtual public bool CheckSpawnRate()
        {
            return true;
        }

        virtual public void OnExitingMap()
        {
            ObjectPool.RemoveObject(gameObject);
        }

        // when an entity has entered the play area
        virtual protected void OnEnterPlayArea()
        {
            entered = true;
        }

        // when an entity has exited the play area
        virtual protected void OnExitPlayArea()
        {
            entered = false;
        }

        public void IncreaseOffScreenRange()
        {
            screenOffset = transform.position.y;
        }

        public void RemoveOffScreenRange()
        {
            screenOffset = 0f;
        }

        virtual protected void Update()
        {
            if (!entered)
            {
                if (transform.position.y - (spriteHeight) < GameManager.instance.GetMapSize().max.y)
                {
                    if (transform.position.y + spriteHeight > GameManager.instance.GetMapSize().min.y)
                        OnEnterPlayArea();
                }

            }

        }

        protected void Move()
        {
            // screenOffset shifts the removal threshold; IncreaseOffScreenRange sets it to the
            // entity's y at that moment, and RemoveOffScreenRange clears it.
            if (Camera.main.transform.position.y - transform.position.y > ScreenConstants.TOP_PORTRAIT*6 - screenOffset)
                OnExitingMap();

            transform.Translate(0, -GameManager.instance.player.GetMovement().y * GameManager.instance.deltaTime, 0, Space.World);
            distanceToPlayer += -GameManager.instance.player.GetMovement().y * GameManager.instance.deltaTime;
        }


        virtual protected void LateUpdate()
        {
            Move();
        }

        

    }
}
