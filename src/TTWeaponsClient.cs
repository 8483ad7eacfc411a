/*
 * Holds one shared instance of each of four weapons. Integer ids and TTWeaponIdentifier values
 * both index the array, so its order must match them. Integer lookups return null for negative ids
 * and the first weapon for ids that are too high.
 */
using UnityEngine;

public class TTWeaponsClient {
	// SINGLETON BEHAVIOUR
	public static TTWeaponsClient shared = new TTWeaponsClient();

	TabascoThiefWeaponBase[] weapons = {
		new TabascoThiefWeaponCurryPistol(),
		new TabascoThiefWeaponPepperBomb(),
		new TabascoThiefWeaponChillySword(),
		new TabascoThiefWeaponTabascoCannon()
	};

	private TTWeaponsClient(){

	}

	public void IncreaseWeaponAmount(TTWeaponIdentifier identifier, int amount){
		// An enum's GetHashCode is its integer value, which is used directly as the array index.
		weapons[identifier.GetHashCode()].IncreaseUses(amount);
	}

	public TabascoThiefWeaponBase GetStoredWeapon(int identifier){
		if (identifier < 0) {
			return null;
		}
		if (identifier >= weapons.Length) {
			// For example, id 7 falls back to index 0, the curry pistol.
			identifier = 0;
		}
		return weapons[identifier];
	}

	/// <summary>
	/// Maps the same indices 0 to 3 onto identifiers. Any other value gives NONE.
	/// </summary>
	public TTWeaponIdentifier getWeaponIdentifier(int identifier){
		switch (identifier) {
		case 0:
			return TTWeaponIdentifier.TTWeaponIdentifierCurryPistol;
		case 1:
			return TTWeaponIdentifier.TTWeaponIdentifierPepperBomb;
		case 2:
			return TTWeaponIdentifier.TTWeaponIdentifierChillySword;
		case 3:
			return TTWeaponIdentifier.TTWeaponIdentifierTabascoCanon;
		default:
			return TTWeaponIdentifier.TTWeaponIdentifierNONE;
		}
	}

	public TabascoThiefWeaponBase GetStoredWeapon(TTWeaponIdentifier identifier) {
		if (identifier == TTWeaponIdentifier.TTWeaponIdentifierNONE) {
			return null;
		}
		return weapons[identifier.GetHashCode()];
	}
}
