/*
 * Each frame, copies the level manager's chillies count into a Text or its life ratio into an
 * Image fill, depending on which flag is set; chillies wins if both are set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TTUILevelManagerComponent : MonoBehaviour {

	public bool chillies;
	public bool health;

	//Components
	private Text chilliesText;
	private Image lifeFillImage;

	//Dependecies
	private TTLevelManager manager;

	private void Awake() {
		chilliesText = GetComponent<Text> ();
		lifeFillImage = GetComponent<Image> ();
		manager = FindObjectOfType<TTLevelManager> ();
	}

	// Update is called once per frame
	void Update () {
		if (!manager) {
			return;
		}

		if (chillies) {
			if (chilliesText) {
				chilliesText.text = manager.chillies.ToString ();
			}
		} else if (health) {
			if (lifeFillImage) {
				// A float is divided by an int here, so 75 life gives 75 / 100 = 0.75.
				lifeFillImage.fillAmount = manager.playerLife / manager.playerMaxLP;
			}
		}
	}
}
