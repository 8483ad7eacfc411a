using UnityEngine;

/// <summary>
/// Three-stage boss. The stage changes below 80% and 50% life, each through a story that freezes
/// the boss until it ends.
/// </summary>
public class TabascoThiefBossChiriyaYo : TabascoThiefBossEnemyBase {
	public TTIndividualStoryCanvas storyPrefab;
	public TTProjectileWeapon bulletPrefab;
	public GameObject swordPrefab;
	public TTBombWeapon bombPrefab;
	public GameObject stage1Explosion;
	public Transform stage2Transform;
	public GameObject stage2Explosion;
	public Transform stage3Transform;

	// Estado de la batalla con el boss
	private int state = 1;

	#region Character

	public override void CharacterUpdate(){
		LookAtPlayer();
		base.CharacterUpdate();
	}

	/// <summary>
	/// In stage 1 nothing is evaluated, so the boss only attacks through collisions.
	/// </summary>
	protected override void Evaluate(){
		if (manager.playerLife <= 0) {
			// Si el jugador esta muerto, no hace falta hacer temas
			return;
		}

		Vector2 playerPos = player.transform.position;
		Vector2 currentPos = transform.position;
		// Same height means within 0.6 units vertically; near means within 1.5 units horizontally.
		bool playerIsOnTheSameHeight = Mathf.Abs(playerPos.y - currentPos.y) < 0.6f;
		bool playerIsNear = Mathf.Abs(playerPos.x - currentPos.x) < 1.5f;
		// Stage 2 weights: near and level gives 1/8/1 (sword 80%), level but far gives 1/0/1, and
		// not level gives 2/0/1.
		if (state == 2) {
			// En el segundo estado, solo lanza bombas o usa su espasda
			this.ExecuteActionForProbability(
				new System.Action[]{ThrowBomb, UseSword, LookAtPlayer},
				new int[]{playerIsOnTheSameHeight ? 1 : 2 , playerIsNear && playerIsOnTheSameHeight ? 8 : 0, 1});
		} else if (state == 3) {
			// En el tercero, lanza bombas, usa su espada o dispara con la pistola, si esta cerca casi siempre usa su espada
			this.ExecuteActionForProbability(
				new System.Action[]{ThrowBomb, UseSword, ShotPistol},
				new int[]{playerIsOnTheSameHeight ? 1 : 2 , playerIsNear && playerIsOnTheSameHeight ? 8 : 0, playerIsOnTheSameHeight ? playerIsNear ? 1 : 3 : 0});
		}
	}

	#endregion

	#region Damage

	public override void ReceiveDamage(GameObject damageSource, float damageAmount){
		base.ReceiveDamage(damageSource, damageAmount);
		// Death is checked first, so the killing hit plays "die" ahead of any stage story.
		if (enemyManager.enemyLP <= 0) {
			// Primero chequeamos si el enemigo esta muerto
			characterAnimator.SetTrigger("die");
		} else if (isPaused) {
			// Si el enemigo esta en pausa, no se hace nada y se evita prender otro story
			return;
		} else if (enemyManager.lifePercentatge < 0.5f && state == 2) {
			// Si estamos en el estado 2, comprobamos si el enemigo esta en 50 LP
			characterAnimator.SetTrigger("die");
			FreezeCharacter(true);
			// The identifier is set on the prefab before instantiating, so the copy carries it and
			// hands it back to didFinishStory.
			storyPrefab.identifier = TTStorieIdentifier.DojoYo_Fight_SecondStage;
			GameObject.Instantiate(storyPrefab).onCompleteAction = didFinishStory;
		} else if (enemyManager.lifePercentatge < 0.8f && state == 1) {
			// Chequeamos si el enemigo esta a 80 de LP, mostramos la animacion y el story
			characterAnimator.SetTrigger("die");
			FreezeCharacter(true);
			storyPrefab.identifier = TTStorieIdentifier.DojoYo_Fight_FirstStage;
			GameObject.Instantiate(storyPrefab).onCompleteAction = didFinishStory;
		} else {
			characterAnimator.SetTrigger("damage");
		}
	}

	#endregion

	#region Story

