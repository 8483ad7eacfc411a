/// <summary>
/// Popup kinds, with NonePopup as the zero value.
/// </summary>
public enum TTPopUpType {
	NonePopup = 0,
	PausePopup = 1,
	VictoryPopup = 2,
	GameOverPopup = 3,
	RetryPopup = 4,
}
