/*
 * Switch response that turns on the attached TTMovingElement when switched on, and does nothing if
 * there is none.
 */
using UnityEngine;

/// <summary>
/// TT switch response element moving.
/// </summary>
public class TTSwitchResponseElementMoving : TTSwitchResponseElement {
	private TTMovingElement moving;

	void Awake () {
		moving = GetComponent< TTMovingElement>();
	}

    public override void switchOn () {
        switchValue();
    }

    /// <summary>
    /// Passing false disables the movement, but activated is set to true either way.
    /// </summary>
    public void switchValue (bool value=true) {
        if (moving == null) {
            return;
        }
        moving.enabled = value;
        activated = true;
    }
}
