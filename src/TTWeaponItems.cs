/*
 * Player weapons. The base class stores remaining ammo in PlayerPrefs under a key built from the
 * concrete class name, loads the avatar sprite lazily and exposes button hooks that do nothing by
 * default. Each subclass sets its stats in its constructor. On PressButton it stops the player,
 * fires an animation trigger and spawns a prefab, which it wires to a player collision adapter
 * carrying the weapon's damage. The spawned behaviour then forwards trigger contacts to that
 * adapter.
 */
using UnityEngine;

public class TabascoThiefWeaponBase
{
	protected string databaseId = string.Empty;
	protected bool infiniteUses = false;
	/// <summary>
	/// Seeded into PlayerPrefs the first time weaponAmmo is read for this weapon type.
	/// </summary>
	protected int defaultUses = 10;
	public float damage = 0.0f;
	public string name = string.Empty;
	public bool isLocked = false;
	protected string avatarName = string.Empty;

	private Sprite _avatarSprite;

	public int weaponAmmo 
	{
		get
		{
			string ammoKey = databaseMainKey + "_remaingUses";
			// Reading ammo has a side effect: a missing key is written with defaultUses, so the
			// first read of a pistol stores and returns 50.
			if(!PlayerPrefs.HasKey(ammoKey))
			{
				PlayerPrefs.SetInt(ammoKey, defaultUses);
			}
			return PlayerPrefs.GetInt(ammoKey);
		}
	}
	public bool hasInfiniteUses { get { return infiniteUses; }}
	/// <summary>
	/// The key comes from the runtime class name, so each subclass keeps separate ammo and
	/// databaseId plays no part in it.
	/// </summary>
	protected string databaseMainKey { get { return "_weapon_" + GetType().Name; } }

	/// <summary>
	/// Adds amount, which may be negative, to the stored ammo and clamps the result to 0..999, e.g.
	/// 995 + 10 stores 999 and 3 - 5 stores 0.
	/// </summary>
	public void IncreaseUses(int amount)
	{
		string ammoKey	 = databaseMainKey + "_remaingUses";
		int remaining = weaponAmmo;

		remaining += amount;
		remaining = Mathf.Min(999, remaining);
		remaining = Mathf.Max(0, remaining);
		PlayerPrefs.SetInt(ammoKey, remaining);
	}

	virtual public void InitWeapon()
	{}

	virtual public void PressButton(TabascoThiefPlayerController player)
	{

	}

	virtual public void HoldButton(TabascoThiefPlayerController player)
	{

	}

	virtual public void ReleaseButton(TabascoThiefPlayerController player)
	{

	}

	public Sprite avatarSprite 
	{ 
		get
		{
			// Unity's null test covers both a sprite not yet loaded and a failed load; after a
			// failed load, each access tries again.
			if(!_avatarSprite)
			{
				_avatarSprite = Resources.Load("Artwork/UI/Weapons/" + avatarName, typeof(Sprite)) as Sprite;	
			}
			return _avatarSprite;
		}
	}
}

public class TabascoThiefWeaponChillySword : TabascoThiefWeaponBase 
{
	/// <summary>
	/// Melee weapon with infinite uses and no databaseId; its ammo key is still derived from the
	/// class name like the others.
	/// </summary>
	public TabascoThiefWeaponChillySword()
	{
		avatarName		= "icon_chillysword";
		infiniteUses	= true;
		name			= "Chilly sword";
		damage			= 25.0f;
	}

