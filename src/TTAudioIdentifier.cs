/// <summary>
/// Sound effect identifiers, six in all, numbered from 0 to 5.
/// </summary>
public enum TTAudioIdentifier {
	ChipStack5 = 0,
	AlarmEffect = 1,
	AchivementEffect = 2,
	ItemGet = 3,
	CowSound = 4,
	Jump4 = 5,
}
