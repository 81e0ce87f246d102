/*
 * Owns the player's resources and XP level. Resources and XP live in static fields that the
 * upgrade and ad scripts change directly, while Update saves them to PlayerPrefs every frame,
 * redraws the counter, slider and level text, and turns surplus XP into a level.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public SaveScript saveScript;
    public int saved;

    [Header("Resource Parameters")]
    public static float resourcesStatic;
    /// <summary>
    /// Display copy of resourcesStatic, overwritten each frame.
    /// </summary>
    public float resources;
    public Text ResourceText;
    public Text ResourcePerRock;

    //Level stuff
    [Header("Slider Level")]
    public Slider sliderLevel;
    public Text levelText;
    public int currentLevel;
    public int finalLevel;
    /// <summary>
    /// Static so each upgrade's LevelUp can add 50 without a reference to this component.
    /// </summary>
    public static int currentXP;
    public int finalXP;


    private void Start(){
        // "saved3" is this class's own first-run flag (LevelUpScript has "saved4"); on the first
        // run the Inspector values are written to PlayerPrefs, and later runs read them back.
        saved = PlayerPrefs.GetInt("saved3", saved);

        if(saved == 1){
            resourcesStatic = PlayerPrefs.GetFloat("GameResources");
            currentLevel = PlayerPrefs.GetInt("GameCurrentLevel");
            finalLevel = PlayerPrefs.GetInt("GameFinalLevel");
            currentXP = PlayerPrefs.GetInt("GameCurrentXP");
            finalXP = PlayerPrefs.GetInt("GameFinalXP");
        }
        else if(saved != 1){
           PlayerPrefs.SetFloat("GameResources", resourcesStatic); 
           PlayerPrefs.SetInt("GameCurrentLevel", currentLevel); 
           PlayerPrefs.SetInt("GameFinalLevel", finalLevel); 
           PlayerPrefs.SetInt("GameCurrentXP", currentXP); 
           PlayerPrefs.SetInt("GameFinalXP", finalXP);  
           saved = 1;
           PlayerPrefs.SetInt("saved3", saved);
        }
    }

    private void Update()
    {
        // Saving every frame means changes that other scripts make through the statics persist
        // without their own save call.
        PlayerPrefs.SetFloat("GameResources", resourcesStatic);
        PlayerPrefs.SetInt("GameCurrentLevel", currentLevel);
        PlayerPrefs.SetInt("GameFinalLevel", finalLevel);
        PlayerPrefs.SetInt("GameCurrentXP", currentXP);
        PlayerPrefs.SetInt("GameFinalXP", finalXP);
        
        resources = resourcesStatic;
        // Four-digit padded whole number, e.g. 42.7 shows as 0043.
        ResourceText.text = resources.ToString("0000");
        ResourcePerRock.text = RockBehaviour.rockResourcesStatic.ToString();

        sliderLevel.maxValue = finalXP;
        sliderLevel.minValue = 0;
        sliderLevel.value = currentXP;
        levelText.text = "LV : " + currentLevel + " / " + finalLevel;

        if (currentXP >= finalXP)
        {
            // Only one level per frame: finalXP 100 and currentXP 230 become 130 and one level
            // now, then 30 and another level on the next frame.
            currentXP -= finalXP;
            currentLevel += 1;
        }
    }
}
