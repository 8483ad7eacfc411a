/*
 * Stationary enemy that fires a horizontal projectile when the player is within minDistance and
 * within one unit vertically. Before each shot it turns its sprite to face the player. Shots use
 * atkPoints as damage and travel at most 10 units, with a random 30 to 119 frame wait between
 * them.
 */
using UnityEngine;

/// <summary>
/// TT enemy cactus.
/// </summary>
public class TTEnemyCactus : TTEnemyElement {
    public TTProjectileWeapon projectilePrefab;
    public float minDistance = 5;
    public float timeToWait = 60;
    private const float yOffset = 1.0f;
    private TabascoThiefPlayerController player;

    void Awake () {
        player = FindObjectOfType<TabascoThiefPlayerController>();
    }


    /// <summary>
    /// Reimplementation for CharacterUpdate
    /// </summary>
    public override void CharacterUpdate() {
        // timeToWait drops on every update, so the first shot can come after 60 frames. If the
        // player is in range but too high or low, the counter is not reset, and a shot fires as
        // soon as the heights line up.
        if ((timeToWait-- <= 0) &&
            Vector3.Distance(transform.position, player.transform.position) <= minDistance) {
            if (Mathf.Abs(player.transform.position.y - transform.position.y) <= yOffset) {
                // flipX is true when the player is to the right, which sends the shot rightward.
                characterSpriteRenderer.flipX = (transform.position.x < player.transform.position.x);
                Vector3 direction = characterSpriteRenderer.flipX ? Vector2.right : Vector2.left;
                TTProjectileWeapon projectileInstance = Instantiate(projectilePrefab);
                projectileInstance.transform.position = transform.position;
                projectileInstance.direction = direction;
                var adapter = new TTCollisionEnemyProjectile();
                adapter.projectile = projectileInstance;
                projectileInstance.adapter = adapter;
                projectileInstance.explosion = TTResourcesManager.shared.explosion[TTExplosion.Little];
                projectileInstance.maxDist = 10f;
                projectileInstance.damageAmount = this.atkPoints;
                timeToWait = Random.Range(30, 120);
            }
        }
    }
}
