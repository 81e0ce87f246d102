/*
 * Plays the scene frame by frame through SceneTest's Play and Touch and checks the play loop:
 * rocks from the shooters, turrets aiming at touches and firing on cooldown, hits and
 * out-of-bounds contacts, payment for destroyed rocks, and GameManager's level-up and saving. A
 * Touch or Input.mouseButton setting stays in force over later Play calls until it is replaced.
 */
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
    [Fact]
    public void RocksSpawnAtAShooterEveryBaseCooldownAndFlyAtThePlanet()
    {
        Touch(new Vector2(1, 4));
        Play(1, 0.5f);
        GameObject rock = Assert.Single(Scene.Find("Rock(Clone)"));
        Vector3 shooter = rock.transform.position;
        Assert.Contains(new Vector3(shooter.x, 6, 0), new[] { new Vector3(-2, 6, 0), new Vector3(2, 6, 0) });
        // Expected z is Atan2(-10, -x) in degrees plus 60: -78.69 + 60 = -18.69 for x = -2, and
        // -101.31 + 60 = -41.31 for x = 2.
        Assert.Equal(Mathf.Atan2(-10, -shooter.x) * Mathf.Rad2Deg + 60, scene.rockManager.RockShooters[shooter.x < 0 ? 0 : 1].rotation.eulerAngles.z, 3);

        Play(1, 0.5f);
        var behaviour = rock.GetComponent<RockBehaviour>();
        // One frame after it appears, the rock moves at (-x * 0.5, -5), so a rock from x = -2
        // travels at (1, -5).
        Assert.Equal(new Vector2(-shooter.x * 0.5f, -5), rock.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(3, behaviour.health);
        Assert.Equal(3, behaviour.healthBar.maxValue);
        Assert.Equal(3, behaviour.healthBar.value);
        Assert.Equal(10, behaviour.rockResources);

        // The base cooldown is 2 s: the next rock comes on the fourth frame of 0.5 s after the first.
        Play(3, 0.5f);
        Assert.Single(Scene.Find("Rock(Clone)"));
        Play(1, 0.5f);
        Assert.Equal(2, Scene.Find("Rock(Clone)").Count);
    }

    [Fact]
    public void LeftTurretAimsAtTouchZeroAndFiresOncePerCooldownOnlyWhileHeld()
    {
        Play(4);
        Assert.Empty(Scene.Find("LeftTurretBall(Clone)"));

        // The cooldown of 0.5 s counts down over two frames of 0.25 s, and the third fires.
        Touch(new Vector2(1, 4), new Vector2(-1, 4));
        Play(2);
        Assert.Empty(Scene.Find("LeftTurretBall(Clone)"));
        Play(1);
        GameObject ball = Assert.Single(Scene.Find("LeftTurretBall(Clone)"));
        // Touch zero at (1, 4) lies (2.5, 7) from the left turret's aim origin, so z = 70.35 - 90
        // = -19.65.
        Assert.Equal(Mathf.Atan2(7, 2.5f) * Mathf.Rad2Deg - 90, scene.leftTurret.transform.rotation.eulerAngles.z, 3);

        Play(1);
        // The left ball flies along that same offset unscaled, while the right turret's ball is
        // scaled by 1.2.
        Assert.Equal(new Vector2(2.5f, 7), ball.GetComponent<Rigidbody2D>().velocity);
        Touch();
        Play(4);
        Assert.Single(Scene.Find("LeftTurretBall(Clone)"));

        // The mouse fires too, and the aim holds where the last touch left it.
        Input.mouseButton = true;
        Play(2);
        Assert.Equal(2, Scene.Find("LeftTurretBall(Clone)").Count);
        Assert.Equal(Mathf.Atan2(7, 2.5f) * Mathf.Rad2Deg - 90, scene.leftTurret.transform.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void RightTurretAimsAtTouchOneOrTheOnlyTouchAndFiresItsBall()
    {
        // Touch one at (-1, 4) is the right turret's target: the offset (-2.5, 7) gives z = 109.65
        // - 90 = 19.65.
        Touch(new Vector2(1, 4), new Vector2(-1, 4));
        Play(4);
        GameObject ball = Assert.Single(Scene.Find("RightTurretBall(Clone)"));
        Assert.Equal(Mathf.Atan2(7, -2.5f) * Mathf.Rad2Deg - 90, scene.rightTurret.transform.rotation.eulerAngles.z, 3);
        Play(1);
        Vector2 velocity = ball.GetComponent<Rigidbody2D>().velocity;
        // Both parts are the offset times 1.2, giving (-3, 8.4), compared to four decimals to
        // absorb float rounding.
        Assert.Equal(-2.5f * 1.2f, velocity.x, 4);
        Assert.Equal(7 * 1.2f, velocity.y, 4);

        // A lone touch also drives the right turret: (3.5, -1) lies (2, 2) from its origin, a
        // 45-degree aim, so z = -45.
        Touch(new Vector2(3.5f, -1));
        Play(1);
        Assert.Equal(45 - 90, scene.rightTurret.transform.rotation.eulerAngles.z, 3);

        // With no touch the mouse fires, and the aim holds.
        Touch();
        Input.mouseButton = true;
        Play(2);
        Assert.Equal(2, Scene.Find("RightTurretBall(Clone)").Count);
        Assert.Equal(45 - 90, scene.rightTurret.transform.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void BallsTakeTheirTurretsCurrentDamageAndBoundsRemoveBallsAndRocks()
    {
        Touch(new Vector2(1, 4), new Vector2(-1, 4));
        Play(4);
        var rock = Scene.Find("Rock(Clone)")[0].GetComponent<RockBehaviour>();
        GameObject left = Scene.Find("LeftTurretBall(Clone)")[0];
        GameObject right = Scene.Find("RightTurretBall(Clone)")[0];

        Scene.Contact(left.transform, rock);
        // A left ball takes 1 health (3 to 2) and a right ball 1.5 more (2 to 0.5), so the rock is
        // still alive.
        Assert.Equal(2, rock.health);
        Scene.Contact(right.transform, rock);
        Assert.Equal(0.5f, rock.health);
        Play(1);
        Assert.DoesNotContain(left, Engine.objects);
        Assert.DoesNotContain(right, Engine.objects);

        // An upgrade's damage reaches the turret on the next frame, and the next hit takes it.
        rock.health = 10;
        scene.leftTurretUpgrade.beforeDamage = 4;
        Play(2);
        Scene.Contact(Scene.Find("LeftTurretBall(Clone)")[0].transform, rock);
        Assert.Equal(6, rock.health);

        GameObject ball = Scene.Find("LeftTurretBall(Clone)")[0];
        Scene.Contact(ball.transform, scene.bulletOutOfBounds);
        Scene.Contact(rock, scene.rockOutOfBounds);
        Play(1);
        Assert.DoesNotContain(ball, Engine.objects);
        Assert.DoesNotContain(rock.gameObject, Engine.objects);
    }

    [Fact]
    public void ADestroyedRockPaysOnceAndItsParticleGoesAfterOneSecond()
    {
        Touch(new Vector2(1, 4), new Vector2(-1, 4));
        Play(4);
        var rock = Scene.Find("Rock(Clone)")[0].GetComponent<RockBehaviour>();
        Scene.Contact(Scene.Find("LeftTurretBall(Clone)")[0].transform, rock);
        Play(2);
        Assert.Equal(0, GameManager.resourcesStatic);
        Assert.Equal(0, GameManager.currentXP);

        Scene.Contact(Scene.Find("RightTurretBall(Clone)")[0].transform, rock);
        Scene.Contact(Scene.Find("RightTurretBall(Clone)")[0].transform, rock);
        // Health goes 2 to 0.5 to -1. A frame later the rock is gone and has paid once: its
        // rockResources of 10, and 5 XP.
        Play(1);
        Assert.Equal(10, GameManager.resourcesStatic);
        Assert.Equal(5, GameManager.currentXP);
        Assert.DoesNotContain(rock.gameObject, Engine.objects);
        Assert.Single(Scene.Find("RockParticle(Clone)"));

        Play(2, 0.5f);
        // Two frames of 0.5 s make exactly one second, and the particle is still there; it is gone
        // after the third.
        Assert.Single(Scene.Find("RockParticle(Clone)"));
        Play(1, 0.5f);
        Assert.Empty(Scene.Find("RockParticle(Clone)"));
    }

    [Fact]
    public void GameManagerShowsProgressAndLevelsUpCarryingTheRestOfTheXP()
    {
        GameManager.resourcesStatic = 42;
        GameManager.currentXP = 120;
        Play(1);
        // 120 XP against a finalXP of 100 raises level 1 to 2 in one frame and keeps the remaining
        // 20.
        Assert.Equal(2, scene.gameManager.currentLevel);
        Assert.Equal(20, GameManager.currentXP);
        Play(1);
        // A frame later the display and store follow: resources are padded to four digits, the
        // level is shown over finalLevel 3 and the slider at XP out of 100. Resources are saved as
        // a float, and level and XP as ints.
        Assert.Equal("0042", scene.gameManager.ResourceText.text);
        Assert.Equal("LV : 2 / 3", scene.gameManager.levelText.text);
        Assert.Equal(20, scene.gameManager.sliderLevel.value);
        Assert.Equal(100, scene.gameManager.sliderLevel.maxValue);
        Assert.Equal(42, PlayerPrefs.GetFloat("GameResources"));
        Assert.Equal(2, PlayerPrefs.GetInt("GameCurrentLevel"));
        Assert.Equal(20, PlayerPrefs.GetInt("GameCurrentXP"));
    }
}
