using UnityEngine;

public class CollectibleFlying : MonoBehaviour
{
    // Flies the collectible to a HUD element (in screen pixels), then returns it to the pool.
    public void StartFlying(GameObject obj, GameObject target, float time)
    {
        Vector3 targetPosition = Camera.main.ScreenToWorldPoint(target.transform.position);
        LeanTween.move(obj, targetPosition, time).setEaseOutQuad().setOnComplete(() => ObjectPool.RemoveObject(obj));
    }
}