	override public void PressButton(TabascoThiefPlayerController player)
	{
		player.StopCharacterForSeconds(0.2f);
		player.characterAnimator.SetTrigger("chilli_sword");
		// The hitbox is placed at the player and parented to them, so it follows the player while
		// it exists.
		GameObject weaponObject = Object.Instantiate(prefabWeaponObject);
		weaponObject.transform.position = player.transform.position;
		weaponObject.transform.parent	= player.transform;
		Vector3 scale = weaponObject.transform.localScale;
		// flipX true keeps the prefab's x scale and false negates it, matching the right/left
		// choice the other weapons derive from flipX.
		scale.x = scale.x  * (player.characterSpriteRenderer.flipX ? 1 : -1);
		weaponObject.transform.localScale = scale;

		// The prefab must contain a TTPhysicalHitBehaviour in its hierarchy; the lookup result is
		// used unchecked.
		TTPhysicalHitBehaviour hit = weaponObject.GetComponentInChildren<TTPhysicalHitBehaviour>();
		hit.damage		= damage;

		TTCollisionPlayerPhisical playerCollision = new TTCollisionPlayerPhisical();
		playerCollision.explosionPrefab = TTResourcesManager.shared.explosion[TTExplosion.Little];

		hit.adapter = playerCollision;
		// The adapter's collisionDamage is the value actually passed to the enemy's ReceiveDamage;
		// the hitbox's own damage field is set as well.
		hit.adapter.collisionDamage = damage;
	}

	private GameObject prefabWeaponObject { get { return TTResourcesManager.shared.weapon[TTWeaponIdentifier.TTWeaponIdentifierChillySword]; }}
}

public class TabascoThiefWeaponCurryPistol : TabascoThiefWeaponBase 
{
	public TabascoThiefWeaponCurryPistol()
	{
		avatarName = "icon_currypistol";
		databaseId	= "CurryPistol";
		defaultUses = 50;
		name = "Curry Pistol";
		damage = 40.0f;
	}

	override public void PressButton(TabascoThiefPlayerController player)
	{
		// Projectile weapon: it stops the player for 0.5 s and fires a projectile with a 10 unit
		// range in the facing direction.
		player.StopCharacterForSeconds(0.5f);
		player.characterAnimator.SetTrigger("curry_pistol");
		GameObject weaponObject = Object.Instantiate(prefabWeaponObject);
		TTProjectileWeapon projectile = weaponObject.GetComponent<TTProjectileWeapon>();
		TTCollisionPlayerProjectile playerCollision = new TTCollisionPlayerProjectile();
		playerCollision.projectile = projectile;
		projectile.damageAmount = damage;
		projectile.transform.position = player.transform.position;
		projectile.adapter = playerCollision;
		projectile.explosion =  TTResourcesManager.shared.explosion[TTExplosion.Little];
		projectile.direction = player.characterSpriteRenderer.flipX ? Vector2.right : Vector2.left;
		// Translate works in local space by default, so the spawn point is 0.6 units ahead and
		// 0.38 up, e.g. (0.6, 0.38, 0) when facing right.
		projectile.transform.Translate(projectile.direction * 0.6f + Vector3.up * 0.38f);
		projectile.maxDist = 10.0f;

		// Parenting happens after the projectile is positioned, so the offsets above are applied
		// in world units before it becomes a child of the player.
		projectile.gameObject.transform.parent = player.transform;
	}

	private GameObject prefabWeaponObject { get { return TTResourcesManager.shared.weapon[TTWeaponIdentifier.TTWeaponIdentifierCurryPistol]; } }
}

public class TabascoThiefWeaponPepperBomb : TabascoThiefWeaponBase 
{
	public TabascoThiefWeaponPepperBomb()
	{
		avatarName = "icon_pepperbomb";
		databaseId	= "PepperBomb";
		defaultUses = 10;
		name = "Pepper Bomb";
		damage = 70.0f;
	}

