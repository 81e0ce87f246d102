using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: the play scene as the game's scene holds it, with its objects, their Inspector
/// values and blank placeholder sprites; prefabs are kept inactive so they never run themselves.
/// </summary>
public class Scene
{
    public Camera mainCamera;
    public RockManager rockManager;
    public LeftTurretBehaviour leftTurret;
    public RightTurretBehaviour rightTurret;
    public Collider2D rockOutOfBounds;
    public Collider2D bulletOutOfBounds;
    public GameManager gameManager;
    public BaseUpgrades baseUpgrades;
    public LeftTurretUpgrade leftTurretUpgrade;
    public RightTurretUpgrade rightTurretUpgrade;
    public LevelUpScript levelUpScript;
    public UpgradesPanelScript upgradesPanel;
    public AdmobManager admobManager;
    public ADshow adShow;
    public RewardedVideo rewardedVideo;
    public BannerADURLScript urlBanner;

    public Scene()
    {
        mainCamera = Add<Camera>("Main Camera", "MainCamera", new Vector3(0, 0, -10));
        mainCamera.pixelWidth = 1080;
        mainCamera.pixelHeight = 1920;
        SaveScript saveScript = Add<SaveScript>("SaveManager");

        gameManager = Add<GameManager>("GameManager");
        gameManager.saveScript = saveScript;
        gameManager.ResourceText = Add<Text>("ResourceText");
        gameManager.ResourcePerRock = Add<Text>("ResourcePerRockText");
        gameManager.sliderLevel = Add<Slider>("LevelSlider");
        gameManager.levelText = Add<Text>("LevelText");
        gameManager.currentLevel = 1;
        gameManager.finalLevel = 3;
        gameManager.finalXP = 100;

        baseUpgrades = Add<BaseUpgrades>("BaseUpgrades");
        baseUpgrades.saveScript = saveScript;
        baseUpgrades.baseSprites = Sprites("Base", 5);
        baseUpgrades.Menubase = Add<Image>("MenuBase");
        baseUpgrades.Mainbase = Add<SpriteRenderer>("Base");
        baseUpgrades.LevelText = Add<Text>("BaseLevelText");
        baseUpgrades.CostText = Add<Text>("BaseCostText");
        baseUpgrades.BeforeText = Add<Text>("BaseBeforeText");
        baseUpgrades.AfterText = Add<Text>("BaseAfterText");
        baseUpgrades.BeforeNumbersText = Add<Text>("BaseBeforeNumbersText");
        baseUpgrades.AfterNumbersText = Add<Text>("BaseAfterNumbersText");
        baseUpgrades.level = 1;
        baseUpgrades.levelLimit = 5;
        baseUpgrades.Cost = 30;
        baseUpgrades.upgradeCost = 1.5f;
        baseUpgrades.beforeResources = 10;
        baseUpgrades.afterResources = 15;
        baseUpgrades.upgradeResources = 5;
        baseUpgrades.beforeCooldown = 2;
        baseUpgrades.afterCooldown = 1.6f;
        baseUpgrades.upgradeCooldown = 1.25f;
        baseUpgrades.beforeHealth = 3;
        baseUpgrades.afterHealth = 4;
        baseUpgrades.upgradeHealth = 1;

        leftTurretUpgrade = Add<LeftTurretUpgrade>("LeftTurretUpgrade");
        leftTurretUpgrade.saveScript = saveScript;
        leftTurretUpgrade.turretSprites = Sprites("Left Turret", 9);
        leftTurretUpgrade.MenuTurret = Add<Image>("MenuLeftTurret");
        leftTurretUpgrade.LevelText = Add<Text>("LeftTurretLevelText");
        leftTurretUpgrade.CostText = Add<Text>("LeftTurretCostText");
        leftTurretUpgrade.BeforeText = Add<Text>("LeftTurretBeforeText");
        leftTurretUpgrade.AfterText = Add<Text>("LeftTurretAfterText");
        leftTurretUpgrade.BeforeNumbersText = Add<Text>("LeftTurretBeforeNumbersText");
        leftTurretUpgrade.AfterNumbersText = Add<Text>("LeftTurretAfterNumbersText");
        leftTurretUpgrade.level = 1;
        leftTurretUpgrade.levelLimit = 3;
        leftTurretUpgrade.Cost = 30;
        leftTurretUpgrade.upgradeCost = 1.5f;
        leftTurretUpgrade.beforeSpeed = 1;
        leftTurretUpgrade.afterSpeed = 1.5f;
        leftTurretUpgrade.upgradeSpeed = 0.5f;
        leftTurretUpgrade.beforeCooldown = 0.5f;
        leftTurretUpgrade.afterCooldown = 0.4f;
        leftTurretUpgrade.upgradeCooldown = 1.25f;
        leftTurretUpgrade.beforeDamage = 1;
        leftTurretUpgrade.afterDamage = 2;
        leftTurretUpgrade.upgradeDamage = 1;

        rightTurretUpgrade = Add<RightTurretUpgrade>("RightTurretUpgrade");
        rightTurretUpgrade.saveScript = saveScript;
        rightTurretUpgrade.turretSprites = Sprites("Right Turret", 9);
        rightTurretUpgrade.MenuTurret = Add<Image>("MenuRightTurret");
        rightTurretUpgrade.LevelText = Add<Text>("RightTurretLevelText");
        rightTurretUpgrade.CostText = Add<Text>("RightTurretCostText");
        rightTurretUpgrade.BeforeText = Add<Text>("RightTurretBeforeText");
        rightTurretUpgrade.AfterText = Add<Text>("RightTurretAfterText");
        rightTurretUpgrade.BeforeNumbersText = Add<Text>("RightTurretBeforeNumbersText");
        rightTurretUpgrade.AfterNumbersText = Add<Text>("RightTurretAfterNumbersText");
        rightTurretUpgrade.level = 1;
        rightTurretUpgrade.levelLimit = 3;
        rightTurretUpgrade.Cost = 40;
        rightTurretUpgrade.upgradeCost = 1.5f;
        rightTurretUpgrade.beforeSpeed = 1.2f;
        rightTurretUpgrade.afterSpeed = 1.6f;
        rightTurretUpgrade.upgradeSpeed = 0.4f;
        rightTurretUpgrade.beforeCooldown = 0.6f;
        rightTurretUpgrade.afterCooldown = 0.5f;
        rightTurretUpgrade.upgradeCooldown = 1.2f;
        rightTurretUpgrade.beforeDamage = 1.5f;
        rightTurretUpgrade.afterDamage = 2;
        rightTurretUpgrade.upgradeDamage = 0.5f;

        levelUpScript = Add<LevelUpScript>("LevelUpManager");
        levelUpScript.gameManager = gameManager;
        levelUpScript.baseUpgrades = baseUpgrades;
        levelUpScript.leftTurretUpgrade = leftTurretUpgrade;
        levelUpScript.rightTurretUpgrade = rightTurretUpgrade;
        levelUpScript.BackgroundSpritesInOrder = Sprites("Background", 5);
        levelUpScript.Background = Add<SpriteRenderer>("Background");
        levelUpScript.BackgroundNumber = 1;
        levelUpScript.finalLevelAdding = 3;
        levelUpScript.turretLevelLimitAdding = 2;

        upgradesPanel = Add<UpgradesPanelScript>("UpgradesPanelManager");
        upgradesPanel.MainPanel = new GameObject("UpgradesPanel");
        upgradesPanel.MainPanel.SetActive(false);
        upgradesPanel.BasePanel = new GameObject("BasePanel");
        upgradesPanel.TurretPanel = new GameObject("TurretPanel");
        upgradesPanel.TurretPanel.SetActive(false);
        upgradesPanel.PlanetPanel = new GameObject("PlanetPanel");
        upgradesPanel.PlanetPanel.SetActive(false);

        ParticleSystem particle = Add<ParticleSystem>("RockParticle");
        particle.gameObject.AddComponent<ParticleScript>();
        particle.gameObject.SetActive(false);
        Rigidbody2D rock = Prefab<Rigidbody2D>("Rock", "Rock");
        RockBehaviour rockBehaviour = rock.gameObject.AddComponent<RockBehaviour>();
        rockBehaviour.particle = particle;
        rockBehaviour.healthBar = rock.gameObject.AddComponent<Slider>();

        rockManager = Add<RockManager>("RockManager");
        rockManager.RockShooters = new[] { Add<Transform>("RockShooter1", null, new Vector3(-2, 6, 0)), Add<Transform>("RockShooter2", null, new Vector3(2, 6, 0)) };
        rockManager.Rocks = new[] { rock };
        rockManager.shootTarget = Add<Transform>("Planet", null, new Vector3(0, -4, 0));

        leftTurret = Add<LeftTurretBehaviour>("LeftTurret", null, new Vector3(-1.5f, -3, 0));
        leftTurret.bullet = Prefab<Rigidbody2D>("LeftTurretBall", "Left_Bullet");
        leftTurret.bullet.gameObject.AddComponent<LeftTurretBall>();
        leftTurretUpgrade.MainTurret = leftTurret.gameObject.AddComponent<SpriteRenderer>();

        rightTurret = Add<RightTurretBehaviour>("RightTurret", null, new Vector3(1.5f, -3, 0));
        rightTurret.bullet = Prefab<Rigidbody2D>("RightTurretBall", "Right_Bullet");
        rightTurret.bullet.gameObject.AddComponent<RightTurretBall>();
        rightTurretUpgrade.MainTurret = rightTurret.gameObject.AddComponent<SpriteRenderer>();

        rockOutOfBounds = Add<Collider2D>("RockOutOfBounds", "RockOutOfBounds");
        bulletOutOfBounds = Add<Collider2D>("BulletOutOfBounds", "BulletOutOfBounds");

        admobManager = Add<AdmobManager>("AdmobManager");
        BannerAdmob banner = Add<BannerAdmob>("BannerAd");
        banner.AppID = "test-app";
        banner.BannerAdUnitID = "test-banner";
        banner.gameObject.SetActive(false);
        admobManager.BannerAd = banner.gameObject;
        InterstitialAdmob interstitial = Add<InterstitialAdmob>("InterstitialAd");
        interstitial.AppID = "test-app";
        interstitial.InterstitalAdUnitID = "test-interstitial";
        interstitial.gameObject.SetActive(false);
        admobManager.InterstitialAd = interstitial.gameObject;
        adShow = Add<ADshow>("ADshow");
        adShow.admobManager = admobManager;
        adShow.time = 5;

        rewardedVideo = Add<RewardedVideo>("RewardedVideo");
        rewardedVideo.AppID = "test-app";
        rewardedVideo.RewardedID = "test-rewarded";
        rewardedVideo.RewardedButton = new GameObject("RewardedButton");

        urlBanner = Add<RawImage>("URLBanner").gameObject.AddComponent<BannerADURLScript>();
        urlBanner.ImageURL = new System.Uri(System.IO.Path.Combine(System.AppContext.BaseDirectory, "banner.png")).AbsoluteUri;
        urlBanner.UrlToOpen = "https://example.com/";
    }

