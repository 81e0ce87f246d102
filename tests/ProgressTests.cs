/*
 * Checks upgrades and progression: an upgrade's LevelUp spends its Cost, adds 50 XP, turns its
 * previews into current stats and makes new ones, and the game objects take the new stats a frame
 * later. The final level swaps the background and raises the limits, and what the scripts save
 * comes back on a second Start. LevelUp is called only after the first frame, which seeds costs
 * and levels.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : SceneTest
{
    [Fact]
    public void BaseUpgradeSpendsCostAndMovesThePreviewIntoTheRockStats()
    {
        GameManager.resourcesStatic = 100;
        Play(1);
        scene.baseUpgrades.LevelUp();
        // The first cost of 30 is spent (100 - 30 = 70), and the next cost is 30 * 1.5 = 45.
        Assert.Equal(70, GameManager.resourcesStatic);
        Assert.Equal(50, GameManager.currentXP);
        Assert.Equal(45, scene.baseUpgrades.Cost);
        // Each preview becomes current and a new one is made: resources 15 to 20 (+5), cooldown
        // 1.6 to 1.28 (* 0.8), health 4 to 5 (+1). The value 1.28 is compared to five decimals.
        Assert.Equal(15, scene.baseUpgrades.beforeResources);
        Assert.Equal(20, scene.baseUpgrades.afterResources);
        Assert.Equal(1.6f, scene.baseUpgrades.beforeCooldown);
        Assert.Equal(1.28f, scene.baseUpgrades.afterCooldown, 5);
        Assert.Equal(4, scene.baseUpgrades.beforeHealth);
        Assert.Equal(5, scene.baseUpgrades.afterHealth);
        Assert.Equal(45, PlayerPrefs.GetFloat("baseCost"));

        Play(1);
        Assert.Equal("Lv: 2 / 5", scene.baseUpgrades.LevelText.text);
        Assert.Equal("Cost: 45", scene.baseUpgrades.CostText.text);
        Assert.Equal("15.00\n\n1.60\n\n4.00", scene.baseUpgrades.BeforeNumbersText.text);
        Assert.Same(scene.baseUpgrades.baseSprites[1], scene.baseUpgrades.Mainbase.sprite);
        Assert.Equal(1.6f, scene.rockManager.rockCooldownTime);
    }

    [Fact]
    public void LeftTurretUpgradeRaisesTheLeftTurretsStats()
    {
        GameManager.resourcesStatic = 100;
        Play(1);
        scene.leftTurretUpgrade.LevelUp();
        Assert.Equal(70, GameManager.resourcesStatic);
        Assert.Equal(50, GameManager.currentXP);
        Assert.Equal(45, scene.leftTurretUpgrade.Cost);
        // The left turret's previews grow as speed +0.5 (1.5 to 2), cooldown * 0.8 (0.4 to 0.32)
        // and damage +1 (2 to 3); the current values are checked after the next frame.
        Assert.Equal(2, scene.leftTurretUpgrade.afterSpeed);
        Assert.Equal(0.32f, scene.leftTurretUpgrade.afterCooldown, 5);
        Assert.Equal(3, scene.leftTurretUpgrade.afterDamage);
        Assert.Equal(2, PlayerPrefs.GetInt("LeftTurretLevel"));

        Play(1);
        Assert.Equal(1.5f, LeftTurretBehaviour.bulletSpeed);
        Assert.Equal(0.4f, LeftTurretBehaviour.bulletCooldownTime);
        Assert.Equal(2, LeftTurretBehaviour.bulletDamage);
        Assert.Equal("Lv: 2 / 3", scene.leftTurretUpgrade.LevelText.text);
        Assert.Same(scene.leftTurretUpgrade.turretSprites[1], scene.leftTurretUpgrade.MainTurret.sprite);
    }

    [Fact]
    public void RightTurretUpgradeRaisesTheRightTurretsStats()
    {
        GameManager.resourcesStatic = 100;
        Play(1);
        scene.rightTurretUpgrade.LevelUp();
        // The right turret starts at a cost of 40, so 60 is left, and the next cost is 40 * 1.5 =
        // 60.
        Assert.Equal(60, GameManager.resourcesStatic);
        Assert.Equal(50, GameManager.currentXP);
        Assert.Equal(60, scene.rightTurretUpgrade.Cost);
        // Its previews grow as speed +0.4 (1.6 to 2), cooldown divided by 1.2 (0.5 to about
        // 0.4167) and damage +0.5 (2 to 2.5).
        Assert.Equal(2, scene.rightTurretUpgrade.afterSpeed);
        Assert.Equal(0.5f / 1.2f, scene.rightTurretUpgrade.afterCooldown, 5);
        Assert.Equal(2.5f, scene.rightTurretUpgrade.afterDamage);
        Assert.Equal(60, PlayerPrefs.GetFloat("RightTurretCost"));

        Play(1);
        Assert.Equal(1.6f, RightTurretBehaviour.bulletSpeed);
        Assert.Equal(0.5f, RightTurretBehaviour.bulletCooldownTime);
        Assert.Equal(2, RightTurretBehaviour.bulletDamage);
        Assert.Equal("Lv: 2 / 3", scene.rightTurretUpgrade.LevelText.text);
        Assert.Same(scene.rightTurretUpgrade.turretSprites[1], scene.rightTurretUpgrade.MainTurret.sprite);
    }

    [Fact]
    public void EachUpgradeIsRefusedAtItsLimitOrShortOfResources()
    {
        Play(1);
        // dynamic lets one loop reach Cost, level, levelLimit and LevelUp on the three script
        // types by name.
        foreach (dynamic upgrade in new MonoBehaviour[] { scene.baseUpgrades, scene.leftTurretUpgrade, scene.rightTurretUpgrade })
        {
            // Turret costs are stored under the type name with Upgrade replaced by Cost, for
            // example LeftTurretCost; the base uses baseCost.
            string costKey = upgrade is BaseUpgrades ? "baseCost" : upgrade.GetType().Name.Replace("Upgrade", "Cost");
            GameManager.resourcesStatic = upgrade.Cost - 1;
            upgrade.LevelUp();
            Assert.Equal(upgrade.Cost - 1, GameManager.resourcesStatic);
            Assert.Equal(1, upgrade.level);

            GameManager.resourcesStatic = 1000;
            upgrade.level = upgrade.levelLimit;
            // At levelLimit the upgrade is refused even with 1000 in hand, and neither refusal
            // touches the saved cost or the XP.
            upgrade.LevelUp();
            Assert.Equal(1000, GameManager.resourcesStatic);
            Assert.Equal(upgrade.levelLimit, upgrade.level);
            Assert.Equal(upgrade.Cost, PlayerPrefs.GetFloat(costKey));
            Assert.Equal(0, GameManager.currentXP);
        }
    }

    [Fact]
    public void TheFinalLevelMovesToTheNextBackgroundAndRaisesTheLimits()
    {
        GameManager.resourcesStatic = 100;
        Play(1);
        scene.baseUpgrades.LevelUp();
        // This replaces the base upgrade's 50 XP: level 2 with 100 XP is one level short of
        // finalLevel 3, so the next frame reaches it.
        scene.gameManager.currentLevel = 2;
        GameManager.currentXP = 100;
        Assert.Contains("Analytics event Level_Scene_Up: Level_Number = 2", Printed(() => Play(1)));
        // Reaching the final level logs the analytics event, raises finalLevel from 3 to 6, clears
        // XP, sets the base level back to 1, lifts both turret limits to 5 and shows the second
        // background.
        Assert.Equal(6, scene.gameManager.finalLevel);
        Assert.Equal(0, GameManager.currentXP);
        Assert.Equal(1, scene.baseUpgrades.level);
        Assert.Equal(5, scene.leftTurretUpgrade.levelLimit);
        Assert.Equal(5, scene.rightTurretUpgrade.levelLimit);
        Assert.Same(scene.levelUpScript.BackgroundSpritesInOrder[1], scene.levelUpScript.Background.sprite);
        // The number is stored at once, but BackgroundNumber shows 2 only a frame later.
        Assert.Equal(2, PlayerPrefs.GetInt("backgroundNumber"));
        Play(1);
        Assert.Equal(2, scene.levelUpScript.BackgroundNumber);
    }

    [Fact]
    public void UpgradePanelOpensAndClosesAndItsTabsAreExclusive()
    {
        UpgradesPanelScript panels = scene.upgradesPanel;
        panels.OpenUpgradePanel();
        Assert.True(panels.MainPanel.activeSelf);
        panels.OpenTurretPanel();
        Assert.Equal(new[] { false, true, false }, new[] { panels.BasePanel.activeSelf, panels.TurretPanel.activeSelf, panels.PlanetPanel.activeSelf });
        panels.OpenPlanetPanel();
        Assert.Equal(new[] { false, false, true }, new[] { panels.BasePanel.activeSelf, panels.TurretPanel.activeSelf, panels.PlanetPanel.activeSelf });
        panels.OpenBasePanel();
        Assert.Equal(new[] { true, false, false }, new[] { panels.BasePanel.activeSelf, panels.TurretPanel.activeSelf, panels.PlanetPanel.activeSelf });
        panels.CloseUpgradePanel();
        Assert.False(panels.MainPanel.activeSelf);
    }

    [Fact]
    public void ASecondStartRestoresWhatEachScriptSaved()
    {
        GameManager.resourcesStatic = 200;
        GameManager.currentXP = 50;
        Play(1);
        // Spending 30 + 30 + 40 leaves 100, and the 50 XP set plus 50 per upgrade make 200 XP.
        // That is enough for two levels of 100, reaching level 3, the final one, during the three
        // frames.
        scene.baseUpgrades.LevelUp();
        scene.leftTurretUpgrade.LevelUp();
        scene.rightTurretUpgrade.LevelUp();
        Play(3);

        // Start resets the engine and zeroes the statics but keeps PlayerPrefs, so every value
        // below must come from the store.
        Scene second = Start();
        Play(1);
        Assert.Equal(100, GameManager.resourcesStatic);
        Assert.Equal(3, second.gameManager.currentLevel);
        Assert.Equal(6, second.gameManager.finalLevel);
        Assert.Equal(0, GameManager.currentXP);
        Assert.Equal(1, second.baseUpgrades.level);
        Assert.Equal(5, second.leftTurretUpgrade.levelLimit);
        Assert.Equal(5, second.rightTurretUpgrade.levelLimit);
        Assert.Equal(45, second.baseUpgrades.Cost);
        Assert.Equal(4, second.baseUpgrades.beforeHealth);
        Assert.Equal(2, second.leftTurretUpgrade.level);
        Assert.Equal(2, second.leftTurretUpgrade.beforeDamage);
        Assert.Equal(2, second.rightTurretUpgrade.level);
        Assert.Equal(60, second.rightTurretUpgrade.Cost);
        Assert.Equal(2, second.levelUpScript.BackgroundNumber);
    }

    [Fact]
    public void AFirstStartSeedsEveryScriptFromTheSceneWithoutClashingFlags()
    {
        Play(1);
        // The first frame seeds the scripts from the scene and writes these starting values to
        // PlayerPrefs, which a later Start reads back.
        Assert.Equal(3, scene.gameManager.finalLevel);
        Assert.Equal(100, scene.gameManager.finalXP);
        Assert.Equal(1, scene.levelUpScript.BackgroundNumber);
        Assert.Equal(1, scene.leftTurretUpgrade.level);
        Assert.Equal(1, scene.rightTurretUpgrade.level);
        Assert.Equal(40, scene.rightTurretUpgrade.Cost);
        Assert.Equal(100, PlayerPrefs.GetInt("GameFinalXP"));
        Assert.Equal(1, PlayerPrefs.GetInt("backgroundNumber"));
        Assert.Equal(30, PlayerPrefs.GetFloat("LeftTurretCost"));
        Assert.Equal(40, PlayerPrefs.GetFloat("RightTurretCost"));
        Assert.Equal(30, PlayerPrefs.GetFloat("baseCost"));
    }
}
