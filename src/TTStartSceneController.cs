/*
 * On the start scene, Awake requests products from TTIAPClient and triggers resource loading;
 * NextScene sends first-time players to the introduction and others to Menu.
 */
using UnityEngine;

public class TTStartSceneController : MonoBehaviour {


	private void Awake() {
		Application.targetFrameRate = 60;

		TTIAPClient.shared.requestProducts ();
        TTResourcesManager.shared.loadResources();
	}

	public void NextScene () {
		var sceneManager = FindObjectOfType<TTSceneManager> ();
		if (TTPlayerClient.shared.firstTime) {
			sceneManager.ChangeScene ("01-introduction");
		} else {
			sceneManager.ChangeScene ("Menu");
		}
	} 

}
