/*
 * On button press, spawns a projectile at the player and parents it there. It wires hit and
 * explosion adapters with the same damage value and sends the projectile the way the player faces.
 */
using UnityEngine;

public class TTPlayerBikeControllerWeaponButton : TabascoThiefPlayerControllerButton {
	public TTProjectileWeapon projectilePrefab;

	protected override void PlayerButtonDown()
	{
		TTCollisionPlayerProjectile collision = new TTCollisionPlayerProjectile();
		var projectile = collision.projectile = Instantiate(this.projectilePrefab);
		projectile.damageAmount = 1000000.0f;
		projectile.transform.SetParent(this.player.transform);
		projectile.adapter = collision;

		projectile.explosion = TTResourcesManager.shared.explosion[TTExplosion.Heavy];
		projectile.explosionAdapter = new TTCollisionPlayerPhisical();
		projectile.explosionAdapter.collisionDamage = projectile.damageAmount;


		// With flipX true the projectile goes right; otherwise it goes left.
		projectile.direction = this.player.characterSpriteRenderer.flipX? Vector2.right:Vector2.left;
		projectile.transform.position = this.player.transform.position;
		projectile.speed = 1f;
		projectile.maxDist = 30;

	}
}
