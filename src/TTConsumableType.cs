/// <summary>
/// Consumable kinds, with none as the zero default.
/// </summary>
public enum TTConsumableType {
	none = 0,
	health = 1,
	coin = 2,
	ammo = 3,
}
