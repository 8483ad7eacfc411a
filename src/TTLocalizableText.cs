/*
 * On Start, sets the Text to the language manager's string for localizableIdentifier.
 */
using UnityEngine;
using UnityEngine.UI;

public class TTLocalizableText : MonoBehaviour {
	public string localizableIdentifier = string.Empty;
	private Text _text;

	// Use this for initialization
	void Start () {
	
		this.localizableText.text = TTLanguageManager.sharedManager.lt(this.localizableIdentifier);
	}

	protected Text localizableText {
		get{
			// Fetched once; Unity's null check also fetches again if the component was destroyed.
			if (!_text){
				_text = this.GetComponent<Text>();
			}
			return _text;
		}
	}
}
