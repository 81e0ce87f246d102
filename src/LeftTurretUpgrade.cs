/*
 * Runs the left turret's upgrade menu: level, cost and the speed, cooldown and damage stats, each
 * stored in PlayerPrefs under "LeftTurret..." keys. Start seeds or reloads them, then Update
 * publishes the current stats to the statics that LeftTurretBehaviour reads every frame and
 * redraws the texts and turret sprites. LevelUp trades GameManager resources for the next level
 * and saves the result, while LevelUpScript raises levelLimit from outside.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftTurretUpgrade : MonoBehaviour
{
    /// <summary>
    /// Any value of 1 or more counts as saved.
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
    /// Read by LeftTurretBehaviour every frame; kept in step with the before* fields by Start and
    /// Update.
    /// </summary>
    public static float beforeSpeedStatic;
    public static float beforeCooldownStatic;
    public static float beforeDamageStatic;

    private void Start(){

        // "saved" is this class's own first-run flag (RightTurretUpgrade has "saved1"); on the
        // first run the Inspector values are written to PlayerPrefs, and later runs read them back.
        saved = PlayerPrefs.GetInt("saved", saved);

        if(saved >= 1){
            level = PlayerPrefs.GetInt("LeftTurretLevel");
            levelLimit = PlayerPrefs.GetInt("LeftTurretLimit");
            Cost = PlayerPrefs.GetFloat("LeftTurretCost");
            upgradeCost = PlayerPrefs.GetFloat("LeftTurretUpgradeCost");
            
            beforeSpeed = PlayerPrefs.GetFloat("LeftTurretBeforeSpeed");
            afterSpeed = PlayerPrefs.GetFloat("LeftTurretAfterSpeed");
            upgradeSpeed = PlayerPrefs.GetFloat("LeftTurretUpgradeSpeed");

            beforeCooldown = PlayerPrefs.GetFloat("LeftTurretBeforeCooldown");
            afterCooldown = PlayerPrefs.GetFloat("LeftTurretAfterCooldown");
            upgradeCooldown = PlayerPrefs.GetFloat("LeftTurretUpgradeCooldown");

            beforeDamage = PlayerPrefs.GetFloat("LeftTurretBeforeDamage");
            afterDamage = PlayerPrefs.GetFloat("LeftTurretAfterDamage");
            upgradeDamage = PlayerPrefs.GetFloat("LeftTurretUpgradeDamage");
        }
        else if(saved < 1){
            
            PlayerPrefs.SetInt("LeftTurretLevel", level);
            PlayerPrefs.SetInt("LeftTurretLimit", levelLimit);
            PlayerPrefs.SetFloat("LeftTurretCost", Cost);
            PlayerPrefs.SetFloat("LeftTurretUpgradeCost", upgradeCost);
            PlayerPrefs.SetFloat("LeftTurretBeforeSpeed", beforeSpeed);
            PlayerPrefs.SetFloat("LeftTurretAfterSpeed", afterSpeed);
            PlayerPrefs.SetFloat("LeftTurretUpgradeSpeed", upgradeSpeed);
            PlayerPrefs.SetFloat("LeftTurretBeforeCooldown", beforeCooldown);
            PlayerPrefs.SetFloat("LeftTurretAfterCooldown", afterCooldown);
            PlayerPrefs.SetFloat("LeftTurretUpgradeCooldown", upgradeCooldown);
            PlayerPrefs.SetFloat("LeftTurretBeforeDamage", beforeDamage);
            PlayerPrefs.SetFloat("LeftTurretAfterDamage", afterDamage);
            PlayerPrefs.SetFloat("LeftTurretUpgradeDamage", upgradeDamage);
            saved = 1;
            PlayerPrefs.SetInt("saved", saved);
        }
        // Set here as well so the turret has values before this object's first Update.
        beforeDamageStatic = beforeDamage;
        beforeCooldownStatic = beforeCooldown;
        beforeSpeedStatic = beforeSpeed;
    }

    private void Update()
    {
        // Copying every frame carries a LevelUp to the turret on the next frame.
        beforeDamageStatic = beforeDamage;
        beforeCooldownStatic = beforeCooldown;
        beforeSpeedStatic = beforeSpeed;

        LevelText.text = "Lv: " + level + " / " + levelLimit;
        CostText.text = "Cost: " + Cost.ToString("0");

        BeforeText.text = "Speed: " + "\n\n" + "Cooldown: " + "\n\n" + "Damage: ";
        BeforeNumbersText.text = beforeSpeed.ToString("0.00") + "\n\n" + beforeCooldown.ToString("0.00") + "\n\n" + beforeDamage.ToString("0.00");

        AfterText.text = "Speed: " + "\n\n" + "Cooldown: " + "\n\n" + "Damage: ";
        AfterNumbersText.text = afterSpeed.ToString("0.00") + "\n\n" + afterCooldown.ToString("0.00") + "\n\n" + afterDamage.ToString("0.00");

        // Sprites are indexed from level 1 at element 0, so level must stay within 1 to
        // turretSprites.Length.
        MenuTurret.sprite = turretSprites[level - 1];
        MainTurret.sprite = turretSprites[level - 1];
    }

    public void LevelUp()
    {
        // Checked before cost, so a maxed turret never spends resources; too few resources also
        // leaves everything unchanged.
        if (level >= levelLimit)
        {
            return;
        }
        else if (GameManager.resourcesStatic >= Cost)
        {
            GameManager.resourcesStatic -= Cost;

            // The preview becomes live first, then the preview moves one step ahead.
            beforeSpeed = afterSpeed;
            beforeDamage = afterDamage;
            beforeCooldown = afterCooldown;

            // Example: afterSpeed 3 with upgradeSpeed 0.5 makes speed 3 now and previews 3.5;
            // afterCooldown 1 with upgradeCooldown 2 previews 0.5, so upgradeCooldown must be
            // nonzero.
            afterSpeed += upgradeSpeed;
            afterDamage += upgradeDamage;
            afterCooldown /= upgradeCooldown;
            // Each upgrade feeds 50 XP into GameManager's level bar.
            GameManager.currentXP += 50;

            // With Cost 200 and upgradeCost 2 the next level costs 400.
            Cost *= upgradeCost;
            level += 1;

            // The whole state is rewritten so a restart resumes at this level.
            PlayerPrefs.SetInt("LeftTurretLevel", level);
            PlayerPrefs.SetInt("LeftTurretLimit", levelLimit);
            PlayerPrefs.SetFloat("LeftTurretCost", Cost);
            PlayerPrefs.SetFloat("LeftTurretUpgradeCost", upgradeCost);
            PlayerPrefs.SetFloat("LeftTurretBeforeSpeed", beforeSpeed);
            PlayerPrefs.SetFloat("LeftTurretAfterSpeed", afterSpeed);
            PlayerPrefs.SetFloat("LeftTurretUpgradeSpeed", upgradeSpeed);
            PlayerPrefs.SetFloat("LeftTurretBeforeCooldown", beforeCooldown);
            PlayerPrefs.SetFloat("LeftTurretAfterCooldown", afterCooldown);
            PlayerPrefs.SetFloat("LeftTurretUpgradeCooldown", upgradeCooldown);
            PlayerPrefs.SetFloat("LeftTurretBeforeDamage", beforeDamage);
            PlayerPrefs.SetFloat("LeftTurretAfterDamage", afterDamage);
            PlayerPrefs.SetFloat("LeftTurretUpgradeDamage", upgradeDamage);
        }
    }

}
