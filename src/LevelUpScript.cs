/*
 * Moves the game to its next background stage when GameManager's level reaches finalLevel: it
 * raises finalLevel, clears XP, resets the base level to 1, lifts both turret level limits and
 * advances the background number, which is kept in PlayerPrefs and rewritten every frame.
 */
using UnityEngine;

public class LevelUpScript : MonoBehaviour
{
    [Header("Assigning External Scripts")]
    public GameManager gameManager;
    public BaseUpgrades baseUpgrades;
    public LeftTurretUpgrade leftTurretUpgrade;
    public RightTurretUpgrade rightTurretUpgrade;

    [Header("Assigning Background Parameters")]
    public Sprite[] BackgroundSpritesInOrder;
    public SpriteRenderer Background;
    public int BackgroundNumber;

    [Header("Script Parameter")]
    public int finalLevelAdding;
    public int turretLevelLimitAdding;

    private int saved;

    private void Start(){
        // "saved4" is this class's own first-run flag, apart from GameManager's "saved3".
        saved = PlayerPrefs.GetInt("saved4", saved);

        //Assigning variables from save
        if(saved == 1){
            BackgroundNumber = PlayerPrefs.GetInt("backgroundNumber");
        }
        else if(saved != 1){
            PlayerPrefs.SetInt("backgroundNumber", BackgroundNumber);
            saved = 1;
            PlayerPrefs.SetInt("saved4", saved);
        }
    }

    private void Update()
    {
        //"Logs" a background change to firebase
        if (gameManager.currentLevel >= gameManager.finalLevel)
        {
            ResetParameters();
            ChangeBackground();
            // Logged after ChangeBackground, so the event carries the new background number.
            Firebase.Analytics.FirebaseAnalytics.LogEvent("Level_Scene_Up", new Firebase.Analytics.Parameter("Level_Number", BackgroundNumber));
        }

        // BackgroundNumber is 1-based and must stay within 1 to BackgroundSpritesInOrder.Length.
        Background.sprite = BackgroundSpritesInOrder[BackgroundNumber - 1];
        PlayerPrefs.SetInt("backgroundNumber", BackgroundNumber);
    }

    public void ResetParameters()
    {
        // Example: finalLevel 5 with finalLevelAdding 5 sets the next threshold to 10;
        // currentLevel is not reset, so play continues from 5.
        gameManager.finalLevel += finalLevelAdding;
        GameManager.currentXP = 0;
        // Only the base level is reset here; its stats and Cost stay as they were.
        baseUpgrades.level = 1;
        rightTurretUpgrade.levelLimit += turretLevelLimitAdding;
        leftTurretUpgrade.levelLimit += turretLevelLimitAdding;
        // The turret limits are saved here at once; finalLevel is saved by GameManager's Update.
        PlayerPrefs.SetInt("baseLevel", baseUpgrades.level);
        PlayerPrefs.SetInt("RightTurretLimit", rightTurretUpgrade.levelLimit);
        PlayerPrefs.SetInt("LeftTurretLimit", leftTurretUpgrade.levelLimit);
    }

    public void ChangeBackground()
    {
        BackgroundNumber += 1;
    }
}
