/*
 * Switch that spawns amountOfAmmo copies of a weapon pickup prefab when the player touches it
 * while it is ready. It starts activated, and each update while activated it checks the stored
 * ammo for its weapon. Once that ammo is zero and the last spawned pickup no longer exists, it
 * becomes ready and shows switchOnSprite. switchOffSprite marks the activated state.
 */
using UnityEngine;

public class TTSwitchElementWithAmmo : TTStopableCharacterBehaviour {
    public int amountOfAmmo = 3;
    public TTWeaponIdentifier weaponIdentifier;
    private GameObject weaponInstance;
    private bool activated;

    public GameObject weaponConsumablePrefab;
    public Transform weaponConsumablePosition;

    public Sprite switchOffSprite;
    public Sprite switchOnSprite;

    void Awake () {
        activated = true;
        characterSpriteRenderer.sprite = switchOffSprite;
    }

    public override void CharacterUpdate () {
        if (this.activated) {
            var weapon = TTWeaponsClient.shared.GetStoredWeapon(weaponIdentifier);
            // weaponInstance holds only the last pickup spawned, so only that one is checked.
            if (weapon.weaponAmmo == 0 && weaponInstance == null) {
                activated = false;
                characterSpriteRenderer.sprite = switchOnSprite;
            } else {
                activated = true;
                characterSpriteRenderer.sprite = switchOffSprite;
            }
        } else {
            characterSpriteRenderer.sprite = switchOnSprite;
        }
    }

    void OnTriggerEnter2D (Collider2D coll) {
        if (activated) {
            return;
        }
        // Any collider entering while the switch is ready marks it activated, but only the player
        // spawns pickups. Without pickups, the next update re-arms the switch if ammo is still
        // zero.
        activated = true;
        characterSpriteRenderer.sprite = switchOffSprite;
        if (coll.gameObject.GetComponent<TabascoThiefPlayerController>() != null) {
            switchOn();
        }
    }

    public virtual void switchOn () {
        activated = true;
        for (int i = 0; i < amountOfAmmo; i++) {
            weaponInstance = Instantiate(weaponConsumablePrefab);
            weaponInstance.transform.position = weaponConsumablePosition.position;
        }
    }
}
