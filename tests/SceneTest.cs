using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh scene on the engine stand-in, with its own save folder.</summary>
public abstract class SceneTest : IDisposable
{
    protected readonly string saveDir = Path.Combine(Path.GetTempPath(), "platformer-test-" + Guid.NewGuid().ToString("N"));

    protected SceneTest()
    {
        Engine.Reset("Level_1");
        Application.persistentDataPath = saveDir;
    }

    public void Dispose()
    {
        if (Directory.Exists(saveDir)) Directory.Delete(saveDir, true);
    }

    /// <summary>An object of the scene at (x, y) with the given components.</summary>
    protected static GameObject Make(string name, float x = 0, float y = 0, params Type[] types)
    {
        var g = new GameObject(name, types);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>A solid box (a floor or wall) of the given size on the given layer.</summary>
    protected static GameObject Solid(string name, float x, float y, float w, float h, int layer = 8)
    {
        GameObject g = Make(name, x, y, typeof(BoxCollider2D));
        g.GetComponent<BoxCollider2D>().size = new Vector2(w, h);
        g.layer = layer;
        return g;
    }

    /// <summary>Drags the joystick to the given offset, as the event system does.</summary>
    protected static void Drag(Joystick joystick, float dx, float dy = 0)
    {
        var at = new PointerEventData { position = (Vector2)joystick.transform.position + new Vector2(dx, dy) };
        joystick.OnPointerDown(at);
        joystick.OnDrag(at);
    }
}
