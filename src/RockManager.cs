/*
 * Each frame it picks a random shooter and a random rock prefab, and aims that shooter at the
 * target. It also publishes the shooter-to-target vector in `shootDirection`, which new rocks read
 * as their velocity. A cooldown, re-read every frame from `BaseUpgrades`, paces spawning.
 */
using UnityEngine;

public class RockManager : MonoBehaviour
{
    //Parameters
    [Header("Rock Settigns")]
    public static float rockSpeed=0.5f;

    //Shooter Setup
    [Header("Shooter Position")]
    public Transform[] RockShooters;
    Transform chosenRockShooter;
    public static Vector3 shootDirection;

    //Rock Setup
    public Rigidbody2D[] Rocks;
    Rigidbody2D chosenRock;

    //Rock Manager Parameters
    [Header("Rock Manager Parameters")]
    public Transform shootTarget;
    
    public float rockSpeedMultiplier;
    public float rockCooldownTime; //czas miedzy każdym zrzutem skały

    float rockCooldownTimer;
    

    public float angle; //kąt między nadawcą, a celem, czyli kalkulacja kąta rotacji nadajnika skał


    void Start()
    {
        rockCooldownTime = BaseUpgrades.beforeCooldownStatic;
    }

    // Update is called once per frame
    void Update()
    {
        rockCooldownTime = BaseUpgrades.beforeCooldownStatic;


        chosenRockShooter = RockShooters[Random.Range(0, RockShooters.Length)];
        chosenRock = Rocks[Random.Range(0, Rocks.Length)];

        shootDirection = shootTarget.position;
        shootDirection.z = 0f;
        shootDirection -= chosenRockShooter.transform.position;


        angle = Mathf.Atan2(shootDirection.y, shootDirection.x) * Mathf.Rad2Deg;
        // Rotates the shooter 60 degrees past its aim angle; a target straight to the right (0°)
        // gives a 60° rotation.
        chosenRockShooter.transform.rotation = Quaternion.Euler(0f, 0f, angle + 60f);

        // The timer starts at zero, so a rock spawns on the first frame. After each spawn it
        // reloads from the current cooldown.
        if (rockCooldownTimer <= 0)
        {
            Instantiate(chosenRock, chosenRockShooter.transform.position, transform.rotation);
            rockCooldownTimer = rockCooldownTime;
        }
        else
        {
            rockCooldownTimer -= Time.deltaTime;
        }
    }
}
