/*
 * Runs one level's state: player life, collected chillies, pause, victory and defeat. Awake caches
 * sibling components and the player and fills life to the maximum. Update clamps life each frame
 * and calls GameOver when it reaches zero. Victory and GameOver each set a flag that makes
 * isLevelFinished true. After that, Update, PauseGame, ResumeGame, Victory and GameOver return
 * early, so whichever outcome comes first wins. Falls take life away and send the player back to
 * playerLastCheckpoint through the death manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TTLevelManager : MonoBehaviour {

	//Properties
	private TabascoThiefPlayerController player;
	private TTPopupDelegate popupDelegate;
	private TTDeathManager deathManager;

	private AudioSource audioSource;

	[HideInInspector]
	public Vector2 playerLastCheckpoint;

	//Evaluation System
	public int chillies;

	public float playerLife;

	public readonly int playerMaxLP = 100;
	public readonly float musicVolumeDefaultValue = 0.6f;

	private bool defeated;
	private bool victory;

	public bool isLevelFinished {
		get { return defeated || victory; }
	}

	//Methods
	private void Awake() {
		popupDelegate = GetComponent<TTPopupDelegate> ();
		player = FindObjectOfType<TabascoThiefPlayerController> ();
		deathManager = GetComponent<TTDeathManager> ();
		audioSource = GetComponent<AudioSource> ();
		audioSource.volume = musicVolumeDefaultValue;
		Application.targetFrameRate = 60;

		playerLife = playerMaxLP;
	}

	// Update is called once per frame
	private void Update () {
		if (isLevelFinished) {
			return;
		}

		// Life is clamped here rather than where it changes, so between frames playerLife can sit
		// below 0 or above 100. For example, 10 life minus a 15-point fall is -5 until these lines
		// make it 0, which then triggers GameOver.
		playerLife = Mathf.Max (0, playerLife);
		playerLife = Mathf.Min (playerMaxLP, playerLife);

		if (playerLife == 0) {
			GameOver ();	
		}

	}

	public void IncreaseChillies(int amount) {
		chillies += amount;
	}
	//GameMethods
	public void PauseGame() {

		if (victory || defeated) {
			return;
		}

		StopCharacters ();    	
		popupDelegate.PauseGamePopup ();

		audioSource.volume = .1f;
	}

	public void ResumeGame() {

		if (isLevelFinished) {
			return;
		}
	    	
		ResumeCharacters ();

		audioSource.volume = musicVolumeDefaultValue;
	}

	public void Victory ()
	{
		if (isLevelFinished) {
			return;
		}
        
		audioSource.volume = 0;
		
		victory = true;

		var sc = SceneManager.GetActiveScene();

		// Everything after the first six characters of the scene name must parse as an integer.
		// Otherwise int.Parse throws before the score, money and popup steps run, with victory
		// already set so the level stays finished.
		var currentLevel = sc.name.Substring (6);
		var levelNumber = int.Parse (currentLevel);
        
		TTLevelsClient.shared.setScoreLevel (levelNumber);
		TTPlayerClient.shared.IncreaseMoney (this.chillies);

        if (popupDelegate) {
			popupDelegate.VictoryPopup (this.chillies);
		}
	}
	
	public void GameOver ()
	{
		if (isLevelFinished) {
			return;
		}
		
		defeated = true;

		if (this.popupDelegate != null) {
			this.popupDelegate.GameOverPopup ();
		}

		player.characterAnimator.SetTrigger ("die");
        
		this.audioSource.Stop ();
	}

	//Private Methods
	private void StopCharacters() {
		var chacaters = FindObjectsOfType<TTStopableCharacterBehaviour> ();
		foreach (var character in chacaters) {
			character.StopCharacter ();
		}
	}
	
	private void ResumeCharacters() {
		var chacaters = FindObjectsOfType<TTStopableCharacterBehaviour> ();
		foreach (var character in chacaters) {
			character.ResumeCharacter ();
		}
	}

	public void PlayerFelt() {
		// Turning off the collider and physics simulation keeps the falling player out of
		// collisions until PlayerRespawned turns them back on.
		this.player.characterCollider.enabled = false;
		this.player.characterRigidBody.simulated = false;
		this.player.StopCharacterForSeconds (1000000000);


		this.player.characterAnimator.SetTrigger ("damage");

		this.playerLife = this.playerLife - 15;

		returnPlayer ();
	}

	public void PlayerRespawned() {
		this.player.characterCollider.enabled = true;
		this.player.characterRigidBody.simulated = true;
	}

	void returnPlayer() {
		this.player.StopCharacterForSeconds (0.5f);
		this.deathManager.movePlayerToPosition (this.player, this.playerLastCheckpoint, 0.5f);
	}
}
