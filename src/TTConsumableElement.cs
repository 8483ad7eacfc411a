/*
 * Pickup that reacts only to the player entering its trigger. It spawns an optional effect,
 * applies a coin, health or ammo reward by type, then destroys itself. The level manager is found
 * on first use and then cached.
 */
using UnityEngine;

/// <summary>
/// TT consumable element.
/// </summary>
public class TTConsumableElement : TTStopableCharacterBehaviour {
    public GameObject consumableEffect;
    public TTConsumableType type;
    public TTWeaponIdentifier ammo;
    public uint amount;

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
            if (consumableEffect) {
                GameObject explosion = Instantiate(consumableEffect);
                explosion.transform.position = transform.position;
            }
            // A type outside these three cases applies nothing, but the pickup is still destroyed.
            switch (type) {
            case TTConsumableType.coin:
                responseForCoin();
                break;
            case TTConsumableType.health:
                responseForHealth();
                break;
            case TTConsumableType.ammo:
                responseForAmmo();
                break;
            }
            Destroy(this.gameObject);
        }
    }

    void responseForCoin () {
        // amount is a uint cast to int, so values above int.MaxValue turn negative.
        manager.IncreaseChillies((int)amount);
    }

    void responseForHealth () {
        if (manager != null) {
            // Health pickups ignore amount and add a third of playerMaxLP.
            manager.playerLife += manager.playerMaxLP/3;
        }
    }

    void responseForAmmo () {
        TTWeaponsClient.shared.IncreaseWeaponAmount(ammo, (int)amount);
    }
}
