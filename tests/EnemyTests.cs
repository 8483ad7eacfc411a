/*
 * Checks enemy damage and death, the jalapeno's jump, shots from the cactus and the cannon, and
 * both player collision adapters against an enemy, a breakable and a switch. The Level helper
 * builds the scene with its level manager and player. This file's no-argument Player finds that
 * player instead of making a new one.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest {
	private static TabascoThiefPlayerController Player () { return Object.FindObjectOfType<TabascoThiefPlayerController>(); }

	[Fact]
	public void AnEnemyIsPushedAwayByDamageAndDiesAtZeroLife () {
		var enemy = Character<TTEnemyElement>("Enemy", new Vector3(3, 4));
		var source = Make("Source", Vector3.zero);
		enemy.ReceiveDamage(source, 40);
		Engine.Step();
		// 40 damage leaves 60 of the enemy's life.
		Assert.Equal(60, enemy.lifePoints);
		// A push of 1000 away from the source, (0.6, 0.8) of it, over one 1/60 s step.
		Assert.True(enemy.characterRigidBody.velocity == new Vector2(10, 40f / 3));
		enemy.ReceiveDamage(source, 60);
		Engine.Step();
		// Another 60 brings life to zero, and the enemy is destroyed within a step.
		Assert.False(enemy);
	}

	[Fact]
	public void MrJalapenoJumpsOnlyWhenStill () {
		var body = Character<TTEnemyMrJalapeno>("Jalapeno", Vector3.zero).characterRigidBody;
		Engine.Step(61);
		// For the first 61 frames the body has not moved.
		Assert.True(body.velocity == Vector2.zero);
		Engine.Step();
		Assert.True(body.velocity == new Vector2(0, 10f / 60));
		Engine.Step(70);
		// Seventy steps later the velocity is still (0, 1/6), so no new jump is added while the
		// body moves.
		Assert.True(body.velocity == new Vector2(0, 10f / 60));
	}

	[Fact]
	public void TheCactusShootsAPlayerInItsLaneWithinReach () {
		var level = Level(new Vector3(6, 0), () => Character<TTEnemyCactus>("Cactus", Vector3.zero).projectilePrefab = Engine.MakePrefab(Shot("Spine", 6)));
		Engine.Step(61);
		// Being 1.5 above the cactus puts the player out of its lane, so it does not shoot.
		Player().transform.position = new Vector3(3, 1.5f);
		Engine.Step();
		Assert.Null(Object.FindObjectOfType<TTProjectileWeapon>());
		Player().transform.position = new Vector3(-3, 0.5f);
		Engine.Step();
		var spine = Object.FindObjectOfType<TTProjectileWeapon>();
		// With the player at x -3, the spine flies left, with a reach of 10.
		Assert.True(spine.direction == Vector3.left);
		Assert.Equal(10, spine.maxDist);
		// It flies through the cactus and hits the player for the cactus's 10.
		Engine.Step(21);
		Assert.Equal(90, level.playerLife);
		Assert.False(spine);
	}

	[Fact]
	public void TheCannonTurnsTowardThePlayerWithinItsAnglesAndFiresWhenClose () {
		TTAutoFiringCannon cannon = null;
		var level = Level(new Vector3(0, 4), () => {
			cannon = Character<TTAutoFiringCannon>("Cannon", Vector3.zero);
			cannon.maxAngle = 60;
			cannon.minDistance = 3;
			cannon.projectile = Engine.MakePrefab(Shot("Ball", 6));
		});
		// A hundredth of the way a frame, it reaches its 60 degree limit in about 132 frames.
		Engine.Step(140);
		Assert.Equal(60, cannon.transform.eulerAngles.z, 3);
		Assert.Null(Object.FindObjectOfType<TTProjectileWeapon>());
		Player().transform.position = new Vector3(0, 2);
		Engine.Step();
		var ball = Object.FindObjectOfType<TTProjectileWeapon>();
		// The cannon sits at the origin, so the ball appears one unit out along its facing
		// direction.
		Assert.True(ball.transform.position == cannon.transform.right);
		Engine.Step(3);
		// Three steps later the ball has hit and cost the player 5 of 100.
		Assert.Equal(95, level.playerLife);
	}

	[Fact]
	public void PlayerShotsBlastsAndBladesHurtEnemiesBreakBreakablesAndTripSwitches () {
		foreach (var adapter in new TTCollisionAdapter[] { new TTCollisionPlayerProjectile(), new TTCollisionPlayerPhisical() }) {
			// Each adapter gets a fresh world; the constructor's reset covers only the first pass.
			Engine.Reset();
			adapter.collisionDamage = 30;
			var enemy = Character<TTEnemyElement>("Enemy", new Vector3(5, 0));
			var crate = Make("Crate", new Vector3(0, 5), typeof(BoxCollider2D), typeof(TTBreakableElement)).GetComponent<TTBreakableElement>();
			crate.prefabAfterDestroying = TTResourcesManager.shared.explosion[TTExplosion.Big];
			var door = Make("Door", Vector3.zero, typeof(TTSwitchResponseElementActive));
			var lever = Make("Switch", new Vector3(-5, 0), typeof(BoxCollider2D), typeof(TTSwitchElement)).GetComponent<TTSwitchElement>();
			lever.responseElements = new[] { door.GetComponent<TTSwitchResponseElement>() };
			var hits = 0;
			foreach (var target in new Component[] { enemy, crate, lever }) {
				// The hit objects go at y -5, -7 and -9, away from the targets and from each
				// other.
				var hit = Make("Hit", new Vector3(0, -5 - 2 * hits++), typeof(BoxCollider2D));
				adapter.OnTrigger2D(hit, target.gameObject);
			}
			Engine.Step();
			// 30 damage takes the enemy from 100 to 70.
			Assert.Equal(70, enemy.lifePoints);
			Assert.False(crate);
			var debris = Object.FindObjectOfType<TTExplosionBehaviour>();
			Assert.True(debris.transform.position == new Vector3(0, 5));
			// The debris made by the hit has collision off, although the registered explosion
			// prefab has it on.
			Assert.False(debris.enableCollision);
			// Tripping the switch hides the door.
			Assert.False(door.activeSelf);
		}
	}
}
