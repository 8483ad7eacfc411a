using UnityEngine;

/// <summary>
/// TT switch response element rotate.
/// </summary>
public class TTSwitchResponseElementRotate : TTSwitchResponseElement {
    public Vector2 rotationPoint;
	public float angle;
	public float totalSteps = 100;
    private Vector3 realRotationPoint;

	private float step;
	private float stepIncrement;
	private bool isAnimating;
	private float toAngle;
	private float originalAngle;

	void Awake () {
        var bounds = characterSpriteRenderer.bounds;
        // rotationPoint is a 0..1 fraction of the sprite bounds, e.g. (0.5, 0) is the bottom
        // centre.
        realRotationPoint = new Vector2(
            bounds.max.x * rotationPoint.x + bounds.min.x * (1 - rotationPoint.x),
            bounds.max.y * rotationPoint.y + bounds.min.y * (1 - rotationPoint.y)
        );
		// Rotates angle/totalSteps degrees per frame; 90 over 100 steps is 0.9 per frame.
		stepIncrement = angle /totalSteps;
		toAngle = angle;
		originalAngle = transform.rotation.eulerAngles.z;
	}

    public override void CharacterUpdate () {
		if (!isAnimating) {
			return;
		}
        transform.RotateAround(realRotationPoint, Vector3.back, stepIncrement);
		step += stepIncrement;
		// When the target is reached the animation stops; switchOn and switchOff set the
		// direction of the next one.
		if ((step >= toAngle && stepIncrement > 0) || (step <= toAngle && stepIncrement < 0)) {
			isAnimating = false;
			stepIncrement *= -1;
		}
	}

	///<summary>
	/// Reimplementation for switchOn
	/// </summary>
	public override void switchOn () {
		if (activated) {
			return;
		}
		activated = true;
		isAnimating = true;
		stepIncrement = angle /totalSteps;
		toAngle = angle;
	}

	///<summary>
	/// Reimplementation for switchOff
	/// </summary>
	public override void switchOff () {
		if (!activated) {
			return;
		}
		activated = false;
		isAnimating = true;
		stepIncrement = -angle /totalSteps;
		// The return target is no step from the starting rotation of the object.
		toAngle = 0;
	}
}
