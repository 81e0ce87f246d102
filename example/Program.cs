using System;
using UnityEngine;

/// <summary>
/// The start: builds the play scene and plays one short session as a player would, printing what
/// the screen shows after each step.
/// </summary>
public static class Program
{
    static Scene scene;

    public static void Main()
    {
        scene = new Scene();

        Step("The player holds a touch above the planet", () => Input.touches = new[] { new Touch { position = new Vector2(540, 1500) } });
        Play(2);
        foreach (GameObject rock in Scene.Find("Rock(Clone)"))
            Console.WriteLine("  rock at " + rock.transform.position + ", velocity " + rock.GetComponent<Rigidbody2D>().velocity + ", health " + rock.GetComponent<RockBehaviour>().health + ", reward " + rock.GetComponent<RockBehaviour>().rockResources);
        foreach (GameObject ball in Engine.objects.FindAll(obj => obj.name.EndsWith("Ball(Clone)")))
            Console.WriteLine("  " + ball.name + " velocity " + ball.GetComponent<Rigidbody2D>().velocity);

        Step("The balls hit the first rock until it breaks", () =>
        {
            GameObject rock = Scene.Find("Rock(Clone)")[0];
            foreach (GameObject ball in Engine.objects.FindAll(obj => obj.name.EndsWith("Ball(Clone)")))
                Scene.Contact(ball.transform, rock.transform);
        });
        Play(0.5f);
        Play(1);

        Step("The second rock leaves the play area, a ball leaves it too", () =>
        {
            Scene.Contact(Scene.Find("Rock(Clone)")[0].transform, scene.rockOutOfBounds);
            Scene.Contact(Engine.objects.Find(obj => obj.name.EndsWith("Ball(Clone)")).transform, scene.bulletOutOfBounds);
        });
        Play(1);
    }

    /// <summary>
    /// Plays frames of a tenth of a second for the given game time.
    /// </summary>
    static void Play(float seconds)
    {
        for (float time = 0; time < seconds - 0.01f; time += 0.1f)
            Engine.Frame(0.1f);
        Show();
    }

    static void Step(string what, Action action)
    {
        Console.WriteLine("> " + what);
        action();
    }

    static void Show()
    {
        GameManager game = scene.gameManager;
        Console.WriteLine("  screen: resources " + game.ResourceText.text + ", per rock " + game.ResourcePerRock.text + ", " + game.levelText.text + ", XP " + game.sliderLevel.value + " / " + game.sliderLevel.maxValue
            + ", rocks " + Scene.Find("Rock(Clone)").Count + ", balls " + Engine.objects.FindAll(obj => obj.name.EndsWith("Ball(Clone)")).Count + ", particles " + Scene.Find("RockParticle(Clone)").Count);
    }
}
