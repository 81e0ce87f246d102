/*
 * Keeps the base's upgrade level, cost and its resources, cooldown and health stats, and saves
 * each of them to PlayerPrefs under "base..." keys. Start either seeds those keys from the
 * Inspector values on first run or loads them back, using the "saved2" flag. Each frame Update
 * copies the current stats into static fields, redraws the menu texts and picks the base sprite by
 * level. LevelUp spends the shared GameManager resources, makes the previewed stats current,
 * computes the next preview and saves the result.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUpgrades : MonoBehaviour
{
    public SaveScript saveScript;
    /// <summary>
    /// First-run flag; only the value 1 means the PlayerPrefs keys already hold saved stats.
    /// </summary>
    public int saved;
    [Header("Base Sprites")]
    public Sprite[] baseSprites;
    public Image Menubase;
    public SpriteRenderer Mainbase;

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

    [Header("Resources")]
    public int beforeResources;
    public int afterResources;
    public int upgradeResources;
    /// <summary>
    /// Static copies of the current stats, refreshed in Start and every Update, so they can be read
    /// without a reference to this component.
    /// </summary>
    public static int beforeResourcesStatic;

    [Header("Cooldown")]
    public float beforeCooldown;
    public float afterCooldown;
    public float upgradeCooldown;
    public static float beforeCooldownStatic;

    [Header("Health")]
    public float beforeHealth;
    public float afterHealth;
    public float upgradeHealth;
    public static float beforeHealthStatic;


    private void Start(){

        // The Inspector value of saved is the fallback when the key is absent.
        saved = PlayerPrefs.GetInt("saved2", saved);

        if(saved == 1){
            level = PlayerPrefs.GetInt("baseLevel");
            levelLimit = PlayerPrefs.GetInt("baseLevelLimit");
            Cost = PlayerPrefs.GetFloat("baseCost");
            upgradeCost = PlayerPrefs.GetFloat("baseUpgradeCost");

            beforeResources = PlayerPrefs.GetInt("baseBeforeResources");
            afterResources = PlayerPrefs.GetInt("baseAfterResources");
            upgradeResources = PlayerPrefs.GetInt("baseUpgradeResources");

            beforeCooldown = PlayerPrefs.GetFloat("baseBeforeCooldown");
            afterCooldown = PlayerPrefs.GetFloat("baseAfterCooldown");
            upgradeCooldown = PlayerPrefs.GetFloat("baseUpgradeCooldown");

            beforeHealth = PlayerPrefs.GetFloat("baseBeforeHealth");
            afterHealth = PlayerPrefs.GetFloat("baseAfterHealth");
            upgradeHealth = PlayerPrefs.GetFloat("baseUpgradeHealth");        
        }
        else if(saved != 1){
            PlayerPrefs.SetInt("baseLevel", level);
            PlayerPrefs.SetInt("baseLevelLimit", levelLimit);
            PlayerPrefs.SetFloat("baseCost", Cost);
            PlayerPrefs.SetFloat("baseUpgradeCost", upgradeCost);
            PlayerPrefs.SetInt("baseBeforeResources", beforeResources);
            PlayerPrefs.SetInt("baseAfterResources", afterResources);
            PlayerPrefs.SetInt("baseUpgradeResources", upgradeResources);
            PlayerPrefs.SetFloat("baseBeforeCooldown", beforeCooldown);
            PlayerPrefs.SetFloat("baseAfterCooldown", afterCooldown);
            PlayerPrefs.SetFloat("baseUpgradeCooldown", upgradeCooldown);
            PlayerPrefs.SetFloat("baseBeforeHealth", beforeHealth);
            PlayerPrefs.SetFloat("baseAfterHealth", afterHealth);
            PlayerPrefs.SetFloat("baseUpgradeHealth", upgradeHealth); 
            saved = 1;
            PlayerPrefs.SetInt("saved2", saved); 
        }     
        // Set here as well so the statics hold values before the first Update.
        beforeResourcesStatic = beforeResources;
        beforeCooldownStatic = beforeCooldown;
        beforeHealthStatic = beforeHealth;
    }

    private void Update()
    {
        // Repeated every frame so a LevelUp shows in the statics by the next frame.
        beforeResourcesStatic = beforeResources;
        beforeCooldownStatic = beforeCooldown;
        beforeHealthStatic = beforeHealth;

        LevelText.text = "Lv: " + level + " / " + levelLimit;
        CostText.text = "Cost: " + Cost.ToString("0");

        BeforeText.text = "Rock Resources: " + "\n\n" + "Rock Cooldown: " + "\n\n" + "Rock Health: ";
        BeforeNumbersText.text = beforeResources.ToString("0.00") + "\n\n" + beforeCooldown.ToString("0.00") + "\n\n" + beforeHealth.ToString("0.00");

        AfterText.text = "Rock Resources: " + "\n\n" + "Rock Cooldown: " + "\n\n" + "Rock Health: ";
        AfterNumbersText.text = afterResources.ToString("0.00") + "\n\n" + afterCooldown.ToString("0.00") + "\n\n" + afterHealth.ToString("0.00");

        // level is 1-based: level 1 uses element 0, so level must stay between 1 and
        // baseSprites.Length.
        Menubase.sprite = baseSprites[level - 1];
        Mainbase.sprite = baseSprites[level - 1];
    }

    public void LevelUp()
    {
        // At the limit nothing is spent or changed; with too few resources the call also does
        // nothing.
        if (level >= levelLimit)
        {
            return;
        }
        else if (GameManager.resourcesStatic >= Cost)
        {
            GameManager.resourcesStatic -= Cost;

            // The old preview becomes current before the preview is advanced; reversing these
            // would skip a step.
            beforeResources = afterResources;
            beforeHealth = afterHealth;
            beforeCooldown = afterCooldown;

            // Example: afterResources 5 with upgradeResources 2 makes the current value 5 and the
            // preview 7; afterCooldown 2 divided by upgradeCooldown 1.25 gives 1.6, so a factor
            // above 1 shortens it, and it must be nonzero.
            afterResources += upgradeResources;
            afterHealth += upgradeHealth;
            afterCooldown /= upgradeCooldown;
            GameManager.currentXP += 50;

            // Cost grows geometrically: 100 with upgradeCost 1.5 becomes 150, then 225.
            Cost *= upgradeCost;
            level += 1;

            // Every key is rewritten so a restart resumes at the new level.
            PlayerPrefs.SetInt("baseLevel", level);
            PlayerPrefs.SetInt("baseLevelLimit", levelLimit);
            PlayerPrefs.SetFloat("baseCost", Cost);
            PlayerPrefs.SetFloat("baseUpgradeCost", upgradeCost);
            PlayerPrefs.SetInt("baseBeforeResources", beforeResources);
            PlayerPrefs.SetInt("baseAfterResources", afterResources);
            PlayerPrefs.SetInt("baseUpgradeResources", upgradeResources);
            PlayerPrefs.SetFloat("baseBeforeCooldown", beforeCooldown);
            PlayerPrefs.SetFloat("baseAfterCooldown", afterCooldown);
            PlayerPrefs.SetFloat("baseUpgradeCooldown", upgradeCooldown);
            PlayerPrefs.SetFloat("baseBeforeHealth", beforeHealth);
            PlayerPrefs.SetFloat("baseAfterHealth", afterHealth);
            PlayerPrefs.SetFloat("baseUpgradeHealth", upgradeHealth);
        }
    }

}
