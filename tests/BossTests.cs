/*
 * Tests three boss behaviours through the test base's level helpers. Boss<T> builds a level with
 * the player at x, an enemy manager whose life bar is an Image, and a boss with all motion frozen
 * and both evaluation times set to 99. Each test then advances frames with Engine.Step and deals
 * damage with ReceiveDamage. The mariachi and picker tests seed Random first, so their weighted
 * choices come out the same on every run.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class BossTests : GameTest {
	/// <summary>
	/// Pick runs the inherited weighted chooser 400 times, with one counting action per weight, and
	/// returns how often each action ran.
	/// </summary>
	private class Picker : TabascoThiefBossEnemyBase {
		public int[] Pick (params int[] weights) {
			var counts = new int[weights.Length];
			var actions = new System.Action[weights.Length];
			for (int i = 0; i < weights.Length; i++) {
				// j copies i so each lambda counts its own slot; capturing i would make every
				// action use its final value, weights.Length, which is past the end of counts.
				int j = i;
				actions[i] = () => counts[j]++;
			}
			for (int i = 0; i < 400; i++) {
				ExecuteActionForProbability(actions, weights);
			}
			return counts;
		}
	}

	/// <summary>A level with the player at x, the boss at the origin and the boss life bar.</summary>
	private static T Boss<T> (float x) where T : TabascoThiefBossEnemyBase {
		T boss = null;
		Level(new Vector3(x, 0), () => {
			Make("Enemies", Vector3.zero, typeof(TTEnemyManager)).GetComponent<TTEnemyManager>().enemyLifeBar = Make("Bar", Vector3.zero, typeof(Image)).GetComponent<Image>();
			boss = Character<T>("Boss", Vector3.zero);
			boss.minimumTimeToEvaluate = boss.maximumTimeToEvaluate = 99;
			// The mariachi test later checks that the boss gets back to exactly this FreezeAll
			// after being knocked away.
			boss.characterRigidBody.constraints = RigidbodyConstraints2D.FreezeAll;
		});
		return boss;
	}

	private static GameObject Off (string name) {
		var go = Make(name, Vector3.zero);
		// Starting inactive lets the tests see the boss switch these objects on through
		// activeSelf.
		go.SetActive(false);
		return go;
	}

	private static void TapThroughStory (TTStopableCharacterBehaviour boss) {
		// Each pass steps one frame and then clicks the story. The 5000 cap ends the loop even if
		// the boss never unpauses, so the test fails on its asserts instead of hanging.
		for (int i = 0; boss.isPaused && i < 5000; i++) {
			Engine.Step();
			Object.FindObjectOfType<TTStoryManager>().OnPointerClick(new PointerEventData());
		}
	}

	private static TTStorieIdentifier Story { get { return Object.FindObjectOfType<TTIndividualStoryCanvas>().identifier; } }

	[Fact]
	public void ChiriyaYoStopsForAStoryBelow80And50PercentThenTakesItsNextStage () {
		var boss = Boss<TabascoThiefBossChiriyaYo>(-5);
		var player = Object.FindObjectOfType<TabascoThiefPlayerController>().gameObject;
		var animator = boss.characterAnimator;
		boss.storyPrefab = Engine.MakePrefab(Program.StoryCanvas(TTStorieIdentifier.Introduction));
		boss.stage1Explosion = Off("Smoke1");
		boss.stage2Explosion = Off("Smoke2");
		boss.stage2Transform = Make("Stage2", new Vector3(8, 2)).transform;
		var area = Make("Area", new Vector3(20, 0));
		boss.stage3Transform = Child(area, "Stage3").transform;
		boss.stage3Transform.localPosition = new Vector3(1, 1);
		Engine.Step();
		boss.ReceiveDamage(player, 20);
		Assert.True(animator.GetBool("damage"));
		Assert.False(boss.isPaused);
		// 20 and then 5 leaves the bar at 0.75, past the 80% mark, so the boss pauses for the
		// first-stage story.
		boss.ReceiveDamage(player, 5);
		Assert.True(boss.isPaused);
		Assert.True(animator.GetBool("die"));
		Assert.Equal(TTStorieIdentifier.DojoYo_Fight_FirstStage, Story);
		// No damage while the story plays.
		boss.ReceiveDamage(player, 50);
		Engine.Step();
		Assert.Equal(0.75f, Object.FindObjectOfType<TTEnemyManager>().enemyLifeBar.fillAmount);

		TapThroughStory(boss);
		// After the story the boss stands at stage2Transform's position, (8, 2).
		Assert.Equal(new Vector3(8, 2), boss.transform.position);
		Assert.True(boss.stage1Explosion.activeSelf);
		Assert.True(animator.GetBool("recover"));
		Engine.Step();
		// 30 more makes 55 taken, below the 50% mark.
		boss.ReceiveDamage(player, 30);
		Assert.True(boss.isPaused);
		Assert.Equal(TTStorieIdentifier.DojoYo_Fight_SecondStage, Story);
		Assert.False(boss.stage2Explosion.activeSelf);

		TapThroughStory(boss);
		Assert.Same(area.transform, boss.transform.parent);
		// Parented to the area, the boss ends at area (20, 0) plus local (1, 1), which is (21, 1).
		Assert.Equal(new Vector3(21, 1), boss.transform.position);
		Assert.True(boss.stage2Explosion.activeSelf);
	}

	[Fact]
	public void TheMariachiFiresItsCannonAndAfterASixthHitInARowIsKnockedAwayAndBack () {
		Random.InitState(1);
		var boss = Boss<TTBossMariachi>(-4);
		var player = Object.FindObjectOfType<TabascoThiefPlayerController>().gameObject;
		var cannon = Make("Cannon", Vector3.zero);
		Child(cannon, "Body");
		var gun = Shot("Ball", 8);
		gun.maxDist = 20;
		gun.transform.SetParent(Child(cannon, "Gun").transform);
		boss.TabascoCannonPrefab = Engine.MakePrefab(cannon);
		boss.positions = new[] { Make("A", new Vector3(-6, 0)).transform, Make("B", new Vector3(6, 0)).transform, Make("C", new Vector3(2, 5)).transform };
		// Its first pick, in the player's lane out of reach, is the cannon (weight 10 of 16).
		Engine.Step();
		var shot = Object.FindObjectOfType<TTProjectileWeapon>();
		// The boss is at the origin and the player at x = -4, so the shot starts at (-1, 0) and
		// heads left.
		Assert.Equal(new Vector3(-1, 0), shot.transform.position);
		Assert.Equal(Vector3.left, shot.direction);
		Assert.Equal(15, shot.damageAmount);
		Assert.Same(TTResourcesManager.shared.explosion[TTExplosion.Heavy], shot.explosion);
		Engine.Step(30);
		// The shot's 15, then 5 from its explosion.
		Assert.Equal(80, Object.FindObjectOfType<TTLevelManager>().playerLife);

		// Hits 0 to 4 make a row of five that the pause then breaks. Hits 5 to 10 make six in a
		// row, and the sixth knocks the boss away. Collider isTrigger stays false before every
		// hit.
		for (int i = 0; i < 11; i++) {
			if (i == 5) {
				// A pause of more than 30 frames starts the row again.
				Engine.Step(31);
			}
			Assert.False(boss.characterCollider.isTrigger);
			boss.ReceiveDamage(player, 5);
		}
		Assert.True(boss.characterCollider.isTrigger);
		Assert.Equal(RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation, boss.characterRigidBody.constraints);
		Engine.Step(20);
		Assert.True(boss.transform.position.x > 100);
		// Eleven hits of 5 make 55 taken, which leaves the bar at 0.45.
		Assert.Equal(0.45f, Object.FindObjectOfType<TTEnemyManager>().enemyLifeBar.fillAmount, 4);
		Engine.Step();
		// One step later the boss is back at positions[1], (6, 0).
		Assert.Equal(new Vector3(6, 0), boss.transform.position);
		Assert.False(boss.characterCollider.isTrigger);
		Assert.Equal(RigidbodyConstraints2D.FreezeAll, boss.characterRigidBody.constraints);
	}

	[Fact]
	public void ABossPicksActionsByWeightAndNeverOneWithout () {
		Random.InitState(3);
		var counts = new GameObject("Boss").AddComponent<Picker>().Pick(1, 0, 3);
		// With weights 1, 0 and 3, the zero-weight action never runs. The weight-3 action should
		// run about 3/4 of 400, or 300 times, and the test allows ±30.
		Assert.Equal(0, counts[1]);
		Assert.Equal(400, counts[0] + counts[2]);
		Assert.InRange(counts[2], 270, 330);
	}
}
