/*
 * Runs the right turret's upgrade menu, keeping level, cost and the speed, cooldown and damage
 * stats in PlayerPrefs under "RightTurret..." keys, with "saved1" as its first-run flag: the first
 * run seeds the keys from the Inspector and later runs load them. Update hands the current stats
 * to the statics RightTurretBehaviour reads and redraws texts and sprites, and LevelUp buys the
 * next level with GameManager resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class RightTurretUpgrade : MonoBehaviour {

    /// <summary>
    /// Any value of 1 or more means the keys already hold saved stats.
    /// </summary>
    public int saved;
    public SaveScript saveScript;
    [Header("Turret Sprites")]
    public Sprite[] turretSprites;
    public Image MenuTurret;
    public SpriteRenderer MainTurret;

    [Header("Text Assigning")]
    public Text LevelText;
    public Text CostText;
    public Text BeforeText;
    public Text AfterText;
    public Text BeforeNumbersText;
    public Text AfterNumbersText;

    [Header("Parameters")]
    public int level;
    public int levelLimit;
    public float Cost;
    public float upgradeCost;

    [Header("Speed")]
    public float beforeSpeed;
    public float afterSpeed;
    public float upgradeSpeed;

    [Header("Cooldown")]
    public float beforeCooldown;
    public float afterCooldown;
    public float upgradeCooldown;

    [Header("Damage")]
    public float beforeDamage;
    public float afterDamage;
    public float upgradeDamage;

    /// <summary>
    /// Mirrors of the before* fields for RightTurretBehaviour, refreshed in Start and every Update.
    /// </summary>
    public static float beforeSpeedStatic;
    public static float beforeCooldownStatic;
    public static float beforeDamageStatic;

    private void Start(){

        // The Inspector value of saved is the fallback for a missing key.
        saved = PlayerPrefs.GetInt("saved1", saved);

        if(saved >= 1)
        {
            level = PlayerPrefs.GetInt("RightTurretLevel");
            levelLimit = PlayerPrefs.GetInt("RightTurretLimit");
            Cost = PlayerPrefs.GetFloat("RightTurretCost");
            upgradeCost = PlayerPrefs.GetFloat("RightTurretUpgradeCost");
            
            beforeSpeed = PlayerPrefs.GetFloat("RightTurretBeforeSpeed");
            afterSpeed = PlayerPrefs.GetFloat("RightTurretAfterSpeed");
            upgradeSpeed = PlayerPrefs.GetFloat("RightTurretUpgradeSpeed");

            beforeCooldown = PlayerPrefs.GetFloat("RightTurretBeforeCooldown");
            afterCooldown = PlayerPrefs.GetFloat("RightTurretAfterCooldown");
            upgradeCooldown = PlayerPrefs.GetFloat("RightTurretUpgradeCooldown");

            beforeDamage = PlayerPrefs.GetFloat("RightTurretBeforeDamage");
            afterDamage = PlayerPrefs.GetFloat("RightTurretAfterDamage");
            upgradeDamage = PlayerPrefs.GetFloat("RightTurretUpgradeDamage");
        }
        else if(saved < 1){
            
            PlayerPrefs.SetInt("RightTurretLevel", level);
            PlayerPrefs.SetInt("RightTurretLimit", levelLimit);
            PlayerPrefs.SetFloat("RightTurretCost", Cost);
            PlayerPrefs.SetFloat("RightTurretUpgradeCost", upgradeCost);
            PlayerPrefs.SetFloat("RightTurretBeforeSpeed", beforeSpeed);
            PlayerPrefs.SetFloat("RightTurretAfterSpeed", afterSpeed);
            PlayerPrefs.SetFloat("RightTurretUpgradeSpeed", upgradeSpeed);
            PlayerPrefs.SetFloat("RightTurretBeforeCooldown", beforeCooldown);
            PlayerPrefs.SetFloat("RightTurretAfterCooldown", afterCooldown);
            PlayerPrefs.SetFloat("RightTurretUpgradeCooldown", upgradeCooldown);
            PlayerPrefs.SetFloat("RightTurretBeforeDamage", beforeDamage);
            PlayerPrefs.SetFloat("RightTurretAfterDamage", afterDamage);
            PlayerPrefs.SetFloat("RightTurretUpgradeDamage", upgradeDamage);

            saved = 1;
            PlayerPrefs.SetInt("saved1", saved);
        }
        // Published at the end of Start so values exist before the first Update.
        beforeDamageStatic = beforeDamage;
        beforeCooldownStatic = beforeCooldown;
        beforeSpeedStatic = beforeSpeed;
    }

    private void Update()
    {
        // Re-copied every frame, so a LevelUp reaches the turret one frame later.
        beforeDamageStatic = beforeDamage;
        beforeCooldownStatic = beforeCooldown;
        beforeSpeedStatic = beforeSpeed;

        LevelText.text = "Lv: " + level + " / " + levelLimit;
        CostText.text = "Cost: " + Cost.ToString("0");

        BeforeText.text = "Speed: " + "\n\n" + "Cooldown: " + "\n\n" + "Damage: ";
        BeforeNumbersText.text = beforeSpeed.ToString("0.00") + "\n\n" + beforeCooldown.ToString("0.00") + "\n\n" + beforeDamage.ToString("0.00");

        AfterText.text = "Speed: " + "\n\n" + "Cooldown: " + "\n\n" + "Damage: ";
        AfterNumbersText.text = afterSpeed.ToString("0.00") + "\n\n" + afterCooldown.ToString("0.00") + "\n\n" + afterDamage.ToString("0.00");

        // level counts from 1 while the array counts from 0; level must stay within 1 to
        // turretSprites.Length.
        MenuTurret.sprite = turretSprites[level - 1];
        MainTurret.sprite = turretSprites[level - 1];
    }

    public void LevelUp()
    {
        // The limit is checked first, so a maxed turret keeps its resources; too few resources
        // changes nothing either.
        if (level >= levelLimit)
        {
            return;
        }
        else if (GameManager.resourcesStatic >= Cost)
        {
            GameManager.resourcesStatic -= Cost;

            // Order matters: the old preview becomes live before the preview moves on.
            beforeSpeed = afterSpeed;
            beforeDamage = afterDamage;
            beforeCooldown = afterCooldown;

            // Example: afterDamage 4 with upgradeDamage 1 makes damage 4 and previews 5;
            // afterCooldown 0.8 with upgradeCooldown 1.6 previews 0.5, and upgradeCooldown must be
            // nonzero.
            afterSpeed += upgradeSpeed;
            afterDamage += upgradeDamage;
            afterCooldown /= upgradeCooldown;
            // Adds 50 XP to GameManager's level bar per upgrade.
            GameManager.currentXP += 50;

            // Cost 50 with upgradeCost 1.2 becomes 60 for the next level.
            Cost *= upgradeCost;
            level += 1;

            // All keys are rewritten so a restart resumes here.
            PlayerPrefs.SetInt("RightTurretLevel", level);
            PlayerPrefs.SetInt("RightTurretLimit", levelLimit);
            PlayerPrefs.SetFloat("RightTurretCost", Cost);
            PlayerPrefs.SetFloat("RightTurretUpgradeCost", upgradeCost);
            PlayerPrefs.SetFloat("RightTurretBeforeSpeed", beforeSpeed);
            PlayerPrefs.SetFloat("RightTurretAfterSpeed", afterSpeed);
            PlayerPrefs.SetFloat("RightTurretUpgradeSpeed", upgradeSpeed);
            PlayerPrefs.SetFloat("RightTurretBeforeCooldown", beforeCooldown);
            PlayerPrefs.SetFloat("RightTurretAfterCooldown", afterCooldown);
            PlayerPrefs.SetFloat("RightTurretUpgradeCooldown", upgradeCooldown);
            PlayerPrefs.SetFloat("RightTurretBeforeDamage", beforeDamage);
            PlayerPrefs.SetFloat("RightTurretAfterDamage", afterDamage);
            PlayerPrefs.SetFloat("RightTurretUpgradeDamage", upgradeDamage);
        }
    }

}
