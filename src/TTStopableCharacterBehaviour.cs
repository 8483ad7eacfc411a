/*
 * Base behaviour whose Unity Update calls the overridable CharacterUpdate unless the object is
 * paused, so subclasses put their per-frame logic there. FreezeCharacter toggles only that flag.
 * StopCharacter also disables the animator, rigidbody simulation and collider, and ResumeCharacter
 * turns them back on. The component properties fetch with GetComponent on first use and cache the
 * result.
 */
using UnityEngine;

public class TTStopableCharacterBehaviour : MonoBehaviour {
    private bool paused;
    public bool isPaused { get { return paused; } }
    private Animator _characterAnimator;
    public Animator characterAnimator {
        get {
            // Unity's bool operator treats a missing or destroyed component as false, so the
            // lookup repeats on each access until a component exists.
            if (!_characterAnimator) {
                _characterAnimator = GetComponent<Animator>();
            }
            return _characterAnimator;
        }
    }

    private Collider2D _characterCollider;
    public Collider2D characterCollider {
        get {
            if (!_characterCollider) {
                _characterCollider = GetComponent<Collider2D>();
            }
            return _characterCollider;
        }
    }

    private Rigidbody2D _characterRigidBody;
    public Rigidbody2D characterRigidBody {
        get {
            if (!_characterRigidBody) {
                _characterRigidBody = GetComponent<Rigidbody2D>();
            }
            return _characterRigidBody;
        }
    }

    protected SpriteRenderer _characterSpriteRenderer;
    public SpriteRenderer characterSpriteRenderer {
        get {
            if (!_characterSpriteRenderer) {
                _characterSpriteRenderer = GetComponent<SpriteRenderer>();
            }
            return _characterSpriteRenderer;
        }
    }

    void Update () {
        if (!paused) {
            CharacterUpdate();
        }
    }

    public virtual void CharacterUpdate () {
    }

    /// <summary>
    /// Unlike StopCharacter, this leaves physics, animation and collisions running.
    /// </summary>
    public void FreezeCharacter (bool freeze) {
        paused = freeze;
    }

    /// <summary>
    /// Each component is optional; missing ones are skipped.
    /// </summary>
    public void StopCharacter () {
        paused = true;
        if (characterAnimator) {
            characterAnimator.enabled = false;
        }
        if (characterRigidBody) {
            characterRigidBody.simulated = false;
        }
        if (characterCollider) {
            characterCollider.enabled = false;
        }
    }

    public void ResumeCharacter () {
        paused = false;
        if (characterAnimator) {
            characterAnimator.enabled = true;
        }
        if (characterRigidBody) {
            characterRigidBody.simulated = true;
        }
        if (characterCollider) {
            characterCollider.enabled = true;
        }
    }
}
