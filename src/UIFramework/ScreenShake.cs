/*
 * Every LateUpdate sets the position to where it was in Awake plus the SetShake offset plus the
 * offsets of all running shakes. Each shake coroutine adds its ShakeObject to the list, rewrites
 * its offset every frame, and removes it after duration.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UIFramework
{
    // On the camera: offsets it by the shakes running and the shake set.
    public class ScreenShake : MonoBehaviour
    {
        public class ShakeObject
        {
            public Vector2 offset;
        }

        private readonly List<ShakeObject> shakes = new List<ShakeObject>();
        private Vector2 shake;
        /// <summary>
        /// Taken once in Awake, so any other movement of this transform is overwritten each
        /// LateUpdate.
        /// </summary>
        private Vector3 origin;

        private void Awake()
        {
            origin = transform.position;
        }

        public ShakeObject GetShakeObject(Vector2 offset)
        {
            return new ShakeObject { offset = offset };
        }

        public void StartShake(Vector2 strength, float duration)
        {
            StartShake(strength, duration, GetShakeObject(Vector2.zero));
        }

        public void StartShake(Vector2 strength, float duration, ShakeObject shakeObject)
        {
            StartCoroutine(Shake(strength, duration, shakeObject));
        }

        public void SetShake(Vector2 offset, bool active)
        {
            shake = active ? offset : Vector2.zero;
        }

        private IEnumerator Shake(Vector2 strength, float duration, ShakeObject shakeObject)
        {
            shakes.Add(shakeObject);
            // A duration of zero or less skips the loop, so the object is added and removed at
            // once without moving anything.
            for (float time = 0; time < duration; time += Time.deltaTime)
            {
                // The fade is linear: with strength (10, 5) and half the duration gone, the offset
                // stays within 5 in x and 2.5 in y.
                Vector2 direction = Random.insideUnitCircle * (1 - time / duration);
                shakeObject.offset = new Vector2(direction.x * strength.x, direction.y * strength.y);
                yield return null;
            }
            shakes.Remove(shakeObject);
        }

        private void LateUpdate()
        {
            Vector2 offset = shake;
            shakes.ForEach(shakeObject => offset += shakeObject.offset);
            transform.position = origin + (Vector3)offset;
        }
    }
}
