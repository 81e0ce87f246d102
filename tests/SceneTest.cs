using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh on an empty store, in the example's scene.
/// </summary>
public abstract class SceneTest
{
    protected readonly Scene scene;

    protected SceneTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        GameManager.resourcesStatic = 0;
        GameManager.currentXP = 0;
        scene = new Scene();
    }

    protected static void Play(int frames, float deltaTime = 0.25f)
    {
        for (int i = 0; i < frames; i++)
            Engine.Frame(deltaTime);
    }

    /// <summary>
    /// Touches the screen at world points: a world unit is 192 pixels from the screen's centre.
    /// </summary>
    protected static void Touch(params Vector2[] points)
    {
        Input.touches = System.Array.ConvertAll(points, point => new Touch { position = new Vector2(540 + 192 * point.x, 960 + 192 * point.y) });
    }

    protected static List<GameObject> Find(string name)
    {
        return Scene.Find(name);
    }
}
