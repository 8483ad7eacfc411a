using UnityEngine;

/// <summary>
/// Thrown bomb; its adapter decides on contact when it goes off.
/// </summary>
public class TTBombWeapon : TTStopableCharacterBehaviour {
	public TTCollisionAdapter adapter;
	public TTCollisionAdapter explosionAdapter;
	public GameObject explosion;

	public Rigidbody2D rigidBody { get { return characterRigidBody; } }

	void OnTriggerEnter2D (Collider2D other) {
		if (adapter != null) {
			adapter.OnTrigger2D(gameObject, other.gameObject);
		}
	}

	/// <summary>
	/// Leaves the explosion where the bomb is, hitting through explosionAdapter, and removes the bomb.
	/// </summary>
	public void GoBoom () {
		GameObject instance = Instantiate(explosion);
		instance.transform.position = transform.position;
		instance.GetComponent<TTExplosionBehaviour>().adapter = explosionAdapter;
		Destroy(gameObject);
	}
}
