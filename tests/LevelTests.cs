/*
 * Runs level-manager features inside the scene built by the Level helper: pickups with the HUD,
 * pausing, hazards with checkpoints, and winning by beating a boss. Items are trigger colliders
 * with an audio source. Hud makes a HUD piece showing either chillies or health, and State reads
 * the four flags a pause changes on a character.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest {
	private static T Item<T> (string name, Vector3 position) where T : Component {
		var item = Make(name, position, typeof(BoxCollider2D), typeof(AudioSource), typeof(T));
		item.GetComponent<BoxCollider2D>().isTrigger = true;
		return item.GetComponent<T>();
	}

	private static void Pickup (TTConsumableType type, uint amount) {
		// Every pickup sits at the origin, on the player, and names the pepper bomb as its ammo
		// whatever its type.
		var pickup = Item<TTConsumableElement>("Pickup", Vector3.zero);
		pickup.type = type;
		pickup.amount = amount;
		pickup.ammo = TTWeaponIdentifier.TTWeaponIdentifierPepperBomb;
	}

	private static T Hud<T> (bool chillies) where T : Component {
		var hud = Make("Hud", Vector3.zero, typeof(T), typeof(TTUILevelManagerComponent));
		hud.GetComponent<TTUILevelManagerComponent>().chillies = chillies;
		hud.GetComponent<TTUILevelManagerComponent>().health = !chillies;
		return hud.GetComponent<T>();
	}

	private static bool[] State (TTStopableCharacterBehaviour c) {
		return new[] { c.characterAnimator.enabled, c.characterRigidBody.simulated, c.characterCollider.enabled, c.isPaused };
	}

	[Fact]
	public void PickupsFillChilliesLifeAndAmmoAndTheHudFollows () {
		Text chillies = null;
		Image life = null;
		var level = Level(Vector3.zero, () => {
			chillies = Hud<Text>(true);
			life = Hud<Image>(false);
			Pickup(TTConsumableType.coin, 7);
			Pickup(TTConsumableType.health, 0);
			Pickup(TTConsumableType.ammo, 5);
		});
		// Life is set after the scene loads but before the step in which the pickups are
		// collected.
		level.playerLife = 50;
		Engine.Step();
		Assert.Equal(7, level.chillies);
		// The health pickup, though its amount is 0, adds 33: 50 becomes 83.
		Assert.Equal(83, level.playerLife);
		Assert.Equal("7", chillies.text);
		// The health bar fills by life / 100.
		Assert.Equal(0.83f, life.fillAmount, 4);
		// A new player's pepper bomb has 10 uses.
		Assert.Equal(15, TTWeaponsClient.shared.GetStoredWeapon(TTWeaponIdentifier.TTWeaponIdentifierPepperBomb).weaponAmmo);
		// Each pickup is used once; another health pickup cannot take life past 100.
		Assert.Null(Object.FindObjectOfType<TTConsumableElement>());
		Pickup(TTConsumableType.health, 0);
		Engine.Step();
		// Another 33 on top of 83 is capped at 100.
		Assert.Equal(100, level.playerLife);
		Assert.Equal(1f, life.fillAmount);
	}

	[Fact]
	public void PauseStopsEveryCharacterAndTurnsTheMusicDownUntilResumed () {
		var level = Level(Vector3.zero, () => Character<TTEnemyElement>("Enemy", Vector3.right * 5));
		var music = level.GetComponent<AudioSource>();
		var pause = Make("Pause", Vector3.zero, typeof(TTUILevelManagerPause)).GetComponent<TTUILevelManagerPause>();
		Engine.Step();
		var characters = new TTStopableCharacterBehaviour[] { Object.FindObjectOfType<TabascoThiefPlayerController>(), Object.FindObjectOfType<TTEnemyElement>() };
		pause.OnPointerClick(new PointerEventData());
		foreach (var c in characters) {
			// Animator, body simulation and collider are off and isPaused is on for both the
			// player and the enemy.
			Assert.Equal(new[] { false, false, false, true }, State(c));
		}
		Assert.Equal(0.1f, music.volume);
		var message = Object.FindObjectOfType<TTUIPopupMessage>();
		Assert.Equal("Pause(Clone)", message.name);
		// The pause popup is placed under a menu canvas.
		Assert.NotNull(message.transform.parent.GetComponent<TTUIMenuCanvasController>());
		level.ResumeGame();
		foreach (var c in characters) {
			Assert.Equal(new[] { true, true, true, false }, State(c));
		}
		Assert.Equal(0.6f, music.volume);
		level.GameOver();
		pause.OnPointerClick(new PointerEventData());
		// After GameOver a pause click neither stops the player nor lowers the music.
		Assert.Equal(new[] { true, true, true, false }, State(characters[0]));
		Assert.Equal(0.6f, music.volume);
		Assert.Single(Object.FindObjectsOfType<TTUIMenuCanvasController>());
	}

	[Fact]
	public void AHazardCostsLifeAndReturnsThePlayerToTheLastCheckpointUntilGameOver () {
		var level = Level(Vector3.left * 5, () => {
			Item<TTCheckpointElement>("Checkpoint", Vector3.left * 5);
			Item<TTDamageElement>("Hazard", Vector3.right * 5);
		});
		var player = Object.FindObjectOfType<TabascoThiefPlayerController>();
		var music = level.GetComponent<AudioSource>();
		music.Play();
		Engine.Step();
		// The first step records the checkpoint the player starts on.
		Assert.True(level.playerLastCheckpoint == new Vector2(-5, 0));
		player.transform.position = new Vector3(5.5f, 0.5f);
		Engine.Step();
		// A fall costs 15 and the hazard its damage, 10.
		Assert.Equal(75, level.playerLife);
		// The explosion appears halfway between the hazard at (5, 0) and the player at (5.5, 0.5).
		Assert.True(Object.FindObjectOfType<TTExplosionBehaviour>().transform.position == new Vector3(5.25f, 0.25f));
		Assert.Equal(new[] { false, false }, new[] { player.characterCollider.enabled, player.characterRigidBody.simulated });
		// Back at the checkpoint in half a second, flickering every 0.1 s, then shown.
		var shown = "";
		for (int i = 1; i <= 36; i++) {
			Engine.Step();
			shown += player.characterSpriteRenderer.enabled ? 1 : 0;
			// The player is back at the checkpoint, with collider and body on, only from step 30,
			// half a second at 60 frames.
			Assert.Equal(i >= 30, player.transform.position == new Vector3(-5, 0) && player.characterCollider.enabled && player.characterRigidBody.simulated);
		}
		// One digit per step records whether the sprite is shown.
		Assert.Equal("000000111111000000000001111110000001", shown);
		// With 10 life left, the 25 that a hit costs ends the game.
		level.playerLife = 10;
		player.transform.position = new Vector3(5.5f, 0.5f);
		Engine.Step();
		Assert.Equal("GameOver(Clone)", Object.FindObjectOfType<TTUIPopupMessage>().name);
		Assert.True(player.characterAnimator.GetBool("die"));
		// The music started above is stopped by game over.
		Assert.False(music.isPlaying);
		Assert.True(level.isLevelFinished);
	}

	/// <summary>
	/// Loads the level with a boss and its life bar, then kills the boss with two hits of 60 and
	/// returns the popup that shows.
	/// </summary>
	private static TTUIPopupMessage Win (int chillies) {
		Image bar = null;
		var level = Level(Vector3.zero, () => {
			Character<TabascoThiefBossEnemyBase>("Boss", Vector3.right * 5);
			bar = Make("BossBar", Vector3.zero, typeof(Image), typeof(TTEnemyManager)).GetComponent<Image>();
			bar.GetComponent<TTEnemyManager>().enemyLifeBar = bar;
		});
		level.chillies = chillies;
		var boss = Object.FindObjectOfType<TabascoThiefBossEnemyBase>();
		boss.ReceiveDamage(level.gameObject, 60);
		Engine.Step();
		// After 60 damage, 40 of 100 is left, so the bar reads 0.4.
		Assert.Equal(0.4f, bar.fillAmount, 4);
		Assert.False(level.isLevelFinished);
		boss.ReceiveDamage(level.gameObject, 60);
		// The level counts as finished right after the killing hit, with no step.
		Assert.True(level.isLevelFinished);
		return Object.FindObjectOfType<TTUIPopupMessage>();
	}

	[Fact]
	public void ABossAtZeroLifeWinsTheLevelAndPaysItsChillies () {
		var popup = Win(25);
		// Level 3 matches the "Level-03" scene that Level loads.
		Assert.True(TTLevelsClient.shared.levelCompleted(3));
		// A new player's 100 plus the level's chillies.
		Assert.Equal(125, TTPlayerClient.shared.playerMoney);
		Assert.Equal("Level completed", popup.title);
		Assert.Equal("25", popup.subTitle);
		// With no chillies the subtitle reads a greeting, and the second win adds no money.
		Assert.Equal("Congratulations", Win(0).subTitle);
		Assert.Equal(125, TTPlayerClient.shared.playerMoney);
	}
}
