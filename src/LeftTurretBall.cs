/*
 * Left turret bullet: set moving once at spawn and destroyed on entering an out-of-bounds or rock
 * trigger.
 */
using UnityEngine;

public class LeftTurretBall : MonoBehaviour
{
    private Rigidbody2D ballrb;

    void Start()
    {
        ballrb = gameObject.GetComponent<Rigidbody2D>();
        // shootDirection is not normalized, so a touch 3 units away at bulletSpeed 2 gives 6 units
        // per second.
        ballrb.velocity = new Vector2(LeftTurretBehaviour.shootDirection.x * LeftTurretBehaviour.bulletSpeed, LeftTurretBehaviour.shootDirection.y * LeftTurretBehaviour.bulletSpeed);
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