    /// <summary>
    /// Delivers a contact as the physics engine would: each object is told of the other's collider.
    /// </summary>
    public static void Contact(Component first, Component second)
    {
        first.gameObject.SendMessage("OnTriggerEnter2D", second.GetComponent<Collider2D>());
        second.gameObject.SendMessage("OnTriggerEnter2D", first.GetComponent<Collider2D>());
    }

    /// <summary>
    /// The live objects with the given name, such as "Rock(Clone)".
    /// </summary>
    public static List<GameObject> Find(string name)
    {
        return Engine.objects.FindAll(obj => obj.name == name);
    }

    static T Add<T>(string name, string tag = null, Vector3 position = default(Vector3)) where T : Component, new()
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.position = position;
        return obj.GetComponent<T>() ?? obj.AddComponent<T>();
    }

    /// <summary>
    /// A prefab with a collider, kept inactive.
    /// </summary>
    static T Prefab<T>(string name, string tag) where T : Component, new()
    {
        T component = Add<T>(name, tag);
        component.gameObject.AddComponent<Collider2D>();
        component.gameObject.SetActive(false);
        return component;
    }

    static Sprite[] Sprites(string name, int count)
    {
        var sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
            sprites[i] = new Sprite { name = name + " " + (i + 1) };
        return sprites;
    }
}
