/*
 * Tests that each player weapon, fired facing left and then right, sets its animator flag and
 * stops the player for a fixed number of steps. Each weapon spawns a hit box, shot or bomb
 * mirrored to the facing side and wired with its damage, range and explosion prefab. A second test
 * drives the bike weapon button through pointer down and up events. It checks the one heavy shot
 * it parents to the player, and that nothing fires while the player is stopped.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class WeaponTests : GameTest {
	/// <summary>
	/// Looks up the shared explosion prefab of the given kind.
	/// </summary>
	private static GameObject Explosion (TTExplosion kind) { return TTResourcesManager.shared.explosion[kind]; }

	/// <summary>A new level whose player, at (1, 2) and facing right or left, presses the weapon.</summary>
	private static TabascoThiefPlayerController Press (TTWeaponIdentifier weapon, bool right, string trigger) {
		Level(new Vector3(1, 2));
		var player = Object.FindObjectOfType<TabascoThiefPlayerController>();
		// flipX true faces right, false faces left.
		player.characterSpriteRenderer.flipX = right;
		TTWeaponsClient.shared.GetStoredWeapon(weapon).PressButton(player);
		// Pressing a weapon must at once raise its animator flag.
		Assert.True(player.characterAnimator.GetBool(trigger));
		return player;
	}

	/// <summary>
	/// Asserts the player is still stopped after the given steps and free on the very next one.
	/// </summary>
	private static void StoppedFor (TabascoThiefPlayerController player, int frames) {
		Engine.Step(frames);
		Assert.False(player.playerCanBeMoved);
		Engine.Step();
		Assert.True(player.playerCanBeMoved);
	}

	[Fact]
	public void EachWeaponStopsThePlayerAndActsWhereItFaces () {
		foreach (var right in new[] { false, true }) {
			// Sign of the facing side: offsets and scales below are mirrored by it, e.g. 1 + 0.6 *
			// -1 = 0.4 for the pistol facing left.
			float s = right ? 1 : -1;
			var player = Press(TTWeaponIdentifier.TTWeaponIdentifierChillySword, right, "chilli_sword");
			var hit = Object.FindObjectOfType<TTPhysicalHitBehaviour>();
			// The sword's hit box sits two levels under the player, and its holder is scaled by s
			// to face the same way.
			Assert.Same(player.transform, hit.transform.parent.parent);
			Assert.Equal(s, hit.transform.parent.localScale.x);
			Assert.Equal(25, hit.adapter.collisionDamage);
			Assert.Same(Explosion(TTExplosion.Little), ((TTCollisionPlayerPhisical)hit.adapter).explosionPrefab);
			StoppedFor(player, 12);

			player = Press(TTWeaponIdentifier.TTWeaponIdentifierCurryPistol, right, "curry_pistol");
			var shot = Object.FindObjectOfType<TTProjectileWeapon>();
			// The pistol shot starts 0.6 ahead and 0.38 above the player at (1, 2).
			Assert.True(shot.transform.position == new Vector3(1 + 0.6f * s, 2.38f));
			Assert.Equal(40, shot.damageAmount);
			Assert.Equal(10, shot.maxDist);
			Assert.Same(shot, ((TTCollisionPlayerProjectile)shot.adapter).projectile);
			Assert.Same(Explosion(TTExplosion.Little), shot.explosion);
			StoppedFor(player, 30);

			player = Press(TTWeaponIdentifier.TTWeaponIdentifierPepperBomb, right, "pepper_bomb");
			var bomb = Object.FindObjectOfType<TTBombWeapon>();
			Assert.True(bomb.transform.position == new Vector3(1 + 0.5f * s, 2));
			Assert.Same(bomb, ((TTCollisionPlayerExplosive)bomb.adapter).bomb);
			Assert.Equal(70, ((TTCollisionPlayerPhisical)bomb.explosionAdapter).collisionDamage);
			Assert.Same(Explosion(TTExplosion.Big), bomb.explosion);
			StoppedFor(player, 30);
			// After the 31 steps of the stop, the bomb's velocity is 50 * s / 60, e.g. about 0.833
			// to the right, with no vertical speed.
			Assert.True(bomb.rigidBody.velocity == new Vector2(50 * s / 60, 0));

			player = Press(TTWeaponIdentifier.TTWeaponIdentifierTabascoCanon, right, "tabasco_cannon");
			// The cannon bullet is a child of the player and stays inactive right after the press,
			// 0.8 ahead and 0.43 up.
			shot = player.transform.FindChild("TabascoCannonBullet").GetComponent<TTProjectileWeapon>();
			Assert.False(shot.gameObject.activeSelf);
			Assert.True(shot.transform.position == new Vector3(1 + 0.8f * s, 2.43f));
			Assert.Equal(200, shot.damageAmount);
			Assert.Equal(200, ((TTCollisionPlayerPhisical)shot.explosionAdapter).collisionDamage);
			Assert.Same(Explosion(TTExplosion.Heavy), shot.explosion);
			StoppedFor(player, 60);
		}
	}

	[Fact]
	public void TheBikeButtonFiresOneHeavyShotWhereThePlayerFacesUnlessItIsStopped () {
		TTPlayerBikeControllerWeaponButton button = null;
		// The button is built during level setup, with a shot prefab passed in before the level
		// starts.
		Level(new Vector3(1, 2), () => {
			button = Make("Weapon", Vector3.zero, typeof(Image), typeof(TTPlayerBikeControllerWeaponButton)).GetComponent<TTPlayerBikeControllerWeaponButton>();
			button.projectilePrefab = Engine.MakePrefab(Shot("Heavy", 8));
		});
		Engine.Step();
		var player = Object.FindObjectOfType<TabascoThiefPlayerController>();
		foreach (var right in new[] { false, true }) {
			player.characterSpriteRenderer.flipX = right;
			button.OnPointerDown(new PointerEventData());
			// A down and up pair fires one shot.
			button.OnPointerUp(new PointerEventData());
			var shots = Object.FindObjectsOfType<TTProjectileWeapon>();
			var shot = shots[shots.Length - 1];
			// The first shot is still alive on the second pass, so the count grows from 1 to 2.
			Assert.Equal(right ? 2 : 1, shots.Length);
			Assert.Same(player.transform, shot.transform.parent);
			// The shot is parented to the player and starts at its position.
			Assert.True(shot.transform.position == player.transform.position);
			Assert.True(shot.direction == (right ? Vector3.right : Vector3.left));
			Assert.Equal(1, shot.speed);
			Assert.Equal(30, shot.maxDist);
			Assert.Equal(1000000, shot.damageAmount);
			Assert.Equal(1000000, ((TTCollisionPlayerPhisical)shot.explosionAdapter).collisionDamage);
			Assert.Same(shot, ((TTCollisionPlayerProjectile)shot.adapter).projectile);
			Assert.Same(Explosion(TTExplosion.Heavy), shot.explosion);

			// While the player is stopped, the same press fires nothing.
			player.StopCharacterForSeconds(1);
			Engine.Step();
			button.OnPointerDown(new PointerEventData());
			button.OnPointerUp(new PointerEventData());
			Assert.Equal(shots.Length, Object.FindObjectsOfType<TTProjectileWeapon>().Length);
			// Lets the one-second stop run out before the next facing is tried.
			Engine.Step(60);
		}
	}
}
