/*
 * Hazard that acts when the player enters its trigger: it notifies the level manager, plays its
 * AudioSource and spawns a small explosion at the overlap point of the two colliders' bounds. It
 * then subtracts damage from the player's life. It does nothing if no manager was found in Awake.
 */
using UnityEngine;
using SolnoDex;

public class TTDamageElement : TTStopableCharacterBehaviour {
    public float damage = 10;
    public float force = 20;
    public bool invertX = true;
    public bool invertY;

    private AudioSource audioSource;
    private TTLevelManager manager;
    void Awake () {
        audioSource = GetComponent<AudioSource>();
        manager = FindObjectOfType<TTLevelManager>();
    }

    void OnTriggerEnter2D (Collider2D coll) {
        var player = coll.gameObject.GetComponent<TabascoThiefPlayerController>();
        if (player != null && manager != null) {
            manager.PlayerFelt();
            audioSource.Play();
            var boundsIntersectPoint = characterCollider.bounds.IntersectPoint(player.characterCollider.bounds);
            GameObject explosion = Instantiate(TTResourcesManager.shared.explosion[TTExplosion.Little]);
            explosion.transform.position = boundsIntersectPoint;
            manager.playerLife -= damage;
        }
    }
}
