/*
 * Runs one scripted play session against the scene that Scene builds. Each Step prints a caption
 * and then acts on the game as a player or the physics engine would. Each Play then runs Engine
 * frames so the scripts can react, and prints the screen. All state lives in the static scene
 * field and in Engine.objects, which the helpers search by object name. The steps must therefore
 * run in this order, because later steps look up rocks and balls that earlier frames spawned.
 * PlayerPrefs.Save comes last, so the next run starts from this run's values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the play scene and plays one short session as a player would, printing what
/// the screen shows after each step. PlayerPrefs are saved on quit, so a second start goes on from
/// this one.
/// </summary>
public static class Program
{
    static Scene scene;

    public static void Main()
    {
        scene = new Scene();
        // The touch stays set for the whole run, and with it Input.GetMouseButton(0) reads true.
        // Through the 1080×1920 camera of size 5, the stub's ScreenToWorldPoint maps it to x
        // (540−540)·10/1920 = 0 and y (1500−960)·10/1920 = 2.8125.
        Step("The game starts with what PlayerPrefs hold, or the scene's values on a first start; the player holds a touch above the planet", () => Input.touches = new[] { new Touch { position = new Vector2(540, 1500) } });
        Play(0.1f);
        ShowUpgrades();
        ShowAds();
        // Only one frame has run so far, and the stub SDK answers a load only at the start of the
        // frame after it was asked for.
        Step("Taps the rewarded video button before a video has loaded", scene.rewardedVideo.RewardedAdShow);
        Play(1.9f);
        ShowAds();
        // Clones carry the "(Clone)" suffix, so the inactive "Rock" prefab is left out.
        foreach (GameObject rock in Scene.Find("Rock(Clone)"))
            Console.WriteLine("  rock at " + rock.transform.position + ", velocity " + rock.GetComponent<Rigidbody2D>().velocity + ", health " + rock.GetComponent<RockBehaviour>().health + ", reward " + rock.GetComponent<RockBehaviour>().rockResources);
        foreach (GameObject ball in Balls())
            Console.WriteLine("  " + ball.name + " velocity " + ball.GetComponent<Rigidbody2D>().velocity);

        // Scene.Find is evaluated again for each ball, so every ball hits whichever rock is first
        // at that moment.
        Step("The balls hit the first rock until it breaks", () =>
        {
            foreach (GameObject ball in Balls())
                Scene.Contact(ball.transform, Scene.Find("Rock(Clone)")[0].transform);
        });
        Play(0.5f);
        Play(1);

        Step("A rock and a ball leave the play area", () =>
        {
            Scene.Contact(Scene.Find("Rock(Clone)")[0].transform, scene.rockOutOfBounds);
            Scene.Contact(Balls()[0].transform, scene.bulletOutOfBounds);
        });
        Play(0.5f);

        Step("Taps the URL banner, then closes it", () =>
        {
            scene.urlBanner.OpenURL();
            scene.urlBanner.closeAD();
        });
        Play(0.1f);
        ShowAds();

        Step("The player shoots down ten more rocks while interstitials come on their timer", () => ShootDown(10));
        Play(0.1f);
        ShowAds();

        Step("Opens the upgrade panel on its base tab and buys a base upgrade", () =>
        {
            scene.upgradesPanel.OpenUpgradePanel();
            scene.upgradesPanel.OpenBasePanel();
            scene.baseUpgrades.LevelUp();
        });
        Play(0.1f);
        Step("Opens the turret tab and buys a left and a right turret upgrade", () =>
        {
            scene.upgradesPanel.OpenTurretPanel();
            scene.leftTurretUpgrade.LevelUp();
            scene.rightTurretUpgrade.LevelUp();
        });
        Play(0.1f);
        Step("Opens the planet tab, then taps the base upgrade again: refused while resources fall short", () =>
        {
            scene.upgradesPanel.OpenPlanetPanel();
            scene.baseUpgrades.LevelUp();
        });
        Play(0.1f);
        ShowUpgrades();
        Step("Closes the upgrade panel", scene.upgradesPanel.CloseUpgradePanel);
        Play(0.1f);
        Step("Taps the rewarded video button and watches the video", scene.rewardedVideo.RewardedAdShow);
        Play(0.1f);
        ShowAds();

        PlayerPrefs.Save();
        Console.WriteLine("Quit: PlayerPrefs saved to PlayerPrefs.txt");
    }

    /// <summary>
    /// Plays frames of a tenth of a second for the given game time, then shows the screen.
    /// </summary>
    static void Play(float seconds)
    {
        // The 0.01 margin absorbs float drift from adding 0.1 repeatedly. Play(0.1f) runs exactly
        // one frame, and Play(1.9f) runs 19 rather than a stray 20th.
        for (float time = 0; time < seconds - 0.01f; time += 0.1f)
            Engine.Frame(0.1f);
        GameManager game = scene.gameManager;
        // A panel counts as open by its own activeSelf alone. BasePanel is built active, so it is
        // listed even while UpgradesPanel is closed.
        Console.WriteLine("  screen: resources " + game.ResourceText.text + ", per rock " + game.ResourcePerRock.text + ", " + game.levelText.text + ", XP " + game.sliderLevel.value + " / " + game.sliderLevel.maxValue
            + ", background " + scene.levelUpScript.Background.sprite.name + ", rocks " + Scene.Find("Rock(Clone)").Count + ", balls " + Balls().Count + ", particles " + Scene.Find("RockParticle(Clone)").Count
            + ", open panels: " + string.Join(", ", Engine.objects.FindAll(obj => obj.name.EndsWith("Panel") && obj.activeSelf).ConvertAll(obj => obj.name)));
    }

    /// <summary>
    /// The action's effects on frame-driven scripts only show after the next Play.
    /// </summary>
    static void Step(string what, Action action)
    {
        Console.WriteLine("> " + what);
        action();
    }

    /// <summary>
    /// Matches clones of both LeftTurretBall and RightTurretBall but not the prefabs themselves,
    /// whose names lack "(Clone)".
    /// </summary>
    static List<GameObject> Balls()
    {
        return Engine.objects.FindAll(obj => obj.name.EndsWith("Ball(Clone)"));
    }

    /// <summary>
    /// Plays frames and sends each new ball into the first rock that has taken its health, until the
    /// given number of rocks has broken.
    /// </summary>
    static void ShootDown(int rocks)
    {
        // The increment is a frame, so every pass plays 0.1 s, including the passes that skip with
        // continue while waiting for a rock or a ball.
        for (int broken = 0; broken < rocks; Engine.Frame(0.1f))
        {
            List<GameObject> inFlight = Scene.Find("Rock(Clone)");
            // A rock is hit only once its takehealth flag is set, and only when a ball exists to
            // hit it with.
            if (inFlight.Count == 0 || Balls().Count == 0 || !inFlight[0].GetComponent<RockBehaviour>().takehealth)
                continue;
            var rock = inFlight[0].GetComponent<RockBehaviour>();
            // Balls()[0] is the earliest-created live ball, because Engine.objects keeps creation
            // order and drops destroyed objects at the end of each frame.
            Scene.Contact(Balls()[0].transform, rock);
            // Health is read right after the contact, before any frame runs, so the count reacts
            // within the same pass.
            if (rock.health <= 0)
                broken++;
        }
    }

    static void ShowAds()
    {
        // The countdown is printed with one decimal, for example 3.0.
        Console.WriteLine("  ads: interstitial loaders " + Scene.Find("InterstitialAd(Clone)").Count + ", next interstitial in " + scene.adShow.time.ToString("0.0") + " s" + (InterstitialAdmob.TimeStart ? "" : " (waiting for a load)")
            + ", rewarded button " + (scene.rewardedVideo.RewardedButton.activeSelf ? "shown" : "hidden") + ", URL banner " + (scene.urlBanner.gameObject.activeSelf ? "shown at " + scene.urlBanner.img.sizeDelta : "closed"));
    }

    static void ShowUpgrades()
    {
        ShowPanel("base", scene.baseUpgrades.LevelText, scene.baseUpgrades.CostText, scene.baseUpgrades.BeforeText, scene.baseUpgrades.BeforeNumbersText, scene.baseUpgrades.AfterNumbersText, scene.baseUpgrades.Mainbase);
        ShowPanel("left turret", scene.leftTurretUpgrade.LevelText, scene.leftTurretUpgrade.CostText, scene.leftTurretUpgrade.BeforeText, scene.leftTurretUpgrade.BeforeNumbersText, scene.leftTurretUpgrade.AfterNumbersText, scene.leftTurretUpgrade.MainTurret);
        ShowPanel("right turret", scene.rightTurretUpgrade.LevelText, scene.rightTurretUpgrade.CostText, scene.rightTurretUpgrade.BeforeText, scene.rightTurretUpgrade.BeforeNumbersText, scene.rightTurretUpgrade.AfterNumbersText, scene.rightTurretUpgrade.MainTurret);
    }

    static void ShowPanel(string name, Text level, Text cost, Text stats, Text before, Text after, SpriteRenderer sprite)
    {
        // Replacing the blank-line separators keeps each panel on one console line, with the
        // current and next numbers joined by " / ".
        Console.WriteLine("  " + name + " panel: " + level.text + ", " + cost.text + ", " + stats.text.Replace("\n\n", "") + " now " + before.text.Replace("\n\n", " / ") + ", next " + after.text.Replace("\n\n", " / ") + ", sprite " + sprite.sprite.name);
    }
}
