/*
 * Spawns the level's popups from prefab fields: victory with a localized title, game over, and
 * pause, where the pause message is parented under a new armory menu canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class TTPopupDelegate : MonoBehaviour {

	public TTUIMenuCanvasController armoryPopup;
	public TTUIPopupMessage pausePopup;
	public TTUIPopupMessage victoryPopup;
	public TTUIPopupMessage gameOverPopup;
	public TTUIPopupMessage retryPopup;


	//General Methods
	public void VictoryPopup (int chillies)
	{
		var popup = Instantiate (victoryPopup);
		popup.title = TTLanguageManager.sharedManager.lt ("level_completed");
		// With no chillies collected, the subtitle shows a localized congratulation instead of
		// "0".
		popup.subTitle = chillies == 0 ? TTLanguageManager.sharedManager.lt ("congratulations") : chillies.ToString ();
	}

	public void GameOverPopup ()
	{
		Instantiate (gameOverPopup);
	}

	public void PauseGamePopup ()
	{

		var popup = Instantiate (armoryPopup);
		var pauseMessage = Instantiate (pausePopup);

		pauseMessage.transform.SetParent (popup.transform);
	}
}
