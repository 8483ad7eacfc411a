/*
 * Base for objects driven by switches: switchOn and switchOff are empty hooks for subclasses, and
 * activated holds their state.
 */
using UnityEngine;

public class TTSwitchResponseElement : TTStopableCharacterBehaviour {
    protected bool activated;

    public virtual void switchOn () {
    }

    public virtual void switchOff () {
    }
}
