/*
 * Routes a trigger contact between a hitting object and a target to handlers chosen by the
 * target's components. OnTrigger2D takes the centre of the two colliders' overlap, skips event and
 * checkpoint targets, then tests for enemy, player, breakable, switch, switch response and
 * stoppable character in that order, stopping at the first handler that returns true. The base
 * handlers do nothing and return false, so each subclass overrides only the contacts it reacts to.
 * Subclasses split by owner (enemy or player) and by kind (projectile, physical, explosive).
 * Weapons create these adapters as plain objects and set collisionDamage and any linked weapon
 * before contacts arrive.
 */
using UnityEngine;
using SolnoDex;

public class TTCollisionAdapter
{
	/// <summary>
	/// Amount that the subclasses pass to ReceiveDamage; it stays 0 unless whoever creates the
	/// adapter sets it.
	/// </summary>
	public float collisionDamage;

	public void OnTrigger2D(GameObject sender, GameObject target)
	{
		Collider2D senderCollider  = sender.GetComponent<Collider2D>();
		Collider2D targetCollider = target.GetComponent<Collider2D>();

		// Both objects need a Collider2D, because the contact point comes from their bounds;
		// otherwise the contact is dropped without calling any handler.
		if(!senderCollider || !targetCollider)
		{
			return;
		}

		Vector2 point = senderCollider.bounds.IntersectPoint(targetCollider.bounds);

		//ignore event elements and checpoints
		if(target.GetComponent<TTEventElement>() != null || target.GetComponent<TTCheckpointElement>() != null)
		{
			return;
		}

		TTEnemyElement targetEnemy = target.GetComponent<TTEnemyElement>();

		// The order of these checks decides which handler a target with several components gets; a
		// false return falls through to the next component type.
		if(targetEnemy != null && IntersectionWithEnemy(sender, targetEnemy, point))
		{
			return;
		}

		TabascoThiefPlayerController targetPlayer = target.GetComponent<TabascoThiefPlayerController>();
		if(targetPlayer != null && IntersectionWithPlayer(sender, targetPlayer, point))
		{
			return;
		}

		TTBreakableElement targetBreakableItem = target.GetComponent<TTBreakableElement>();
		if(targetBreakableItem != null && IntersectionWithBreakableItem(sender, targetBreakableItem, point))
		{
			return;
		}

		TTSwitchElement targetSwitcheableItem = target.GetComponent<TTSwitchElement>();
		if(targetSwitcheableItem != null && IntersectionWithSwitchableElement(sender, targetSwitcheableItem, point))
		{
			return;
		}

		TTSwitchResponseElement targetSwitchResponseItem = target.GetComponent<TTSwitchResponseElement>();
		// A switch response target is always sent to the unknown handler and the dispatch stops
		// there, so any stoppable character component on it is never checked.
		if(targetSwitchResponseItem != null)
		{
			IntersectionWithUnkown(sender, target, point);
			return;
		}

		TTStopableCharacterBehaviour stopableCharacter = target.GetComponent<TTStopableCharacterBehaviour>();
		if(stopableCharacter != null && IntersectionWithStopableCharacter(sender, stopableCharacter, point))
		{
			return;
		}

		// The unknown handler runs only when the target has none of the typed components. A target
		// that has one whose handler returned false gets nothing. For example, an enemy projectile
		// touching a switch falls through the un-overridden switch handler and skips this
		// fallback.
		if (targetEnemy == null
			&& targetPlayer == null
			&& targetBreakableItem == null
			&& targetSwitcheableItem == null
			&& stopableCharacter == null)
		{
			IntersectionWithUnkown(sender, target, point);
		}
	}

	/// <summary>
	/// Returning false here means the contact is not handled, so the dispatch goes on to the next
	/// component type.
	/// </summary>
	virtual public bool IntersectionWithEnemy(GameObject sender, TTEnemyElement enemy, Vector2 intersection)
	{
		return false;
	}

	virtual public bool IntersectionWithPlayer(GameObject sender, TabascoThiefPlayerController player, Vector2 intersection)
	{
		return false;
	}

	virtual public bool IntersectionWithBreakableItem(GameObject sender, TTBreakableElement breakableItem, Vector2 intersection)
	{
		return false;
	}

	virtual public bool IntersectionWithSwitchableElement(GameObject sender, TTSwitchElement switcheableElement, Vector2 intersection)
	{
		return false;
	}

	virtual public bool IntersectionWithStopableCharacter(GameObject sender, TTStopableCharacterBehaviour character, Vector2 intersection)
	{
		return false;
	}

	/// <summary>
	/// This is the last step of the dispatch, so it returns nothing.
	/// </summary>
	virtual public void IntersectionWithUnkown(GameObject sender, GameObject other, Vector2 intersection)
	{
	}
}

