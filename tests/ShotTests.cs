/*
 * Tests player projectiles, bombs and explosions against enemies in the scene. Each test places an
 * enemy with 100 life, fires or spawns a weapon effect, and steps the engine frame by frame. It
 * then checks the enemy's life, where explosions appear and when the objects are destroyed.
 */
using UnityEngine;
using Xunit;

public class ShotTests : GameTest {
	private static TabascoThiefPlayerController Player () { return Object.FindObjectOfType<TabascoThiefPlayerController>(); }

	/// <summary>
	/// Places an enemy character at the given position.
	/// </summary>
	private static TTEnemyElement Enemy (Vector3 position) { return Character<TTEnemyElement>("Enemy", position); }

	/// <summary>
	/// Spawns a little explosion at a position, with collision on or off, dealing 10 damage to the
	/// player's foes.
	/// </summary>
	private static TTExplosionBehaviour Blast (Vector3 position, bool collision) {
		var blast = Object.Instantiate(TTResourcesManager.shared.explosion[TTExplosion.Little]).GetComponent<TTExplosionBehaviour>();
		blast.transform.position = position;
		blast.enableCollision = collision;
		blast.adapter = new TTCollisionPlayerPhisical { collisionDamage = 10 };
		return blast;
	}

	[Fact]
	public void APlayersShotHitsAnEnemyOrIsGonePastItsRange () {
		Level(Vector3.zero, () => Enemy(new Vector3(3, 0)));
		var enemy = Object.FindObjectOfType<TTEnemyElement>();
		var pistol = TTWeaponsClient.shared.GetStoredWeapon(TTWeaponIdentifier.TTWeaponIdentifierCurryPistol);
		pistol.PressButton(Player());
		Player().characterSpriteRenderer.flipX = true;
		// The first shot leaves facing left (flipX false), the second facing right toward the
		// enemy at (3, 0).
		pistol.PressButton(Player());
		var shots = Object.FindObjectsOfType<TTProjectileWeapon>();
		Engine.Step(15);
		// One pistol shot of 40 takes the enemy from 100 to 60.
		Assert.Equal(60, enemy.lifePoints);
		Assert.False(shots[1]);
		// Left where the shot (0.6 + 1.4 ± 0.5, 0.38 ± 0.5) meets the enemy (3 ± 0.5, 0 ± 0.5).
		Assert.True(Object.FindObjectOfType<TTExplosionBehaviour>().transform.position == new Vector3(2.5f, 0.19f));
		Engine.Step(80);
		// The left shot hits nothing and still exists after 95 steps, but its 10-unit range ends
		// it by step 105.
		Assert.True(shots[0]);
		Engine.Step(10);
		Assert.False(shots[0]);
	}

	[Fact]
	public void APlayersBombGoesOffOnAnEnemyAndItsBlastHurtsIt () {
		Level(Vector3.zero, () => Enemy(new Vector3(1.6f, 0)));
		var enemy = Object.FindObjectOfType<TTEnemyElement>();
		Player().characterSpriteRenderer.flipX = true;
		// Facing right, the bomb starts 0.5 ahead of the player, 1.1 short of the enemy.
		TTWeaponsClient.shared.GetStoredWeapon(TTWeaponIdentifier.TTWeaponIdentifierPepperBomb).PressButton(Player());
		var bomb = Object.FindObjectOfType<TTBombWeapon>();
		Engine.Step(7);
		Assert.True(bomb);
		Engine.Step();
		Assert.False(bomb);
		Assert.Equal(100, enemy.lifePoints);
		Engine.Step();
		// The blast lands one step after the bomb is gone, taking 70 for 100 - 70 = 30.
		Assert.Equal(30, enemy.lifePoints);
	}

	[Fact]
	public void AnExplosionHurtsOnlyWithCollisionOnAndBeforeItsCutOffAndGoesWhenItsAnimationEnds () {
		var enemy = Enemy(new Vector3(5, 0));
		var off = Blast(new Vector3(5, 0), false);
		var late = Blast(new Vector3(9, 0), true);
		Engine.Step(35);
		// The enemy moves under the live blast only after 35 steps, so taking no damage shows that
		// blast has stopped hurting by then, and the other never hurts with collision off.
		enemy.transform.position = new Vector3(9, 0);
		Engine.Step(24);
		Assert.Equal(100, enemy.lifePoints);
		Assert.True(off && late);
		Engine.Step(3);
		// Both blasts still exist after 59 steps and are gone by 62.
		Assert.False(off || late);
	}
}
