/// <summary>
/// Three explosion sizes numbered from 0, Little through Heavy.
/// </summary>
public enum TTExplosion {
	Little = 0,
	Big = 1,
	Heavy = 2,
}
