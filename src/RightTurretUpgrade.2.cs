using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the right turret's upgrade state in PlayerPrefs under "RightTurret..." keys and mirrors
/// the current stats into statics that other scripts read without a reference.
/// </summary>
public class RightTurretUpgrade : MonoBehaviour
{
    public static float beforeSpeedStatic;
    public static float beforeCooldownStatic;
    public static float beforeDamageStatic;

    public SaveScript saveScript;

    public int saved = 0;

    //Sprite Assigning
    [Header("Turret Sprites")]
    public Sprite[] turretSprites;
    public Image MenuTurret;
    public SpriteRenderer MainTurret;

    //Text Assigning
    [Header("Text Assigning")]
    public Text LevelText;
    public Text CostText;
    public Text BeforeText;
    public Text AfterText;
    public Text BeforeNumbersText;
    public Text AfterNumbersText;

    //Parameters
    [Header("Parameters")]
    public int level;
    public int levelLimit;
    public float Cost;
    public float upgradeCost;

    //basic values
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

    void Start()
    {

        // When "saved1" is 1, the stored values replace the Inspector values. Otherwise the
        // Inspector values are written as the first save.
        saved = PlayerPrefs.GetInt("saved1", saved);

        

        //ustawianie punktów widocznych w grze
        if (saved == 1)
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
        else
        {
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

            // The flag is set only after every key is written, so the next start loads a complete
            // set.
            saved = 1;
            PlayerPrefs.SetInt("saved1", saved);
        }

        beforeDamageStatic = beforeDamage;
        beforeCooldownStatic = beforeCooldown;
        beforeSpeedStatic = beforeSpeed;

    }

    void Update()
    {
        beforeDamageStatic = beforeDamage;
        beforeCooldownStatic = beforeCooldown;
        beforeSpeedStatic = beforeSpeed;

        LevelText.text = "Lv: " + level + " / " + levelLimit;

        CostText.text = "Cost: " + Cost.ToString("0");

        BeforeText.text = "Speed: \n\nCooldown: \n\nDamage: ";
        BeforeNumbersText.text = beforeSpeed.ToString("0.00") + "\n\n" + beforeCooldown.ToString("0.00") + "\n\n" + beforeDamage.ToString("0.00");

        AfterText.text = "Speed: \n\nCooldown: \n\nDamage: ";
        AfterNumbersText.text = afterSpeed.ToString("0.00") + "\n\n" + afterCooldown.ToString("0.00") + "\n\n" + afterDamage.ToString("0.00");

        // Level is 1-based. It must stay between 1 and turretSprites.Length, or the index is out
        // of range.
        MenuTurret.sprite = turretSprites[level - 1];
        MainTurret.sprite = turretSprites[level - 1];

    }

    public void LevelUp()
    {
        if (level < levelLimit)
        {
            // Nothing is spent or changed when at the limit or short on resources.
            if (GameManager.resourcesStatic >= Cost)
            {
                GameManager.resourcesStatic -= Cost;

                // The current stats take the previewed values before the preview advances.
                // Reversing this order would skip a step.
                beforeSpeed = afterSpeed;
                beforeDamage = afterDamage;
                beforeCooldown = afterCooldown;

                afterSpeed = afterSpeed + upgradeSpeed;
                afterDamage = afterDamage + upgradeDamage;
                // Cooldown shrinks by division. For example, 1.00 / 1.25 gives 0.80. An
                // upgradeCooldown of 0 gives infinity.
                afterCooldown = (afterCooldown / upgradeCooldown);

                GameManager.currentXP = GameManager.currentXP + 50;


                // Cost grows geometrically. For example, 100 * 1.5 gives 150, then 225.
                Cost = Cost * upgradeCost;
                level = level + 1;

                // Every key is rewritten so a restart restores exactly this level.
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
}
