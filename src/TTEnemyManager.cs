/*
 * Tracks enemy life points and copies them each frame onto a UI fill bar, as a fraction of the
 * starting value.
 */
using UnityEngine;

public class TTEnemyManager : MonoBehaviour {

	public UnityEngine.UI.Image enemyLifeBar;
	
	private float maxEnemyLP;
	public float enemyLP = 100f;

	// Punto de entrada del enemigo
	void Awake () {
		maxEnemyLP = enemyLP;
	}

	void Update () {
		enemyLifeBar.fillAmount = enemyLP / maxEnemyLP;
	}

	public void ReceiveDamage(float damage){
		enemyLP -= damage;
		// Capamos el daño
		enemyLP = Mathf.Max(0, enemyLP);
		// Clamped to 0 up to the maximum, so negative damage heals but never past the starting
		// value.
		enemyLP = Mathf.Min(maxEnemyLP, enemyLP);
	}

	public float lifePercentatge {
		get {
			return enemyLP / maxEnemyLP;
		}
	}
}
