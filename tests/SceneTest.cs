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
        PlayerPrefs.DeleteAll();
        scene = Start();
    }

    /// <summary>
    /// Starts the app anew on what PlayerPrefs hold: an empty scene, and the scripts' statics as in
    /// a new app.
    /// </summary>
    protected static Scene Start()
    {
        Engine.Reset();
        GameManager.resourcesStatic = 0;
        GameManager.currentXP = 0;
        InterstitialAdmob.TimeStart = false;
        return new Scene();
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

    /// <summary>
    /// Returns what the game and the stand-ins wrote to stdout during the action.
    /// </summary>
    protected static string Printed(System.Action action)
    {
        var output = new System.IO.StringWriter();
        System.IO.TextWriter console = System.Console.Out;
        System.Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            System.Console.SetOut(console);
        }
        return output.ToString();
    }
}
