/*
 * Platform that moves back and forth along x or y from its starting position, by speed × 0.025 ×
 * direction per update. At each end it clamps to the turning point, reverses, and pauses for about
 * timeToWait × 60 updates. A player resting on it through a collision is moved by the same delta.
 */
using UnityEngine;

public class TTMovingElement : TTStopableCharacterBehaviour {
	public float speed = 2;
	public float direction = 1;
    public float offset = 0;
	public float amountDisplacement;
	public bool vertical;
	public float timeToWait;
	private bool isWaiting;
	private float timeWaited;
	private const float displacementFactor = 0.025f;
	private TabascoThiefPlayerController player;
	private Vector2 initialPos;

	void Awake () {
		initialPos = transform.position;
	}

	public override void CharacterUpdate () {
		if (isWaiting) {
			// The pause ends once the counter passes timeToWait × 60, so timeToWait = 1 pauses for
			// 61 updates.
			isWaiting = timeWaited++ <= timeToWait * 60;
			return;
		}
		Vector2 currentPosition = transform.position;
		Vector2 displacement = (vertical ? Vector2.up : Vector2.right ) * speed * displacementFactor * direction;
		transform.Translate(displacement);
		if (vertical) {
			// The turning point depends on the current direction. With start 0, amountDisplacement
			// 3 and offset 1, it turns at 4 going up or right, and at -2 going down or left.
			var max = initialPos.y + amountDisplacement * direction + offset;
			if ((direction > 0 && transform.position.y >= max) || (direction < 0 && transform.position.y <= max)) {
				transform.position = new Vector2(transform.position.x, max);
				direction *= -1;
				isWaiting = true;
				timeWaited = 0;
			}
		} else {
			var max = initialPos.x + amountDisplacement * direction + offset;
			if ((direction > 0 && transform.position.x >= max) || (direction < 0 && transform.position.x <= max)) {
				transform.position = new Vector2(max, transform.position.y);
				direction *= -1;
				isWaiting = true;
				timeWaited = 0;
			}
		}
		// The delta is measured after clamping, so the player moves exactly as far as the platform
		// did.
		movePlayer((Vector2)transform.position - currentPosition);
	}

	public void ResetPosition () {
		transform.position = initialPos;
		isWaiting = false;
	}

	void movePlayer (Vector2 delta) {
		if (player != null) {
			player.transform.Translate(delta);
		}
	}

	/// <summary>
	/// A collision with any other object sets player back to null.
	/// </summary>
	void OnCollisionEnter2D (Collision2D coll) {
		player = coll.gameObject.GetComponent<TabascoThiefPlayerController>();
	}

	void OnCollisionExit2D (Collision2D coll) {
		if (coll.gameObject.GetComponent<TabascoThiefPlayerController>()) {
			player = null;
		}
	}
}
