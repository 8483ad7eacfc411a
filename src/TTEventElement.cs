/*
 * Trigger that invokes inspector-assigned UnityEvents when the player enters or leaves it; other
 * colliders are ignored.
 */
using UnityEngine;
using UnityEngine.Events;

public class TTEventElement : MonoBehaviour {
	public UnityEvent onEnterHandler;
	public UnityEvent onExitHandler;

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.GetComponent<TabascoThiefPlayerController>()) {
			if (onEnterHandler != null) {
				onEnterHandler.Invoke();
			}
		}
	}

    void OnTriggerExit2D(Collider2D coll) {
        if (coll.gameObject.GetComponent<TabascoThiefPlayerController>()) {
            if (onExitHandler != null) {
                onExitHandler.Invoke();
            }
        }
    }
}
