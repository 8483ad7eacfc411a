	/*
	 * Base class for enemies. It subtracts damage from lifePoints, pushes the rigidbody away from
	 * the damage source, and calls lifeReachedZero (destroy by default) once life is at or below
	 * zero. It adds an AudioSource in Awake for playClip, forwards collisions with the player to
	 * the overridable CollisionWithPlayer, and finds the level manager on first use.
	 */
	using UnityEngine;
	
	public class TTEnemyElement : TTStopableCharacterBehaviour {
		public float lifePoints = 100;
		public float atkPoints = 10;
		protected AudioSource audioSource;
	    private TTLevelManager _manager;

		void Awake () {
			audioSource = gameObject.AddComponent<AudioSource>();
		}
		public virtual void ReceiveDamage(GameObject damageSource, float damageAmount) {
			lifePoints -= damageAmount;
			if (characterRigidBody != null) {
				// The knockback force is 1000 along the unit vector from the source to this enemy,
				// applied only when a rigidbody exists.
				var direction = (Vector2)(transform.position - damageSource.transform.position).normalized;
				characterRigidBody.AddForce(direction * 20 * 50);
			}
			if (lifePoints <= 0) {
				lifeReachedZero();
			}
		}

		public virtual void lifeReachedZero() {
			Destroy(gameObject);
		}

		protected void playClip(AudioClip clip) {
			audioSource.PlayOneShot(clip);
		}

		void OnCollisionEnter2D(Collision2D coll) {
			TabascoThiefPlayerController player = coll.gameObject.GetComponent<TabascoThiefPlayerController>();
			if (player != null) {
				CollisionWithPlayer(player);
			}
		}

		protected virtual void CollisionWithPlayer(TabascoThiefPlayerController p) {}

		public TTLevelManager manager {
			get {
				if (_manager == null) {
					_manager = FindObjectOfType<TTLevelManager>();
				}
				return _manager;
			}
		}
	}
