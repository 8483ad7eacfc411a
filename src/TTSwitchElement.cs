using UnityEngine;

/// <summary>
/// TT switch.
/// </summary>
public class TTSwitchElement : TTStopableCharacterBehaviour {
    public TTSwitchResponseElement[] responseElements;
    public bool switchOffOnTime;
    public int timeToWait;

    protected bool activated;

    private float timeToWaitFrames;

    void Awake () {
        // timeToWait is in seconds and converted to frames at 60 per second.
        timeToWaitFrames = timeToWait * 60;
    }

    /// <summary>
    /// Reimplementation for CharacterUpdate
    /// </summary>
    public override void CharacterUpdate () {
        if (switchOffOnTime && activated) {
            // Responses are told to switch off when 120 frames remain, or after the first frame
            // of a shorter wait; the switch itself resets when the count hits zero.
            if (timeToWaitFrames-- == 0) {
                timeToWaitFrames = timeToWait * 60;
                activated = false;
            } else if (timeToWaitFrames == Mathf.Min(120, timeToWait * 60 - 1)) {
                foreach (var response in responseElements) {
                    response.switchOff();
                }
            }
        }
    }
    void OnTriggerEnter2D (Collider2D coll) {
        // Ignores touches while on, so responses are not re-triggered.
        if (activated) {
            return;
        }
        if (coll.gameObject.GetComponent<TabascoThiefPlayerController>() != null) {
            switchOn();
        }
    }

    public virtual void switchOn () {
        activated = true;
        foreach (var response in responseElements) {
            response.switchOn();
        }
    }
}