	/// <summary>
	/// Throws a bomb whose explosive adapter detonates it on contact. Its separate explosion
	/// adapter carries the weapon's 70 damage to whatever the big explosion hits.
	/// </summary>
	override public void PressButton(TabascoThiefPlayerController player)
	{
		player.StopCharacterForSeconds(0.5f);
		player.characterAnimator.SetTrigger("pepper_bomb");
		GameObject weaponObject = Object.Instantiate(prefabWeaponObject);
		TTBombWeapon bomb = weaponObject.GetComponent<TTBombWeapon>();
		TTCollisionPlayerExplosive playerCollision = new TTCollisionPlayerExplosive();
		playerCollision.bomb = bomb;
		bomb.adapter = playerCollision;
		bomb.explosionAdapter = new TTCollisionPlayerPhisical();
		bomb.explosionAdapter.collisionDamage = damage;
		bomb.explosion =  TTResourcesManager.shared.explosion[TTExplosion.Big];

		// Facing right spawns the bomb 0.5 units to the right of the player and pushes it with +50
		// in x; facing left mirrors both.
		if(player.characterSpriteRenderer.flipX)
		{
			bomb.rigidBody.AddForce(new Vector2(50.0f,0));
			bomb.transform.position = player.transform.position + Vector3.right * 0.5f;
		}else{
			bomb.rigidBody.AddForce(new Vector2(-50.0f,0));
			bomb.transform.position = player.transform.position + Vector3.left * 0.5f;
		}
	}

	private GameObject prefabWeaponObject { get { return TTResourcesManager.shared.weapon[TTWeaponIdentifier.TTWeaponIdentifierPepperBomb]; } }
}

public class TabascoThiefWeaponTabascoCannon : TabascoThiefWeaponBase 
{
	public TabascoThiefWeaponTabascoCannon()
	{
		avatarName = "icon_tabascocannon";
		databaseId	= "TabascoCannon";
		name = "Tabasco Cannon";
		defaultUses = 5;
		damage = 200.0f;
	}

	/// <summary>
	/// Heavy projectile: it stops the player for a full second. It spawns a muzzle effect loaded
	/// from Resources and takes its child bullet, which it rewires as a separate projectile.
	/// </summary>
	override public void PressButton(TabascoThiefPlayerController player)
	{
		player.StopCharacterForSeconds(1.0f);
		player.characterAnimator.SetTrigger("tabasco_cannon");
		GameObject cannonObject = Object.Instantiate(bulletPrefab);
		cannonObject.transform.position = player.transform.position;
		cannonObject.transform.parent = player.transform;

		TTCollisionPlayerProjectile playerCollision = new TTCollisionPlayerProjectile();
		// The effect prefab must have a direct child named TabascoCannonBullet carrying a
		// TTProjectileWeapon.
		TTProjectileWeapon projectile = playerCollision.projectile = cannonObject.transform.FindChild("TabascoCannonBullet").GetComponent<TTProjectileWeapon>();
		projectile.damageAmount = damage;
		// Moving the bullet under the player's rigidbody separates it from the effect, and it is
		// left inactive here.
		projectile.transform.SetParent(player.characterRigidBody.transform);
		projectile.gameObject.SetActive(false);
		projectile.adapter = playerCollision;
		projectile.explosion =  TTResourcesManager.shared.explosion[TTExplosion.Heavy];
		projectile.explosionAdapter = new TTCollisionPlayerPhisical();
		// The explosion adapter copies damageAmount, so the heavy explosion deals the same 200 as
		// a direct hit.
		projectile.explosionAdapter.collisionDamage = projectile.damageAmount;
		projectile.direction = player.characterSpriteRenderer.flipX ? Vector2.right : Vector2.left;
		cannonObject.transform.Translate(projectile.direction * 0.8f + Vector3.up * 0.43f);
		// The bullet is no longer a child of the effect, so it is moved explicitly to the effect's
		// shifted position, 0.8 ahead and 0.43 up.
		projectile.transform.position = cannonObject.transform.position;
	}

	private GameObject _bulletPrefab;
	private TTProjectileWeapon bulletObject;
	protected GameObject bulletPrefab 
	{ 
		get 
		{
			// The prefab is loaded from Resources on first use and cached per weapon instance.
			if(_bulletPrefab == null)
			{
				_bulletPrefab = Resources.Load<GameObject> ("Prefabs/Weapons/TabascoCannonEffect");
			}
			return _bulletPrefab;
		} 
	}
}
