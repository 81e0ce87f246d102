/*
 * Aims the left turret at the first touch and, while mouse or touch input is held, spawns bullets
 * on a cooldown, with stats re-read each frame from LeftTurretUpgrade's statics.
 */
using UnityEngine;

public class LeftTurretBehaviour : MonoBehaviour
{
    /// <summary>
    /// Turret-to-touch offset, not normalized, read by each bullet at spawn.
    /// </summary>
    public static Vector3 shootDirection;

    [Header("Ball Settings")]
    public static float bulletSpeed = 1f;

    [Header("BulletSettings")]
    public static float bulletCooldownTime = 1f;
    private float bulletCooldownTimer = 1f;
    public static float bulletDamage = 1f;

    public Rigidbody2D bullet;

    public float angle;

    void Start()
    {
        bulletDamage = LeftTurretUpgrade.beforeDamageStatic;
        bulletCooldownTime = LeftTurretUpgrade.beforeCooldownStatic;
        bulletSpeed = LeftTurretUpgrade.beforeSpeedStatic;
        bulletCooldownTimer = bulletCooldownTime;
    }

    void Update()
    {
        bulletDamage = LeftTurretUpgrade.beforeDamageStatic;
        bulletCooldownTime = LeftTurretUpgrade.beforeCooldownStatic;
        bulletSpeed = LeftTurretUpgrade.beforeSpeedStatic;
        // GetTouch(0) requires at least one active touch, so the aim holds while nothing touches.
        if (Input.touchCount > 0)
        {
            shootDirection = Input.GetTouch(0).position;

            shootDirection.z = 0;
            shootDirection = Camera.main.ScreenToWorldPoint(shootDirection);
            shootDirection -= transform.position;

            angle = (Mathf.Atan2(shootDirection.y, shootDirection.x) * Mathf.Rad2Deg);

            // Subtracting 90 points the turret's local up axis, not its right axis, at the touch.
            transform.rotation = Quaternion.Euler(0, 0, angle - 90);
        }

        // A mouse press without touches fires along the last stored direction.
        if (Input.GetMouseButton(0) || Input.touchCount > 0)
        {
            if (bulletCooldownTimer <= 0)
            {
                Instantiate(bullet, transform.position, transform.rotation);
                bulletCooldownTimer = bulletCooldownTime;
            }

            else
            {
                // The timer runs down only while input is held; a cooldown of 0.5 at 60 frames per
                // second is about 30 held frames between shots.
                bulletCooldownTimer -= Time.deltaTime;
            }
        }
    }
}
