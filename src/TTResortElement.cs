/*
 * Spring pad that acts on any rigidbody entering its trigger while falling. It plays a sound,
 * zeroes the vertical velocity and adds an upward force of 100 × force. It shows the held sprite
 * for a few updates, then switches back to the release sprite.
 */
using UnityEngine;

/// <summary>
/// TT resort element
/// </summary>
public class TTResortElement : TTStopableCharacterBehaviour {
    public float force = 20;
    public Sprite resortHold;
    public Sprite resortRelease;
    private AudioSource audioSource;
    private int timeToWaitUntilRelease;
    private SpriteRenderer sprite;

    void Awake() {
        audioSource = GetComponent<AudioSource>();
        sprite = GetComponentInChildren<SpriteRenderer>();
        sprite.sprite = resortRelease;
    }

    public override void CharacterUpdate() {
        // After a bounce sets 5, the release sprite returns on the sixth update. At other times
        // the counter keeps falling below zero and never matches again until the next bounce.
        if (timeToWaitUntilRelease-- == 0) {
            sprite.sprite = resortRelease;
            return;
        }
    }

    void OnTriggerEnter2D(Collider2D coll) {
        Rigidbody2D rigidBody = coll.gameObject.GetComponent<Rigidbody2D>();
        if (rigidBody != null) {
            if (rigidBody.velocity.y < 0) {
                audioSource.Play();
                rigidBody.velocity = new Vector2(rigidBody.velocity.x, 0);
                rigidBody.AddForce(Vector2.up * 100 * force);
                sprite.sprite = resortHold;
                timeToWaitUntilRelease = 5;
            }
        }
    }
}
