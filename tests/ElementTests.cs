/*
 * Exercises level elements, including moving platforms, springs, switches with their responses,
 * the ammo switch, breakables and event zones. The player is moved onto or off them between engine
 * steps and the outcomes are checked. The Trigger helper gives each element a trigger
 * BoxCollider2D, and Near compares positions to a thousandth of a unit. Speed 10 moves 0.25 units
 * a frame in both moving-element tests.
 */
using UnityEngine;
using Xunit;

public class ElementTests : GameTest {
	private static T Trigger<T> (string name, Vector3 position, params System.Type[] more) where T : Component {
		// Components in more are added first, then the trigger collider, then T.
		var go = Make(name, position, more);
		go.AddComponent<BoxCollider2D>().isTrigger = true;
		return go.AddComponent<T>();
	}

	private static void Near (Vector3 expected, Vector3 actual) {
		// The failure message shows the actual position.
		Assert.True(Vector3.Distance(expected, actual) < 0.001f, actual.ToString());
	}

	[Fact]
	public void APlatformTurnsAtItsEndsWaitsAndCarriesThePlayer () {
		var platform = Make("Platform", Vector3.zero, typeof(BoxCollider2D), typeof(TTMovingElement)).GetComponent<TTMovingElement>();
		platform.speed = 10;
		platform.amountDisplacement = 1;
		platform.timeToWait = 0.05f;
		var player = Player(new Vector3(0, 0.9f));
		// Four moves of 0.25 reach the end at 1, and the player standing on the platform is
		// carried along.
		Engine.Step(4);
		Assert.Equal(1f, platform.transform.position.x);
		Assert.Equal(1f, player.transform.position.x);
		// Waits 0.05 s as 3 frames and counts one over, then one more frame to start again.
		Engine.Step(5);
		Assert.Equal(1f, platform.transform.position.x);
		// Eight moves of 0.25 cover the 2 units from 1 to -1 within these nine steps.
		Engine.Step(9);
		Assert.Equal(-1f, platform.transform.position.x);
		Assert.Equal(-1f, player.transform.position.x);
		// Lifted off the platform, the player is no longer carried. The platform moves on to -0.75
		// while the player stays at x -1.
		player.transform.position = new Vector3(-1, 5);
		Engine.Step(5);
		Assert.Equal(-0.75f, platform.transform.position.x);
		Assert.Equal(-1f, player.transform.position.x);
	}

	[Fact]
	public void ASpringLaunchesOnlyFallingBodiesAndHoldsFiveFrames () {
		var spring = Trigger<TTResortElement>("Spring", Vector3.zero, typeof(SpriteRenderer), typeof(AudioSource));
		spring.resortHold = new Sprite();
		spring.resortRelease = new Sprite();
		var box = Make("Box", new Vector3(0, 1.5f), typeof(BoxCollider2D), typeof(Rigidbody2D)).GetComponent<Rigidbody2D>();
		// The box falls onto the spring. The riser below moves up into it, to show that rising
		// bodies are left alone.
		box.velocity = new Vector2(1, -30);
		var riser = Make("Riser", new Vector3(0, -1.5f), typeof(BoxCollider2D), typeof(Rigidbody2D)).GetComponent<Rigidbody2D>();
		riser.velocity = new Vector2(0, 30);
		var sprite = spring.GetComponent<SpriteRenderer>();
		Engine.Step();
		// On contact the vertical speed is zeroed, the sideways speed of 1 is kept and the spring
		// sound starts.
		Assert.Equal(new Vector2(1, 0), box.velocity);
		Assert.True(spring.GetComponent<AudioSource>().isPlaying);
		Engine.Step(4);
		// After the hold the launch gives 20 × 100 / 60, about 33.333 upward, while the riser
		// keeps its 30.
		Assert.Equal(20 * 100 / 60f, box.velocity.y, 3);
		Assert.Equal(30, riser.velocity.y);
		Assert.Same(spring.resortHold, sprite.sprite);
		// The hold sprite shows through the fifth frame, and the release sprite on the sixth.
		Engine.Step();
		Assert.Same(spring.resortRelease, sprite.sprite);
	}

