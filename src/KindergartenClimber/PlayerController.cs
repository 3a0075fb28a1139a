/*
 * Climber player that only moves itself sideways: each touch mirrors the target x about zero and
 * Update slides toward it, while upward climbing is exposed as a speed through GetMovement.
 * Trigger contacts are handed to the Entity that was touched.
 */
using UnityEngine;

namespace KindergartenClimber {
    // Climbs up one of the two walls; a touch jumps it to the other.
    public class PlayerController : InputController
    {
        [SerializeField]
        private float climbSpeed = 600;

        [SerializeField]
        private float jumpSpeed = 4000;

        private Vector3 startPos;
        private float targetX;

        private void Awake()
        {
            startPos = transform.position;
            // The target starts at the start x, so no slide happens until the first touch.
            targetX = startPos.x;
        }

        public Vector2 GetMovement()
        {
            return enabled ? new Vector2(0, climbSpeed) : Vector2.zero;
        }

        public Vector3 GetStartPos()
        {
            return startPos;
        }

        public void Reset()
        {
            // Aims at the current x, which cancels any slide in progress.
            targetX = transform.position.x;
        }

        private void Update()
        {
            ProcessTouches();
            Vector3 position = transform.position;
            // At 4000 units a second, a jump from -480 to 480 takes 0.24 s; while the manager is
            // paused the step is zero.
            transform.position = new Vector3(Mathf.MoveTowards(position.x, targetX, jumpSpeed * GameManager.instance.deltaTime), position.y, position.z);
        }

        protected override void OnTouchAnywhereBegan(TouchInfo info)
        {
            targetX = -targetX;
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            Entity entity = other.GetComponentInParent<Entity>();
            if (entity != null)
            {
                entity.OnHit(this);
            }
        }
    }
}
