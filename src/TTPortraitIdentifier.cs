/// <summary>
/// Portrait identifiers numbered consecutively from 0 to 23, grouped by character: fourteen for
/// Dawn, then five for Chiriya, then five for Mariachi.
/// </summary>
public enum TTPortraitIdentifier {
	DawnNormal = 0,
	DawnHappy = 1,
	DawnNervous = 2,
	DawnNervous2 = 3,
	DawnNervous3 = 4,
	DawnSerious = 5,
	DawnAngry = 6,
	DawnThink = 7,
	DawnCheer = 8,
	DawnExcited = 9,
	DawnSurprise = 10,
	DawnLove = 11,
	DawnTabasco = 12,
	DawnDamage = 13,
	ChiriyaNormal = 14,
	ChiriyaSerious = 15,
	ChiriyaThink = 16,
	ChiriyaAngry = 17,
	ChiriyaHappy = 18,
	MariachiNormal = 19,
	MariachiNeat = 20,
	MariachiCannon = 21,
	MariachiAngry = 22,
	MariachiDamage = 23,
}