	[Fact]
	public void ASwitchDrivesEachResponseAndSwitchesOffOnTime () {
		var button = Trigger<TTSwitchElement>("Switch", Vector3.zero);
		button.switchOffOnTime = true;
		// Three seconds, 180 frames at 60 frames a second.
		button.timeToWait = 3;
		var door = Make("Door", new Vector3(10, 0), typeof(TTSwitchResponseElementActive));
		var lamp = Make("Lamp", new Vector3(20, 0), typeof(SpriteRenderer), typeof(AudioSource), typeof(TTSwitchResponseElementSprite)).GetComponent<TTSwitchResponseElementSprite>();
		var dark = lamp.characterSpriteRenderer.sprite = new Sprite();
		lamp.switchSprite = new Sprite();
		var gate = Make("Gate", new Vector3(30, 0), typeof(SpriteRenderer), typeof(TTSwitchResponseElementRotate)).GetComponent<TTSwitchResponseElementRotate>();
		gate.characterSpriteRenderer.sprite = new Sprite();
		gate.rotationPoint = new Vector2(0.5f, 0);
		gate.angle = 90;
		gate.totalSteps = 10;
		var lift = Make("Lift", new Vector3(40, 0), typeof(TTMovingElement), typeof(TTSwitchResponseElementMoving)).GetComponent<TTMovingElement>();
		// The lift starts disabled; its switch response is what turns it on.
		lift.enabled = false;
		lift.vertical = true;
		lift.speed = 10;
		lift.amountDisplacement = 5;
		button.responseElements = new TTSwitchResponseElement[] { door.GetComponent<TTSwitchResponseElement>(), lamp, gate, lift.GetComponent<TTSwitchResponseElement>() };
		var player = Player(new Vector3(0, 5));
		// With the player still off the switch, every response keeps its first state.
		Engine.Step();
		Assert.True(door.activeSelf);
		Assert.False(lift.enabled);

		player.transform.position = Vector3.zero;
		Engine.Step(10);
		Assert.False(door.activeSelf);
		Assert.Same(lamp.switchSprite, lamp.characterSpriteRenderer.sprite);
		Assert.True(lamp.GetComponent<AudioSource>().isPlaying);
		// 9 degrees a frame round the bottom centre (30, -0.5), clockwise.
		Assert.Equal(270f, gate.transform.eulerAngles.z, 3);
		Near(new Vector3(30.5f, -0.5f), gate.transform.position);
		// Started a frame later: 9 moves of 0.25 up.
		Assert.Equal(2.25f, lift.transform.position.y);

		// With 120 of the 180 frames left the responses switch off.
		Engine.Step(49);
		Assert.Same(lamp.switchSprite, lamp.characterSpriteRenderer.sprite);
		Engine.Step();
		Assert.Same(dark, lamp.characterSpriteRenderer.sprite);
		Engine.Step(20);
		Assert.Equal(0f, gate.transform.eulerAngles.z, 3);
		Near(new Vector3(30, 0), gate.transform.position);
		// After switching off, the gate and the lamp return, but the door stays hidden and the
		// lift stays enabled.
		Assert.False(door.activeSelf);
		Assert.True(lift.enabled);

		// A touch while on is ignored; once the switch resets at frame 181 it works again.
		player.transform.position = new Vector3(0, 5);
		Engine.Step();
		player.transform.position = Vector3.zero;
		// This touch comes while the switch is still on, so the lamp stays dark.
		Engine.Step();
		Assert.Same(dark, lamp.characterSpriteRenderer.sprite);
		player.transform.position = new Vector3(0, 5);
		Engine.Step(100);
		player.transform.position = Vector3.zero;
		Engine.Step();
		// After 100 more frames, past the reset, the same touch lights the lamp again.
		Assert.Same(lamp.switchSprite, lamp.characterSpriteRenderer.sprite);
	}

