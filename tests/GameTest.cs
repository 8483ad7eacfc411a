// Test helpers: each test starts on an empty world and cleared saved data, with the prefabs
// that the game loads from Resources laid out in code as their prefab files would be.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest {
	private static bool prefabsRegistered;

	protected GameTest () {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		if (!prefabsRegistered) {
			prefabsRegistered = true;
			RegisterPrefabs();
		}
	}

	/// <summary>A new object at a position, with the components given, in that order.</summary>
	protected static GameObject Make (string name, Vector3 position, params Type[] components) {
		var go = new GameObject(name);
		go.transform.position = position;
		foreach (var type in components) {
			go.AddComponent(type);
		}
		return go;
	}

	protected static GameObject Child (GameObject parent, string name, params Type[] components) {
		var go = Make(name, parent.transform.position, components);
		go.transform.SetParent(parent.transform);
		return go;
	}

	/// <summary>The body parts every character has: sprite, collider, body, animator.</summary>
	protected static T Character<T> (string name, Vector3 position) where T : Component {
		return Make(name, position, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(Animator), typeof(AudioSource), typeof(T)).GetComponent<T>();
	}

	protected static TabascoThiefPlayerController Player (Vector3 position) {
		return Character<TabascoThiefPlayerController>("Player", position);
	}

	/// <summary>
	/// A level as its scene lays it out: level manager with music, popups and death manager, and
	/// the player. The scene is named "Level-03".
	/// </summary>
	protected static TTLevelManager Level (Vector3 playerPosition, Action more = null) {
		Engine.RegisterScene("Level-03", () => {
			var level = Make("Level", Vector3.zero, typeof(AudioSource), typeof(TTPopupDelegate), typeof(TTDeathManager), typeof(TTLevelManager));
			var popups = level.GetComponent<TTPopupDelegate>();
			popups.armoryPopup = Engine.MakePrefab(Make("Armory", Vector3.zero, typeof(TTUIMenuCanvasController)).GetComponent<TTUIMenuCanvasController>());
			popups.pausePopup = Popup("Pause");
			popups.victoryPopup = Popup("Victory");
			popups.gameOverPopup = Popup("GameOver");
			popups.retryPopup = Popup("Retry");
			Player(playerPosition);
			if (more != null) {
				more();
			}
		});
		SceneManager.LoadScene("Level-03");
		return UnityEngine.Object.FindObjectOfType<TTLevelManager>();
	}

	private static TTUIPopupMessage Popup (string name) {
		var popup = Make(name, Vector3.zero, typeof(TTUIPopupMessage)).GetComponent<TTUIPopupMessage>();
		popup.titleLabel = Child(popup.gameObject, "Title", typeof(Text)).GetComponent<Text>();
		popup.subTitleLabel = Child(popup.gameObject, "SubTitle", typeof(Text)).GetComponent<Text>();
		return Engine.MakePrefab(popup);
	}

	private static void RegisterPrefabs () {
		foreach (var name in new[] { "LittleExplosion", "BigExplosion", "HeavyExplosion" }) {
			var explosion = Make(name, Vector3.zero, typeof(BoxCollider2D), typeof(Animator), typeof(TTExplosionBehaviour), typeof(ALRIVIKRemoveOnFinishAnimation));
			explosion.GetComponent<BoxCollider2D>().isTrigger = true;
			explosion.GetComponent<TTExplosionBehaviour>().enableCollision = true;
			explosion.GetComponent<TTExplosionBehaviour>().normalizedTimeEnd = 0.5f;
			Engine.RegisterPrefab("Prefabs/Explosions/" + name, explosion);
		}
		var slash = Make("SwordSlash", Vector3.zero);
		Child(slash, "Hit", typeof(BoxCollider2D), typeof(TTPhysicalHitBehaviour)).GetComponent<BoxCollider2D>().isTrigger = true;
		Engine.RegisterPrefab("Prefabs/Weapons/SwordSlash", slash);
		Engine.RegisterPrefab("Prefabs/Weapons/Bullet", Shot("Bullet", 6).gameObject);
		var bomb = Make("PepperBomb", Vector3.zero, typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(TTBombWeapon));
		bomb.GetComponent<BoxCollider2D>().isTrigger = true;
		Engine.RegisterPrefab("Prefabs/Weapons/PepperBomb", bomb);
		Engine.RegisterPrefab("Prefabs/Weapons/TabascoCannonBullet", Shot("TabascoCannonBullet", 8).gameObject);
		var cannon = Make("TabascoCannonEffect", Vector3.zero);
		Shot("TabascoCannonBullet", 8).transform.SetParent(cannon.transform);
		Engine.RegisterPrefab("Prefabs/Weapons/TabascoCannonEffect", cannon);
	}

	/// <summary>A shot as its prefab lays it out, still in the live world.</summary>
	protected static TTProjectileWeapon Shot (string name, float speed) {
		var shot = Make(name, Vector3.zero, typeof(BoxCollider2D), typeof(TTProjectileWeapon)).GetComponent<TTProjectileWeapon>();
		shot.GetComponent<BoxCollider2D>().isTrigger = true;
		shot.speed = speed;
		return shot;
	}
}
