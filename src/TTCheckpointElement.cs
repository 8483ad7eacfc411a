/*
 * Trigger that stores its own position as the level manager's last checkpoint whenever the player
 * enters it. The manager is found on first use and then cached.
 */
using UnityEngine;


public class TTCheckpointElement : MonoBehaviour {
    private TTLevelManager _manager;
    public TTLevelManager manager {
        get {
            if (_manager == null) {
                _manager = FindObjectOfType<TTLevelManager>();
            }
            return _manager;
        }
    }

    void OnTriggerEnter2D (Collider2D coll) {
        if (coll.gameObject.GetComponent<TabascoThiefPlayerController>() != null) {
            manager.playerLastCheckpoint = transform.position;
        }
    }
}
