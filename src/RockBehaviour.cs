/*
 * Launches a spawned rock using the direction and speed from `RockManager`, mirrors its health on
 * a slider, and loses health when turret bullets enter its trigger. At zero health it adds its
 * resources and 5 XP to `GameManager`, spawns a particle effect and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class RockBehaviour : MonoBehaviour
{
    //Rock Settings
    [Header("Rock Settings")]
    Rigidbody2D rockrb;
    public int rockResources;
    public static int rockResourcesStatic;
    public ParticleSystem particle;

    public float health;
    public bool takehealth;
    public Slider healthBar;
    public int MaxValue;
    int MinValue = 0;

    // Start is called before the first frame update
    void Start()
    {
        rockrb = GetComponent<Rigidbody2D>();
        // Velocity is set once, at spawn. `shootDirection` is the raw shooter-to-target vector and
        // is not normalized, so for example (4, 2) at speed 0.5 gives (2, 1).
        rockrb.velocity = new Vector2(RockManager.shootDirection.x * RockManager.rockSpeed, RockManager.shootDirection.y * RockManager.rockSpeed);

        takehealth = true;
        healthBar.maxValue = BaseUpgrades.beforeHealthStatic;
        health = BaseUpgrades.beforeHealthStatic;
        rockResources = BaseUpgrades.beforeResourcesStatic;
    }

    // Update is called once per frame
    void Update()
    {
        healthBar.value = health;
        // Every rock writes this shared static each frame, so with several rocks it holds the
        // value of whichever rock updated last.
        rockResourcesStatic = rockResources;

        if (health <= 0)
        {
            GameManager.resourcesStatic += rockResources;
            Instantiate(particle, transform.position, transform.rotation);
            GameManager.currentXP = GameManager.currentXP + 5;
            Destroy(gameObject);
        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "RockOutOfBounds")
        {
            Destroy(gameObject);
        }

        if (collision.tag == "Left_Bullet")
        {
            health -= LeftTurretBehaviour.bulletDamage;
            Debug.Log("is dealing damage");
        }

        if (collision.tag == "Right_Bullet")
        {
            health -= RightTurretBehaviour.bulletDamage;
            Debug.Log("is dealing damage");
        }

    }
}