/// <summary>
/// Enemy projectile: it passes through enemies and hurts the player. On breakables and unknown
/// objects it only plays its impact and is destroyed, without breaking anything.
/// </summary>
public class TTCollisionEnemyProjectile : TTCollisionAdapter
{
	public TTProjectileWeapon projectile;

	override public bool IntersectionWithEnemy(GameObject sender, TTEnemyElement enemy, Vector2 intersection)
	{
		return true;
	}

	override public bool IntersectionWithPlayer(GameObject sender, TabascoThiefPlayerController player, Vector2 intersection)
	{
		if(projectile)
		{
			projectile.ProjectileImpacted(intersection);
		}
		// Object.Destroy takes effect at the end of the frame, so sender is still valid when it is
		// passed to ReceiveDamage below.
		Object.Destroy(sender);
		
		player.ReceiveDamage(sender, collisionDamage);
		
		return true;
	}

	override public bool IntersectionWithBreakableItem(GameObject sender, TTBreakableElement breakableItem, Vector2 intersection)
	{
		if(projectile)
		{
			projectile.ProjectileImpacted(intersection);
		}
		Object.Destroy(sender);
		return true;
	}

	override public void IntersectionWithUnkown(GameObject sender, GameObject other, Vector2 intersection)
	{
		if(projectile)
		{
			projectile.ProjectileImpacted(intersection);
		}
		Object.Destroy(sender);
	}
}

/// <summary>
/// Enemy contact hit: it damages the player, breaks breakables and turns switches on. The optional
/// explosion prefab is spawned only on player hits, at the overlap centre.
/// </summary>
public class TTCollisionEnemyPhisical : TTCollisionAdapter
{
	public GameObject explosionPrefab;
	
	override public bool IntersectionWithEnemy(GameObject sender, TTEnemyElement enemy, Vector2 intersection)
	{
		return true;
	}
	
	override public bool IntersectionWithPlayer(GameObject sender, TabascoThiefPlayerController player, Vector2 intersection)
	{
		player.ReceiveDamage(sender, collisionDamage);
		
		if(explosionPrefab != null)
		{
			GameObject explosion = Object.Instantiate(explosionPrefab);
			explosion.transform.position = intersection;
		}
		
		return true;
	}
	
	override public bool IntersectionWithBreakableItem(GameObject sender, TTBreakableElement breakableItem, Vector2 intersection)
	{
		breakableItem.DestroyItemWithAnimation();
		return true;
	}
	
	override public bool IntersectionWithSwitchableElement(GameObject sender, TTSwitchElement switcheableElement, Vector2 intersection)
	{
		switcheableElement.switchOn();
		return true;
	}
}

/// <summary>
/// Enemy bomb: touching the player, a breakable or a switch detonates it, while other enemies are
/// ignored. The bomb field has to be assigned before any such contact is dispatched.
/// </summary>
public class TTCollisionEnemyExplosive : TTCollisionAdapter
{
	public TTBombWeapon bomb;
	override public bool IntersectionWithEnemy(GameObject sender, TTEnemyElement enemy, Vector2 intersection)
	{
		return true;
	}
	
	override public bool IntersectionWithPlayer(GameObject sender, TabascoThiefPlayerController player, Vector2 intersection)
	{
		bomb.GoBoom();
		return true;
	}
	
	override public bool IntersectionWithBreakableItem(GameObject sender, TTBreakableElement breakableItem, Vector2 intersection)
	{
		bomb.GoBoom();
		return true;
	}
	
	override public bool IntersectionWithSwitchableElement(GameObject sender, TTSwitchElement switcheableElement, Vector2 intersection)
	{
		bomb.GoBoom();
		return true;
	}
}

/// <summary>
/// Player projectile, the mirror of the enemy one: it damages enemies, breaks breakables and
/// switches switches on, always playing its impact and destroying itself. It passes through the
/// player.
/// </summary>
public class TTCollisionPlayerProjectile : TTCollisionAdapter
{
	public TTProjectileWeapon projectile;

	override public bool IntersectionWithEnemy(GameObject sender, TTEnemyElement enemy, Vector2 intersection)
	{
		if(projectile)
		{
			projectile.ProjectileImpacted(intersection);
		}
		Object.Destroy(sender);
		enemy.ReceiveDamage(sender, collisionDamage);		
		return true;
	}

	override public bool  IntersectionWithPlayer(GameObject sender, TabascoThiefPlayerController player, Vector2 intersection)
	{
		return true;
	}
	
