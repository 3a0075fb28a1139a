using UnityEngine;

namespace SkySwimmer {
    public class Entity : MonoBehaviour {

        // How far past the left edge of the map an entity goes before it returns to the pool.
        private const float OffMapMargin = 500;

        public virtual void OnCollisionWithPlayer(GameObject player)
        {
        }

        public virtual void ResetEntity()
        {
        }

        protected virtual void Update()
        {
            MoveEntity();
        }

        protected virtual void MoveEntity()
        {
            transform.Translate(-GameManager.instance.GetSpeed() * GameManager.instance.deltaTime, 0, 0);
        }

        // In LateUpdate, which Cloud and Leaf still reach as they override Update.
        private void LateUpdate()
        {
            if (transform.position.x < GameManager.instance.GetMapSize().min.x - OffMapMargin)
            {
                ObjectPool.RemoveObject(gameObject);
            }
        }
    }

}
