using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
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

    /// <summary>The player as the scenes have it: tagged Player, named PLayer, with a body and a box.</summary>
    protected static GameObject Player(float x = 0, float y = 0, float gravity = 0)
    {
        GameObject p = Make("PLayer", x, y, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpriteRenderer));
        p.tag = "Player";
        p.layer = LayerMask.NameToLayer("player");
        p.GetComponent<BoxCollider2D>().size = new Vector2(0.98f, 1.3f);
        p.GetComponent<Rigidbody2D>().gravityScale = gravity;
        return p;
    }

    /// <summary>The level's managers: the health bar (125 wide), the music, the menu and the camera with GameManger.</summary>
    protected static RectTransform Managers()
    {
        var bar = (RectTransform)Make("xuetiao", 0, 0, typeof(RectTransform)).transform;
        bar.sizeDelta = new Vector2(125, 20);
        Make("血量", 0, 0, typeof(血量)).GetComponent<血量>().xuetiao = bar.gameObject;
        Music music = Make("Music", 0, 0, typeof(Music), typeof(AudioSource)).GetComponent<Music>();
        music.audioClips = new AudioClip[8];
        for (int i = 0; i < 8; i++) music.audioClips[i] = new AudioClip { name = "clip" + i };
        menu m = Make("menu", 0, 0, typeof(menu), typeof(Animator)).GetComponent<menu>();
        m.animation = m.GetComponent<Animator>();
        m.pauseGame = Make("pause");
        m.gameover = Make("gameover");
        m.pauseGame.SetActive(false);
        m.gameover.SetActive(false);
        Make("Main Camera", 0, 0, typeof(GameManger), typeof(AudioListener));
        return bar;
    }

    /// <summary>Counts the active objects of that name, renaming them so that the next count starts afresh.</summary>
    protected static int Count(string name)
    {
        int n = 0;
        for (GameObject g = GameObject.Find(name); g; g = GameObject.Find(name)) { g.name = "counted " + name; n++; }
        return n;
    }

    /// <summary>Writes a save as the game does.</summary>
    protected static void WriteSave(int level, int money, int music)
    {
        GameManger.nowlevel = level.ToString();
        金币数.num = money;
        Timecontorl.nowmusic = music;
        SaveGame.SaveGames();
    }

    /// <summary>Drags the joystick to the given offset, as the event system does.</summary>
    protected static void Drag(Joystick joystick, float dx, float dy = 0)
    {
        var at = new PointerEventData { position = (Vector2)joystick.transform.position + new Vector2(dx, dy) };
        joystick.OnPointerDown(at);
        joystick.OnDrag(at);
    }

    protected static readonly int Wall = LayerMask.NameToLayer("wall");
    protected Joystick joystick;
    protected GameObject body, gm;

    /// <summary>The touch player (Player_1 and PlayerController) standing on a floor, as the levels have it.</summary>
    protected PlayerController TouchPlayer()
    {
        Solid("floor", 0, -0.5f, 40, 1);
        joystick = Make("Joystick", 100, 100, typeof(VariableJoystick)).GetComponent<Joystick>();
        gm = Make("gm");
        body = Player(0, 0.65f, 1);
        body.AddComponent<Player_1>();
        body.AddComponent<PlayerController>();
        foreach (string child in new[] { "groundCheck", "lizi", "Lbody", "TopLbody", "foot", "head" })
            Make(child, 0, 0).transform.SetParent(body.transform);
        body.transform.Find("lizi").gameObject.AddComponent<ParticleSystem>();
        Player_1 p1 = body.GetComponent<Player_1>();
        p1.joystick = joystick; p1.gm = gm; p1.layer = 1 << Wall;
        p1.lizi = body.transform.Find("lizi").gameObject;
        p1.Lbody = body.transform.Find("Lbody"); p1.TopLbody = body.transform.Find("TopLbody");
        PlayerController pc = body.GetComponent<PlayerController>();
        pc.joystick = joystick; pc.gm = gm; pc.ground = 1 << Wall;
        pc.groundCheck = body.transform.Find("groundCheck");
        pc.groundCheck.localPosition = new Vector3(0, -0.65f, 0);
        return pc;
    }

    protected static ButtonSet Button(string name) => Make(name, 0, 0, typeof(Image), typeof(ButtonSet)).GetComponent<ButtonSet>();

    protected static void Press(ButtonSet b) => b.OnPointerDown(new PointerEventData());
    protected static void Release(ButtonSet b) => b.OnPointerUp(new PointerEventData());

    protected RectTransform bar;
    protected GameObject hero;
    protected GameManger manager;

    /// <summary>A started level: the player (no gravity) at the origin and the managers.</summary>
    protected void Level()
    {
        hero = Player();
        bar = Managers();
        Engine.Step();
        manager = UnityEngine.Object.FindObjectOfType<GameManger>();
    }

    protected Vector2 Velocity => hero.GetComponent<Rigidbody2D>().velocity;
}