	override public bool IntersectionWithBreakableItem(GameObject sender, TTBreakableElement breakableItem, Vector2 intersection)
	{
		if(projectile)
		{
			projectile.ProjectileImpacted(intersection);
		}
		Object.Destroy(sender);
		breakableItem.DestroyItemWithAnimation();		
		return true;
	}

	override public bool IntersectionWithSwitchableElement(GameObject sender, TTSwitchElement switcheableElement, Vector2 intersection)
	{
		if(projectile)
		{
			projectile.ProjectileImpacted(intersection);
		}
		Object.Destroy(sender);
		switcheableElement.switchOn();		
		return true;
	}

	override public void IntersectionWithUnkown(GameObject sender, GameObject other, Vector2 intersection)
	{
		if(projectile)
		{
			projectile.ProjectileImpacted(intersection);
		}
		Object.Destroy(sender);
	}
}

/// <summary>
/// Player bomb: it detonates on enemies, breakables and switches and ignores the player. As with
/// the enemy bomb, the bomb field must be set beforehand.
/// </summary>
public class TTCollisionPlayerExplosive : TTCollisionAdapter
{
	public TTBombWeapon bomb;
	override public bool IntersectionWithEnemy(GameObject sender, TTEnemyElement enemy, Vector2 intersection)
	{
		bomb.GoBoom();
		return true;
	}
	
	override public bool IntersectionWithPlayer(GameObject sender, TabascoThiefPlayerController player, Vector2 intersection)
	{
		return true;
	}
	
	override public bool IntersectionWithBreakableItem(GameObject sender, TTBreakableElement breakableItem, Vector2 intersection)
	{
		bomb.GoBoom();
		return true;
	}
	
	override public bool IntersectionWithSwitchableElement(GameObject sender, TTSwitchElement switcheableElement, Vector2 intersection)
	{
		bomb.GoBoom();
		return true;
	}
}

/// <summary>
/// Player contact hit, used by the sword and by explosions: it damages enemies, breaks breakables
/// and turns switches on. On each of these it spawns the optional explosion prefab at the overlap
/// centre.
/// </summary>
public class TTCollisionPlayerPhisical : TTCollisionAdapter
{
	public GameObject explosionPrefab;

	override public bool IntersectionWithEnemy(GameObject sender, TTEnemyElement enemy, Vector2 intersection)
	{
		enemy.ReceiveDamage(sender, collisionDamage);
		
		if(explosionPrefab != null)
		{
			GameObject explosion = Object.Instantiate(explosionPrefab);
			explosion.transform.position = intersection;
		}
		
		return true;
	}
	
	override public bool IntersectionWithPlayer(GameObject sender, TabascoThiefPlayerController player, Vector2 intersection)
	{
		return true;
	}
	
	override public bool IntersectionWithBreakableItem(GameObject sender, TTBreakableElement breakableItem, Vector2 intersection)
	{
		breakableItem.DestroyItemWithAnimation();
		
		if(explosionPrefab != null)
		{
			GameObject explosion = Object.Instantiate(explosionPrefab);
			explosion.transform.position = intersection;
		}
		
		return true;
	}
	
	override public bool IntersectionWithSwitchableElement(GameObject sender, TTSwitchElement switcheableElement, Vector2 intersection)
	{
		switcheableElement.switchOn();

		if(explosionPrefab != null)
		{
			GameObject explosion = Object.Instantiate(explosionPrefab);
			explosion.transform.position = intersection;
		}

		return true;
	}
}

public class TTCollisionPlayerWeapon : TTCollisionAdapter
{
	/// <summary>
	/// Default removal simply destroys the sender; subclasses override it to add effects at the
	/// given point.
	/// </summary>
	protected virtual void Die(GameObject sender, Vector2 point)
	{
		Object.Destroy(sender);
	}
}

public class TTCollisionPlayerExplosion : TTCollisionPlayerWeapon
{
	public GameObject explosion;
	
	/// <summary>
	/// Spawns the explosion prefab at point when one is set, then destroys the sender in either
	/// case.
	/// </summary>
	protected override void Die(GameObject sender, Vector2 point)
	{
		Debug.Log(explosion);
		if(explosion)
		{
			// The spawned explosion hits as player melee with this adapter's damage.
			GameObject instance = Object.Instantiate(explosion);
			// The prefab must carry a TTExplosionBehaviour on its root, since the result is used
			// without a null check.
			TTExplosionBehaviour explosionBehaviour = instance.GetComponent<TTExplosionBehaviour>();
			explosionBehaviour.transform.position = point;
			explosionBehaviour.adapter = new TTCollisionPlayerPhisical();
			explosionBehaviour.adapter.collisionDamage = collisionDamage;
		}
		Object.Destroy(sender);
	}
}
