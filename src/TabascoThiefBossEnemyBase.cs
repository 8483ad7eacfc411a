using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Boss AI that ticks once per CharacterUpdate call. Waits count calls and assume 60 calls per
/// second.
/// </summary>
public class TabascoThiefBossEnemyBase : TTEnemyElement {

	private float timeToWait;
	private float currentTime;
	private bool isWaiting;

	public float minimumTimeToEvaluate;
	public float maximumTimeToEvaluate;

	#region Describe Attack

	private int lastFrameAttack;
	private int numberOfContiniousAttaks;
	// Esta es el tiempo "minimo" para contar el ataque como continuo
	private const int amountOfTimeBetweenAttacks = 30;

	#endregion

	#region Damage

	public override void ReceiveDamage(GameObject damageSource, float damageAmount){
		// Si esta en pausa, no descontamos la vida.
		if (isPaused) {
			return;
		}
		// Hits within 30 frames of the previous one count as a continuing combo, whose length goes
		// to IsBeingAttacked.
		if (Time.frameCount - lastFrameAttack <= amountOfTimeBetweenAttacks) {
			// Si el ataque anterior fue hace poco tiempo, consideramos que es un ataque continuo
			numberOfContiniousAttaks++;
		} else {
			// Si se lo considero un ataque normal, reiniciamos el conteo
			numberOfContiniousAttaks = 1;
		}
		lastFrameAttack = Time.frameCount;
		IsBeingAttacked(numberOfContiniousAttaks);
		Vector2 dir = (transform.position - damageSource.transform.position).normalized;
		characterRigidBody.AddForce(dir * 1000);
		enemyManager.ReceiveDamage(damageAmount);
		// The manager clamps life at 0, so equality catches the killing hit.
		if (enemyManager.enemyLP == 0) {
			manager.Victory();
		}
	}

	#endregion

	#region Character

	public override void CharacterUpdate(){
		if (enemyManager.enemyLP <= 0) {
			// Si el enemigo esta muerto, no hay que hacer mas pencas, ya que no comparte clase con otras entidades
			return;
		}

		if (isWaiting) {
			// Post-increment: with timeToWait 60 the method returns on 60 calls, and Evaluate runs
			// on the 61st.
			if (currentTime++ < timeToWait) {
				return;
			}
		}
		isWaiting = false;

		Evaluate();
		// Se busca adaptar o mal adaptar el timepo de pensamiento y elecci√≥n de ataque del enemigo, asi no esta al palo atacando
		if (!isWaiting) {
			WaitFor(Random.Range(minimumTimeToEvaluate, maximumTimeToEvaluate));
		}
	}

	protected virtual void Evaluate(){
		// Aca implemento la logica de cada enemigo
	}

	protected void WaitFor(float seconds){
		// Seconds become update calls at 60 per second, so 0.75 s becomes 45 calls.
		timeToWait = seconds * 60;
		currentTime = 0;
		isWaiting = true;
	}

	/// Ejecuta una determinada accion segun la probabilidad de cada una
	protected void ExecuteActionForProbability(System.Action[] actions, int[] probabilities){
		if (actions.Length != probabilities.Length || actions.Length < 1) {
			// No pasaron acciones y/o posibilidades validas
			return;
		}

		// Builds a bag in which each index repeats by its weight: {1,8,1} gives 10 entries, with
		// index 1 drawn 8 times in 10. Negative weights count as 0, and at least one weight must
		// be positive or the lookup throws on an empty bag.
		List<int> probabilityArray = new List<int>();
		for (int i = 0; i < probabilities.Length; i++) {
			for (int j = Mathf.Max(0, probabilities[i]); j > 0; j--) {
				probabilityArray.Add(i);
			}
		}
		int theWinnerIs = UnityEngine.Random.Range(0, probabilityArray.Count);
		int indexOfAction = probabilityArray[theWinnerIs];
		actions[indexOfAction]();
	}

	protected void LookAtPlayer(){
		// flipX true means the player is to the right.
		characterSpriteRenderer.flipX = player.transform.position.x > transform.position.x;
	}

	protected virtual void IsBeingAttacked(int numberOfAttacks){
		// Se ejecuta cuando el boss recibe daño
		// Se le pasa la cantidad de ataques recividos sin espaciado entra ellos
	}

	#endregion

	#region Lazy variables

	// Variables simples para evitar llamar al findObject en cada cálculo o llamada
	// Recomendadas para utilizarse en entidades o elementos globales
	private TTEnemyManager _enemyManager;
	public TTEnemyManager enemyManager {
		get {
			if (_enemyManager == null) {
				_enemyManager = FindObjectOfType<TTEnemyManager>();
			}
			return _enemyManager;
		}
	}

	private TabascoThiefPlayerController _player;
	public TabascoThiefPlayerController player {
		get {
			if (_player == null) {
				_player = FindObjectOfType<TabascoThiefPlayerController>();
			}
			return _player;
		}
	}

	#endregion
}