	// Se ejecuta cuando el story termina
	private void didFinishStory (TTStorieIdentifier identifier) {
		// Segun el story, se cambia de estado
		switch (identifier) {
		case TTStorieIdentifier.DojoYo_Fight_FirstStage:
			this.state = 2;
			FreezeCharacter(false);
			characterAnimator.SetTrigger("recover");
			// Se actica la bomba de humo para cambiar de estado
			stage1Explosion.SetActive(true);

			// Se posiciona el objeto en lugar de ataque del segundo estado
			this.transform.localPosition = stage2Transform.localPosition;
			break;
		case TTStorieIdentifier.DojoYo_Fight_SecondStage:
			this.state = 3;
			FreezeCharacter(false);
			characterAnimator.SetTrigger("recover");
			// Se actica la bomba de humo para cambiar de estado
			stage2Explosion.SetActive(true);

			// Reparents first so the copied localPosition is read in the same parent space as
			// stage3Transform.
			this.transform.SetParent(stage3Transform.parent);
			this.transform.localPosition = stage3Transform.localPosition;
			break;
		default:
			break;
		}
	}

	#endregion

	#region Collisions

	protected override void CollisionWithPlayer(TabascoThiefPlayerController p){
		// Usa su espada como ataque sorpresa
		UseSword();
		// Tira al player hacia delante
		Vector2 pushForce = new Vector2(5000 * (( p.transform.position.x > this.transform.position.x) ? 1 : -1), 100);
		p.characterRigidBody.AddForce(pushForce);
	}

	#endregion

	#region Attacks

	private void ShotPistol(){
		LookAtPlayer();
		characterAnimator.SetTrigger("shoot_pistol");
		// WaitFor only delays the next Evaluate; the bullet is still spawned in this same call.
		WaitFor(.75f);
		TTCollisionEnemyProjectile collisionAdapter = new TTCollisionEnemyProjectile();
		TTProjectileWeapon bullet = collisionAdapter.projectile = Instantiate(bulletPrefab);
		bullet.adapter = collisionAdapter;
		bullet.transform.position = transform.position;
		// Moves the spawn 0.5 up and, below, 0.5 forward so the bullet starts clear of the boss.
		bullet.transform.Translate(Vector2.up * 0.5f);
		bullet.maxDist = 100;
		bullet.explosion = TTResourcesManager.shared.explosion[TTExplosion.Little];
		// Damage scales with atkPoints: pistol 5x, sword 2x, bomb 8x.
		bullet.damageAmount = atkPoints * 5;
		// flipX true means facing right (see LookAtPlayer), so the bullet flies right.
		bullet.direction = characterSpriteRenderer.flipX ? Vector2.right : Vector2.left;
		bullet.transform.Translate(bullet.direction * 0.5f);
	}

	private void UseSword(){
		LookAtPlayer();
		characterAnimator.SetTrigger("sword");
		WaitFor(.2f);

		GameObject sword = Instantiate(swordPrefab);
		// The sword spawns on the player and is parented to it so it follows; its x scale is
		// mirrored by the player's facing.
		sword.transform.position = player.transform.position;
		sword.transform.parent = player.transform;
		Vector3 sc = sword.transform.localScale;
		sc.x *= player.characterSpriteRenderer.flipX ? 1 : -1;
		sword.transform.localScale = sc;
		TTPhysicalHitBehaviour hit = sword.GetComponentInChildren<TTPhysicalHitBehaviour>();
		TTCollisionEnemyPhisical collisionAdapter = new TTCollisionEnemyPhisical();
		collisionAdapter.collisionDamage = 2 * atkPoints;
		collisionAdapter.explosionPrefab = TTResourcesManager.shared.explosion[TTExplosion.Little];
		hit.adapter = collisionAdapter;
	}

	private void ThrowBomb(){
		LookAtPlayer();
		characterAnimator.SetTrigger("bomb");
		WaitFor(.2f);
		TTCollisionEnemyExplosive collisionAdapter = new TTCollisionEnemyExplosive();
		TTBombWeapon bomb = collisionAdapter.bomb = Instantiate(bombPrefab);
		bomb.adapter = collisionAdapter;
		bomb.explosionAdapter = new TTCollisionEnemyPhisical();
		bomb.explosionAdapter.collisionDamage = 8 * atkPoints;
		bomb.explosion = TTResourcesManager.shared.explosion[TTExplosion.Big];
		// Not flipped means facing left, so the bomb spawns 1.1 units to the left and is pushed
		// left.
		if (!characterSpriteRenderer.flipX) {
			bomb.rigidBody.AddForce(new Vector2(-50, 0));
			bomb.transform.position = transform.position + new Vector3(-1.1f,0);
		} else {
			bomb.rigidBody.AddForce(new Vector2(50, 0));
			bomb.transform.position = transform.position + new Vector3(1.1f,0);
		}
	}

	#endregion
}
