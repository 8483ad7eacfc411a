using UnityEngine;

/// <summary>
/// Shot that flies along direction until it has travelled maxDist; contacts go to its adapter.
/// </summary>
public class TTProjectileWeapon : TTStopableCharacterBehaviour {
	public Vector3 direction;
	public float speed;
	public float maxDist;
	public float damageAmount;
	public TTCollisionAdapter adapter;
	public GameObject explosion;
	public TTCollisionAdapter explosionAdapter;

	private float travelledDistance;

	public override void CharacterUpdate () {
		Vector3 displacement = direction * speed * Time.deltaTime;
		transform.position += displacement;
		travelledDistance += displacement.magnitude;
		if (travelledDistance >= maxDist) {
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (adapter != null) {
			// The projectile adapters deal collisionDamage, so the shot hands its damage on.
			adapter.collisionDamage = damageAmount;
			adapter.OnTrigger2D(gameObject, other.gameObject);
		}
	}

	/// <summary>
	/// Leaves the explosion at the point of impact, hitting through explosionAdapter.
	/// </summary>
	public void ProjectileImpacted (Vector2 point) {
		GameObject instance = Instantiate(explosion);
		instance.transform.position = point;
		instance.GetComponent<TTExplosionBehaviour>().adapter = explosionAdapter;
	}
}
