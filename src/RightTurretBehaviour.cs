/*
 * Aims the right turret at the second touch when several are down, or the only touch otherwise,
 * and fires bullets on a cooldown while input is held, with stats re-read each frame from
 * RightTurretUpgrade's statics.
 */
using UnityEngine;

public class RightTurretBehaviour : MonoBehaviour
{
    public static Vector3 shootDirection;

    [Header("Ball Settings")]
    public static float bulletSpeed = 1f;

    public Rigidbody2D bullet;

    [Header("Bullet Settings")]
    public static float bulletTimeDivider;
    public static float bulletCooldownTime;
    private float bulletCooldownTimer;
    public static float bulletDamage;

    public float angle;

    void Start()
    {
        bulletDamage = RightTurretUpgrade.beforeDamageStatic;
        bulletCooldownTime = RightTurretUpgrade.beforeCooldownStatic;
        bulletSpeed = RightTurretUpgrade.beforeSpeedStatic;
        bulletCooldownTimer = bulletCooldownTime;
    }

    void Update()
    {
        bulletDamage = RightTurretUpgrade.beforeDamageStatic;
        bulletCooldownTime = RightTurretUpgrade.beforeCooldownStatic;
        bulletSpeed = RightTurretUpgrade.beforeSpeedStatic;

        //Turret rotation
        // GetTouch needs an active touch, so the aim holds while nothing touches.
        if (Input.touchCount > 0)
        {
            if(Input.touchCount == 1)
            {
                shootDirection = Input.GetTouch(0).position;
            }
            else
            {
                // With two or more touches this follows touch 1, so the left turret (touch 0) and
                // this one can aim at different fingers.
                shootDirection = Input.GetTouch(1).position;
            }

            shootDirection.z = 0;
            shootDirection = Camera.main.ScreenToWorldPoint(shootDirection);
            shootDirection -= transform.position;

            angle = (Mathf.Atan2(shootDirection.y, shootDirection.x) * Mathf.Rad2Deg);

            // The minus 90 makes the local up axis, rather than the right axis, face the touch.
            transform.rotation = Quaternion.Euler(0, 0, angle - 90);
        }

        //Bullet cooldown
        if (Input.GetMouseButton(0) || Input.touchCount > 0)
        {
            if (bulletCooldownTimer <= 0)
            {
                // Each bullet reads the static shootDirection in its Start, so it flies along the
                // latest aim.
                Instantiate(bullet, transform.position, transform.rotation);
                bulletCooldownTimer = bulletCooldownTime;
            }

            else
            {
                // Counts down only while input is held; with cooldown 0.2 a held touch fires about
                // five times a second.
                bulletCooldownTimer -= Time.deltaTime;
            }
        }
    }
}
