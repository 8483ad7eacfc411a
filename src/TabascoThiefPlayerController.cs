/*
 * On each CharacterUpdate it feeds movement values to the animator, damps horizontal speed and
 * counts down a stun. While stunned, canJump keeps its last value. ReceiveDamage applies
 * knockback, a half-second stun and life loss, and it stops once life reaches zero. playerCanJump
 * and playerCanBeMoved expose this state to whatever handles input.
 */
using UnityEngine;

public class TabascoThiefPlayerController : TTStopableCharacterBehaviour {

	#region Control de Estados

	protected bool canJump = false;
	protected bool playerPaused;
	private float pauseTime;

    #endregion

    // variables de audio
    AudioSource audioSource;

    // Use this for initialization
    void Awake () {
		audioSource = GetComponent<AudioSource> ();
		previousX = transform.position.x;
	}

	#region Character

	private float previousX;

	public override void CharacterUpdate () {
		Vector2 velocity = characterRigidBody != null ? characterRigidBody.velocity : Vector2.zero;
		// This is the distance moved since the previous update, read before previousX is refreshed
		// below.
		characterAnimator.SetFloat("absDeltaX", Mathf.Abs(previousX - transform.position.x));
		characterAnimator.SetFloat("absVelocityX", Mathf.Abs(velocity.x));
		characterAnimator.SetFloat("absVelocityY", Mathf.Abs(velocity.y));
		characterAnimator.SetFloat("velocityY", velocity.y);
		previousX = transform.position.x;
		// Velocity clamping
		velocity.x /= 1.2f;
		// Dividing by 1.2 on every update damps horizontal speed: 6 becomes 5, then about 4.17.
		characterRigidBody.velocity = velocity;
		
		// The comparison uses the value before the decrement, so pauseTime 30 keeps the player
		// paused for 30 updates and skips the canJump refresh meanwhile.
		if (playerPaused = pauseTime-- > 0) {
			return;
		}

		// Jumping is allowed only while vertical speed is nearly zero.
		canJump = Mathf.Abs(characterRigidBody.velocity.y) < .01f;
	}

	#endregion

	#region Damage

	public virtual void ReceiveDamage(GameObject damageSource, float damageAmount){
		if (manager.playerLife <= 0) {
			// El jugador ya esta muerto por lo tanto no sigo recibiendo daño
			return;
		}
		Vector2 dir = (gameObject.transform.position - damageSource.transform.position);
		dir.y = 0;
		characterRigidBody.AddForce(dir * 200);
		// AddForce acts at the next physics step, so the knockback force still applies after the
		// current velocity is cleared here.
		characterRigidBody.velocity = Vector2.zero;
		StopCharacterForSeconds(.5f);
		characterAnimator.SetTrigger("damage");
		manager.playerLife -= damageAmount;
	}

	#endregion

	public void StopCharacterForSeconds(float time){
		// Seconds become update counts at 60 per second, so 0.5 gives 30.
		pauseTime = 60 * time;
	}

	// para audio
	public void PlayAudio(AudioClip clip){
		this.audioSource.clip = clip;
		this.audioSource.loop = false;
		this.audioSource.Play ();
	}

	public void StopAudio(){
		this.audioSource.loop = false;
		this.audioSource.Stop ();
	}

	#region Accessors

	public bool playerCanJump { get { return canJump; } }
	public bool playerCanBeMoved { get { return !isPaused && !playerPaused && !manager.isLevelFinished; } }

	private TTLevelManager _manager;
	public TTLevelManager manager {
		get {
			if (_manager == null) {
				_manager = FindObjectOfType<TTLevelManager>();
			}
			return _manager;
		}
	}

	#endregion
}
