using UnityEngine;

/// <summary>
/// TT switch response element active.
/// </summary>
public class TTSwitchResponseElementActive : TTSwitchResponseElement {
	///<summary>
	/// Reimplementation for switchOn
	/// </summary>
	public override void switchOn () {
		// Switching on hides the object; switching off does not bring it back.
		gameObject.SetActive(false);
	}

	///<summary>
	/// Reimplementation for switchOff
	/// </summary>
	public override void switchOff () {
	}
}
