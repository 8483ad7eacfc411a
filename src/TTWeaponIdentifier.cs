/// <summary>
/// Weapon identifiers from 0 to 3, with NONE as -1.
/// </summary>
public enum TTWeaponIdentifier {
	TTWeaponIdentifierNONE = -1,
	TTWeaponIdentifierCurryPistol = 0,
	TTWeaponIdentifierPepperBomb = 1,
	TTWeaponIdentifierChillySword = 2,
	TTWeaponIdentifierTabascoCanon = 3,
}