	[Fact]
	public void ARotatingResponseSwitchedOffMidwayTurnsBackToItsStart () {
		var gate = Make("Gate", Vector3.zero, typeof(SpriteRenderer), typeof(TTSwitchResponseElementRotate)).GetComponent<TTSwitchResponseElementRotate>();
		gate.characterSpriteRenderer.sprite = new Sprite();
		gate.transform.eulerAngles = new Vector3(0, 0, 30);
		gate.angle = 90;
		gate.totalSteps = 10;
		Engine.Step();
		// The first step lets the gate record its start angle of 30 before switchOn.
		gate.switchOn();
		Engine.Step(5);
		// Five frames of 9 degrees clockwise from 30 give 345.
		Assert.Equal(345f, gate.transform.eulerAngles.z, 3);
		gate.switchOff();
		Engine.Step(10);
		// Switched off halfway, the gate turns back to its start of 30 instead of going on to 300.
		Assert.Equal(30f, gate.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void TheAmmoSwitchSpawnsPickupsOnlyWhenTheWeaponHasNoAmmo () {
		var bomb = TTWeaponIdentifier.TTWeaponIdentifierPepperBomb;
		var button = Trigger<TTSwitchElementWithAmmo>("AmmoSwitch", Vector3.zero, typeof(SpriteRenderer));
		button.weaponIdentifier = bomb;
		button.switchOnSprite = new Sprite();
		button.switchOffSprite = new Sprite();
		button.weaponConsumablePosition = Make("Spot", new Vector3(5, 5)).transform;
		var pickup = Trigger<TTConsumableElement>("Ammo", Vector3.zero);
		pickup.type = TTConsumableType.ammo;
		pickup.ammo = bomb;
		button.weaponConsumablePrefab = Engine.MakePrefab(pickup.gameObject);
		var sprite = button.GetComponent<SpriteRenderer>();
		var player = Player(Vector3.zero);
		Engine.Step();
		// The player already stands on the switch, but the bomb still has ammo, so nothing spawns
		// and the switch shows off.
		Assert.Empty(Object.FindObjectsOfType<TTConsumableElement>());
		Assert.Same(button.switchOffSprite, sprite.sprite);

		// A change of -999 empties the pepper bomb before the player steps off and back on.
		TTWeaponsClient.shared.IncreaseWeaponAmount(bomb, -999);
		player.transform.position = new Vector3(0, -5);
		Engine.Step();
		// With no ammo the switch shows its on sprite while the player is away.
		Assert.Same(button.switchOnSprite, sprite.sprite);
		player.transform.position = Vector3.zero;
		Engine.Step();
		var spawned = Object.FindObjectsOfType<TTConsumableElement>();
		// Stepping back on spawns three pickups at the spot's (5, 5) and turns the switch off
		// again.
		Assert.Equal(3, spawned.Length);
		Assert.All(spawned, item => Assert.Equal(new Vector3(5, 5), item.transform.position));
		Assert.Same(button.switchOffSprite, sprite.sprite);
	}

	[Fact]
	public void ABreakableLeavesHarmlessDebris () {
		var crate = Make("Crate", new Vector3(2, 3), typeof(TTBreakableElement));
		var prefab = Resources.Load<GameObject>("Prefabs/Explosions/LittleExplosion");
		crate.GetComponent<TTBreakableElement>().prefabAfterDestroying = prefab;
		crate.GetComponent<TTBreakableElement>().DestroyItemWithAnimation();
		// The debris exists before any step, at the crate's position.
		var debris = Object.FindObjectOfType<TTExplosionBehaviour>();
		Assert.Equal(new Vector3(2, 3), debris.transform.position);
		Engine.Step();
		// Unity's equality makes a destroyed crate compare equal to null.
		Assert.True(crate == null);
		Assert.Null(debris.GetComponent<Collider2D>());
		// The debris copy loses its collider, but the loaded prefab keeps enableCollision on.
		Assert.True(prefab.GetComponent<TTExplosionBehaviour>().enableCollision);
	}

	[Fact]
	public void AnEventZoneReportsThePlayerEnteringAndLeaving () {
		var zone = Trigger<TTEventElement>("Zone", Vector3.zero);
		// The rock overlaps the zone from the start, and neither handler fires for it.
		Make("Rock", Vector3.zero, typeof(BoxCollider2D));
		string seen = "";
		zone.onEnterHandler.AddListener(() => seen += "in ");
		zone.onExitHandler.AddListener(() => seen += "out");
		var player = Player(new Vector3(0, 5));
		Engine.Step();
		player.transform.position = Vector3.zero;
		Engine.Step();
		Assert.Equal("in ", seen);
		player.transform.position = new Vector3(0, 5);
		Engine.Step();
		Assert.Equal("in out", seen);
	}
}
