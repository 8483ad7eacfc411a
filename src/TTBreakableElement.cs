/*
 * Destroys its object, or first spawns prefabAfterDestroying at the same position, turning off
 * collision on that instance when it carries a TTExplosionBehaviour.
 */
using UnityEngine;

public class TTBreakableElement : MonoBehaviour {
    public GameObject prefabAfterDestroying;

    public virtual void DestroyItem() {
        Destroy(gameObject);
    }

    public virtual void DestroyItemWithAnimation() {
        GameObject newInstance = Instantiate(prefabAfterDestroying);
        var explosion = newInstance.GetComponent<TTExplosionBehaviour>();
        if (explosion) {
            explosion.enableCollision = false;
        }
        newInstance.transform.position = gameObject.transform.position;
        DestroyItem();
    }
}
