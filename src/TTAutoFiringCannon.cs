/*
 * Enemy turret that turns a little toward the player every frame and keeps its z rotation within
 * configured angles. While the player is within minDistance, it fires projectiles at random frame
 * intervals. Each shot is a new TTProjectileWeapon wired to a TTCollisionEnemyProjectile adapter
 * and a small explosion. When its life reaches zero it spawns a big explosion and destroys itself.
 */
using UnityEngine;

public class TTAutoFiringCannon : TTEnemyElement {
    public float minAngle;
    public float maxAngle = 360;
    public float borderAngle = 135;
    public float minDistance = 1;
    public bool useBorder;
    public TTProjectileWeapon projectile;
    private TabascoThiefPlayerController player;
    /// <summary>
    /// Frame countdown before the next shot; the first shot can come after 20 updates.
    /// </summary>
    private float timeCount = 20;

    void Awake() {
        player = FindObjectOfType<TabascoThiefPlayerController>();
    }

    public override void CharacterUpdate() {
        Vector3 targetPoint = (player.transform.position - transform.position).normalized;
        targetPoint.z = 0;
        // A 0.01 factor turns a hundredth of the way to the player each frame, a slow sweep.
        transform.right = Vector3.Lerp(transform.right, targetPoint, 0.01f);
        var rotation = transform.eulerAngles;
        if (useBorder) {
            // An angle outside [minAngle, maxAngle] snaps to an edge picked by borderAngle, since
            // eulerAngles.z lies in [0, 360). With min 200, max 340 and border 135, z = 10 becomes
            // 340 and z = 180 becomes 200.
            if (rotation.z < minAngle || rotation.z > maxAngle) {
                rotation.z = rotation.z < borderAngle ? maxAngle : minAngle;
            }
        } else {
            rotation.z = Mathf.Clamp(rotation.z, minAngle, maxAngle);
        }
        transform.eulerAngles = rotation;
        if (manager.isLevelFinished)  {
            return;
        }
        // The counter drops on every update whether or not the player is close, so once it is
        // spent a shot fires the first frame the player comes in range. The next wait is 5 to 49
        // frames, because the int Random.Range excludes its maximum.
        if (timeCount-- <= 0 && Vector3.Distance(transform.position, player.transform.position) <= minDistance) {
            timeCount = Random.Range(5, 50);
            TTProjectileWeapon projectileInstance = Instantiate(projectile);
            // The projectile starts one unit ahead along the turret's facing and flies in that
            // direction.
            projectileInstance.transform.position = transform.position + transform.right;
            projectileInstance.direction = transform.right;
            projectileInstance.maxDist = 100;
            projectileInstance.damageAmount = 5;
            var adapter = new TTCollisionEnemyProjectile();
            adapter.projectile = projectileInstance;
            projectileInstance.adapter = adapter;
            projectileInstance.explosion = TTResourcesManager.shared.explosion[TTExplosion.Little];
        }
    }

    public override void lifeReachedZero() {
        Instantiate(TTResourcesManager.shared.explosion[TTExplosion.Big]).transform.position = transform.position;
        Destroy(gameObject);
    }
}
