/*
 * Boss enemy whose Evaluate picks a weighted random action: smash, fire a tabasco cannon, wait or
 * move. After more than five attacks it becomes a trigger and is pushed sideways, free to move
 * only along x. Twenty frames later it jumps to whichever preset position is farthest from the
 * player, where its collider and frozen rigidbody are restored.
 */
using UnityEngine;

public class TTBossMariachi : TabascoThiefBossEnemyBase
{
		public GameObject TabascoCannonPrefab;

		/// <summary>
		/// -1 means no jump is pending. The post-decrement in CharacterUpdate fires ChangePosition
		/// only when it reads exactly 0, so a value of 20 triggers the move on the 21st update.
		/// </summary>
		private int timeToJump = -1;

		public override void CharacterUpdate ()
		{
				base.CharacterUpdate ();
				if (timeToJump-- == 0) {
						ChangePosition ();
				}
		}

		protected override void Evaluate ()
		{
				if (manager.playerLife <= 0) {
						return;
				}
				var playerPosition = (Vector2)player.transform.position;
				var myPosition = (Vector2)transform.position;
				// The weights are GuitarSmash 8 only within 1.5 units on x; FireCannon 10 in the
				// same lane and out of range, 4 in the same lane and in range, 2 otherwise; Await
				// 4; and ChangePosition 2.
				bool laneInTheMiddle = Mathf.Abs (playerPosition.y - myPosition.y) < 0.6f;
				bool inRange = Mathf.Abs (playerPosition.x - myPosition.x) < 1.5f;
				ExecuteActionForProbability (
						new System.Action[] {GuitarSmash, FireCannon, Await, ChangePosition},
						new int[] {inRange ? 8 : 0, laneInTheMiddle ? inRange ? 4 : 10 : 2, 4, 2}
				);
		}

		protected override void IsBeingAttacked (int numberOfAttacks)
		{
				LookAtPlayer ();
				if (numberOfAttacks > 5) {
						characterCollider.isTrigger = true;
						// XOR removes FreezePositionX from FreezeAll, leaving only horizontal
						// movement free.
						characterRigidBody.constraints = RigidbodyConstraints2D.FreezeAll ^ RigidbodyConstraints2D.FreezePositionX;
						// The force is 100000 toward the side of x = 0 that the boss is already
						// on.
						characterRigidBody.AddForce (50 * 2000 * Mathf.Sign (transform.position.x) * Vector2.right);
						timeToJump = 20;
				}
		}

		public void Await ()
		{
				WaitFor (1.0f);
		}

		public void GuitarSmash ()
		{
		}

		public new Transform[] positions;

		/// <summary>
		/// Ties keep the first position found. With an empty array, or every position at the
		/// player's location, the boss moves to the world origin.
		/// </summary>
		public void ChangePosition ()
		{
				float distance = 0f;
				Vector3 farthestPosition = Vector3.zero;
				foreach (Transform t in this.positions) {
						float distanceToPlayer = Vector3.Distance (t.position, this.player.transform.position);
						if (distanceToPlayer > distance) {
								distance = distanceToPlayer;
								farthestPosition = t.position;
						}
				}
				this.transform.position = farthestPosition;
				this.characterCollider.isTrigger = false;
				this.characterRigidBody.constraints = RigidbodyConstraints2D.FreezeAll;
				this.LookAtPlayer ();
		}

		public void FireCannon ()
		{
				this.LookAtPlayer ();
				GameObject cannon = Instantiate (this.TabascoCannonPrefab);
				// The projectile is taken from the second child (index 1) of the spawned cannon.
				// It fires right when the sprite is flipped, otherwise left, and the cannon is
				// placed one unit that way.
				TTProjectileWeapon gun = cannon.transform.GetChild (1).GetComponentInChildren<TTProjectileWeapon> ();
				gun.direction = Vector3.right * (this.characterSpriteRenderer.flipX ? 1f : -1f);
				TTCollisionEnemyProjectile adapter = new TTCollisionEnemyProjectile ();
				adapter.projectile = gun;
				gun.adapter = adapter;
				gun.damageAmount = 15f;
				gun.explosion = TTResourcesManager.shared.explosion [TTExplosion.Heavy];
				var spinAdapter = new TTCollisionEnemyPhisical ();
				spinAdapter.collisionDamage = 5;
				gun.explosionAdapter = spinAdapter;
				cannon.transform.position = this.transform.position + gun.direction;
				this.WaitFor (4f);
		}
}
