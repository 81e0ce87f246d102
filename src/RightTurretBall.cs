/*
 * Right turret bullet, given one velocity at spawn and destroyed on an out-of-bounds or rock
 * trigger.
 */
using UnityEngine;

public class RightTurretBall : MonoBehaviour
{
    private Rigidbody2D ballrb;

    void Start()
    {
        ballrb = gameObject.GetComponent<Rigidbody2D>();
        // Speed scales with touch distance because the direction is not normalized: offset (1, 2)
        // at speed 3 gives velocity (3, 6).
        ballrb.velocity = new Vector2(RightTurretBehaviour.shootDirection.x * RightTurretBehaviour.bulletSpeed, RightTurretBehaviour.shootDirection.y * RightTurretBehaviour.bulletSpeed);
    }

    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "BulletOutOfBounds")
        {
            Destroy(gameObject);
        }

        if(collision.tag == "Rock")
        {
            Destroy(gameObject);
        }       
    }
}
