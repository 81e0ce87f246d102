/*
 * Builds the play scene by hand with the values an Inspector would hold. Every object registers
 * itself in Engine.objects on creation, so Engine.Frame gives active ones Awake, Start and Update
 * from the next frame on. Objects left inactive, such as prefabs, ad loaders and hidden panels,
 * get none of these until they are activated. References are wired in dependency order: the save
 * script and GameManager come first, then the three upgrade tracks that LevelUpScript is given,
 * then the prefabs that RockManager and the turrets spawn from. Contact and Find are the helpers
 * Program uses to stand in for physics and to look objects up.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: the play scene as the game's scene holds it, with its objects, their Inspector
/// values and blank placeholder sprites; prefabs are kept inactive so they never run themselves.
/// </summary>
public class Scene
{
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
        // The MainCamera tag lets Camera.main find it. The pixel size is set because the stub's
        // ScreenToWorldPoint divides by pixelHeight.
        Camera mainCamera = Add<Camera>("Main Camera", "MainCamera", new Vector3(0, 0, -10));
        mainCamera.pixelWidth = 1080;
        mainCamera.pixelHeight = 1920;
        // This one SaveScript is handed to GameManager and to all three upgrade tracks.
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
        Track(baseUpgrades, "Base", 5, 30, saveScript);
        baseUpgrades.baseSprites = Sprites("Base", 5);
        baseUpgrades.Menubase = Add<Image>("MenuBase");
        baseUpgrades.Mainbase = Add<SpriteRenderer>("Base");
        // Each next value is one step past the current one. Resources go 10 + 5 = 15 and health 3
        // + 1 = 4, while cooldown is divided: 2 / 1.25 = 1.6.
        baseUpgrades.beforeResources = 10;
        baseUpgrades.afterResources = 15;
        baseUpgrades.upgradeResources = 5;
        baseUpgrades.beforeCooldown = 2;
        baseUpgrades.afterCooldown = 1.6f;
        baseUpgrades.upgradeCooldown = 1.25f;
        baseUpgrades.beforeHealth = 3;
        baseUpgrades.afterHealth = 4;
        baseUpgrades.upgradeHealth = 1;

        // Left turret: speed 1 + 0.5 = 1.5, cooldown 0.5 / 1.25 = 0.4, damage 1 + 1 = 2. Right
        // turret: speed 1.2 + 0.4 = 1.6, cooldown 0.6 / 1.2 = 0.5, damage 1.5 + 0.5 = 2. Both have
        // a level limit of 3 and nine sprites.
        leftTurretUpgrade = Turret<LeftTurretUpgrade>("LeftTurret", 30, 1, 0.5f, 0.5f, 1.25f, 1, 1, saveScript);
        rightTurretUpgrade = Turret<RightTurretUpgrade>("RightTurret", 40, 1.2f, 0.4f, 0.6f, 1.2f, 1.5f, 0.5f, saveScript);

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
        // BasePanel stays active. The stub tracks activity per object only, so it reads as active
        // even while its parent panel is inactive.
        upgradesPanel.BasePanel = new GameObject("BasePanel");
        upgradesPanel.TurretPanel = new GameObject("TurretPanel");
        upgradesPanel.TurretPanel.SetActive(false);
        upgradesPanel.PlanetPanel = new GameObject("PlanetPanel");
        upgradesPanel.PlanetPanel.SetActive(false);

        ParticleSystem particle = Add<ParticleSystem>("RockParticle");
        particle.gameObject.AddComponent<ParticleScript>();
        particle.gameObject.SetActive(false);
        // The rock prefab gets a Rigidbody2D, a Collider2D and the "Rock" tag, and stays inactive
        // so only its clones run.
        Rigidbody2D rock = Prefab<Rigidbody2D>("Rock", "Rock");
        RockBehaviour rockBehaviour = rock.gameObject.AddComponent<RockBehaviour>();
        // The particle lives on another object, so clones keep pointing at this prefab. The health
        // bar sits on the rock's own object, so Instantiate remaps it to each clone's own Slider.
        rockBehaviour.particle = particle;
        rockBehaviour.healthBar = rock.gameObject.AddComponent<Slider>();

        rockManager = Add<RockManager>("RockManager");
        // The two shooters sit at (−2, 6) and (2, 6), above the planet at (0, −4).
        rockManager.RockShooters = new[] { Add<Transform>("RockShooter1", null, new Vector3(-2, 6, 0)), Add<Transform>("RockShooter2", null, new Vector3(2, 6, 0)) };
        rockManager.Rocks = new[] { rock };
        rockManager.shootTarget = Add<Transform>("Planet", null, new Vector3(0, -4, 0));

        leftTurret = Add<LeftTurretBehaviour>("LeftTurret", null, new Vector3(-1.5f, -3, 0));
        // The names end in "Ball", so clones end in "Ball(Clone)", which is what Program.Balls
        // searches for.
        leftTurret.bullet = Prefab<Rigidbody2D>("LeftTurretBall", "Left_Bullet");
        leftTurret.bullet.gameObject.AddComponent<LeftTurretBall>();
        // The renderer goes on the turret object itself, so upgrade sprite changes land on the
        // turret in play.
        leftTurretUpgrade.MainTurret = leftTurret.gameObject.AddComponent<SpriteRenderer>();

        rightTurret = Add<RightTurretBehaviour>("RightTurret", null, new Vector3(1.5f, -3, 0));
        rightTurret.bullet = Prefab<Rigidbody2D>("RightTurretBall", "Right_Bullet");
        rightTurret.bullet.gameObject.AddComponent<RightTurretBall>();
        rightTurretUpgrade.MainTurret = rightTurret.gameObject.AddComponent<SpriteRenderer>();

        // Plain colliders on tagged objects, used as the targets of Contact when something leaves
        // the play area.
        rockOutOfBounds = Add<Collider2D>("RockOutOfBounds", "RockOutOfBounds");
        bulletOutOfBounds = Add<Collider2D>("BulletOutOfBounds", "BulletOutOfBounds");

        admobManager = Add<AdmobManager>("AdmobManager");
        // The banner and interstitial objects are kept inactive as prefabs. AdmobManager holds
        // them as GameObjects.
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
        // A bare object, active by default, whose activeSelf Program reports as the button being
        // shown or hidden.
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
        // The first object receives the second's collider, then the reverse. SendMessage reaches
        // every component on each object that has OnTriggerEnter2D, and an object without a
        // Collider2D passes null.
        first.gameObject.SendMessage("OnTriggerEnter2D", second.GetComponent<Collider2D>());
        second.gameObject.SendMessage("OnTriggerEnter2D", first.GetComponent<Collider2D>());
    }

    /// <summary>
    /// The live objects with the given name, such as "Rock(Clone)".
    /// </summary>
    public static List<GameObject> Find(string name)
    {
        // Inactive objects match too, and an object destroyed during a step is still found until
        // the current Engine.Frame ends.
        return Engine.objects.FindAll(obj => obj.name == name);
    }

    static T Add<T>(string name, string tag = null, Vector3 position = default(Vector3)) where T : Component, new()
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.position = position;
        // Reusing an existing component matters for Add<Transform>. The GameObject constructor
        // already added a Transform, so the returned one is the object's own, and its position is
        // the one set above.
        return obj.GetComponent<T>() ?? obj.AddComponent<T>();
    }

    /// <summary>
    /// A prefab with a collider, kept inactive.
    /// </summary>
    static T Prefab<T>(string name, string tag) where T : Component, new()
    {
        T component = Add<T>(name, tag);
        component.gameObject.AddComponent<Collider2D>();
        // Deactivated after the collider is added, so the prefab never gets Awake, Start or
        // Update.
        component.gameObject.SetActive(false);
        return component;
    }

    /// <summary>
    /// What the three upgrade tracks share: their texts, level 1, and a cost that grows by half.
    /// </summary>
    static void Track(dynamic upgrade, string name, int levelLimit, float cost, SaveScript saveScript)
    {
        upgrade.saveScript = saveScript;
        upgrade.LevelText = Add<Text>(name + "LevelText");
        upgrade.CostText = Add<Text>(name + "CostText");
        upgrade.BeforeText = Add<Text>(name + "BeforeText");
        upgrade.AfterText = Add<Text>(name + "AfterText");
        upgrade.BeforeNumbersText = Add<Text>(name + "BeforeNumbersText");
        upgrade.AfterNumbersText = Add<Text>(name + "AfterNumbersText");
        upgrade.level = 1;
        upgrade.levelLimit = levelLimit;
        upgrade.Cost = cost;
        upgrade.upgradeCost = 1.5f;
    }

    /// <summary>
    /// A turret's upgrade track, whose next values are one step past the current ones.
    /// </summary>
    static T Turret<T>(string name, float cost, float speed, float speedStep, float cooldown, float cooldownFactor, float damage, float damageStep, SaveScript saveScript) where T : Component, new()
    {
        // Typed dynamic so the turret-specific fields can be set on either T. The return below
        // converts it back to T at run time.
        dynamic upgrade = Add<T>(name + "Upgrade");
        Track(upgrade, name, 3, cost, saveScript);
        upgrade.turretSprites = Sprites(name, 9);
        upgrade.MenuTurret = Add<Image>("Menu" + name);
        upgrade.beforeSpeed = speed;
        upgrade.afterSpeed = speed + speedStep;
        upgrade.upgradeSpeed = speedStep;
        upgrade.beforeCooldown = cooldown;
        // The factor divides rather than adds, for example 0.5 / 1.25 = 0.4.
        upgrade.afterCooldown = cooldown / cooldownFactor;
        upgrade.upgradeCooldown = cooldownFactor;
        upgrade.beforeDamage = damage;
        upgrade.afterDamage = damage + damageStep;
        upgrade.upgradeDamage = damageStep;
        return upgrade;
    }

    static Sprite[] Sprites(string name, int count)
    {
        var sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
            sprites[i] = new Sprite { name = name + " " + (i + 1) };
        return sprites;
    }
}
