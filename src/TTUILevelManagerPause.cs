/*
 * Pauses the level when this UI element is clicked, finding the TTLevelManager once in Awake and
 * doing nothing if none exists.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TTUILevelManagerPause : MonoBehaviour, IPointerClickHandler {

	//Dependencies
	private TTLevelManager manager;

	private void Awake() {
		manager = FindObjectOfType<TTLevelManager> ();
	}


	public void OnPointerClick (PointerEventData eventData)
	{
		if (manager) {
			manager.PauseGame ();
		}
	}
}
