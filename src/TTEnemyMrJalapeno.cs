using UnityEngine;

/// <summary>
/// TT enemy Mr Jalapano.
/// </summary>
public class TTEnemyMrJalapeno : TTEnemyElement {
	public bool canJump = true;
	public float jumpStrength = 10;
    public GameObject attackPrefab;
	private float timeToJump = 60;

	/// <summary>
	/// Reimplementation for CharacterUpdate
	/// </summary>
	public override void CharacterUpdate () {
		// Tries a jump every 60 frames, and only when almost stationary, so it never jumps in
		// mid-air.
		if (timeToJump-- <= 0) {
			if (canJump) {
				if (characterRigidBody.velocity.magnitude <= 0.001f) {
					characterRigidBody.AddForce(Vector2.up * jumpStrength);
				}
			}
			timeToJump = 60;
		}
	}
}
