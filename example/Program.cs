// Plays the first level on the engine stand-in: builds the level's objects as the scene would,
// drives the joystick and the A button through their pointer handlers, and prints what the game
// computed. Art and sound are blank placeholders.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Main builds Level_1 by hand and steps it frame by frame with the joystick held right. Make and
/// Box are the helpers it builds with, and Report prints the state after each half second.
/// </summary>
class Program
{
    /// <summary>
    /// Creates a scene object with the given components at (x, y, 0). Passing typeof(RectTransform)
    /// makes its transform a RectTransform, which the health bar's sizeDelta needs.
    /// </summary>
    static GameObject Make(string name, float x, float y, params Type[] types)
    {
        var g = new GameObject(name, types);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>
    /// Reuses a BoxCollider2D the object already has, such as one Make added through its types,
    /// instead of adding a second. It then sets the collider's size and whether it is a trigger.
    /// </summary>
    static BoxCollider2D Box(GameObject g, float w, float h, bool trigger = false)
    {
        BoxCollider2D box = g.GetComponent<BoxCollider2D>() ?? g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        return box;
    }

    static void Main()
    {
        // The persistent data folder is moved to a temp directory and deleted first, so the run
        // starts without files an earlier run left there.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "platformer-example");
        if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
        // Reset ends every object and makes Level_1 active, so it has to run before any object is
        // made.
        Engine.Reset("Level_1");
        // The masks below are built as 1 << layer; layer 8, for instance, gives 256, and OR-ing
        // two such masks sets both bits.
        int wall = LayerMask.NameToLayer("wall"), playerLayer = LayerMask.NameToLayer("player");

        // The UI: health bar, coin label, collectible and tip labels, pause and game-over panels.
        GameObject bar = Make("xuetiao", 0, 0, typeof(RectTransform));
        ((RectTransform)bar.transform).sizeDelta = new Vector2(125, 20);
        // The bar's sizeDelta.x starts at 125, and Report prints it as the health bar.
        Make("血量", 0, 0, typeof(血量)).GetComponent<血量>().xuetiao = bar;
        Make("金币数", 0, 0, typeof(金币数)).GetComponent<金币数>().jinbi = Make("jinbi", 0, 0, typeof(Text)).GetComponent<Text>();
        GameUI ui = Make("GameUI", 0, 0, typeof(GameUI)).GetComponent<GameUI>();
        ui.collectSoce = Make("collect", 0, 0, typeof(Text)).GetComponent<Text>();
        ui.Tiptext = Make("tip", 0, 0, typeof(Text)).GetComponent<Text>();
        menu menu = Make("menu", 0, 0, typeof(menu), typeof(Animator)).GetComponent<menu>();
        menu.pauseGame = Make("pause", 0, 0);
        menu.gameover = Make("gameover", 0, 0);
        // Both panels start hidden, and the menu's animation field gets the Animator added along
        // with it.
        menu.pauseGame.SetActive(false);
        menu.gameover.SetActive(false);
        menu.animation = menu.GetComponent<Animator>();

        // The camera with the game manager and the music.
        Make("Main Camera", 0, 0, typeof(GameManger), typeof(AudioListener));
        Music music = Make("Music", 0, 0, typeof(Music), typeof(AudioSource)).GetComponent<Music>();
        music.audioClips = new AudioClip[8];
        // Every index from 0 to 7 gets a named clip, so no entry of the array is null.
        for (int i = 0; i < 8; i++) music.audioClips[i] = new AudioClip { name = "clip" + i };
        music.diren_die = new AudioClip { name = "diren_die" };

        // The joystick and the A button.
        Joystick joystick = Make("Joystick", 100, 100, typeof(VariableJoystick)).GetComponent<Joystick>();
        ButtonSet a = Make("A", 300, 100, typeof(Image), typeof(ButtonSet)).GetComponent<ButtonSet>();

        // The player.
        GameObject gm = Make("gm", 0, 0);
        // Make already adds a BoxCollider2D here, so the Box call below resizes that one. A
        // 1.3-high box centred at y 0.65 has its bottom at y 0, the floor's top.
        GameObject player = Make("PLayer", 0, 0.65f, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpriteRenderer),
            typeof(Player_1), typeof(PlayerController));
        player.tag = "Player";
        player.layer = playerLayer;
        Box(player, 0.98f, 1.3f);
        player.GetComponent<Rigidbody2D>().gravityScale = 3;
        GameObject groundCheck = Make("groundCheck", 0, 0);
        // SetParent keeps the world position, so a child made at the origin ends up at local (0,
        // -0.65) under the player at y 0.65.
        groundCheck.transform.SetParent(player.transform);
        GameObject lizi = Make("lizi", 0, 0, typeof(ParticleSystem));
        lizi.transform.SetParent(player.transform);
        Player_1 p1 = player.GetComponent<Player_1>();
        p1.joystick = joystick; p1.lizi = lizi; p1.gm = gm; p1.layer = 1 << wall;
        // Lbody, made at (0.5, 0.65), gets local (0.5, 0), and TopLbody, made at (0.5, 1.1), gets
        // local (0.5, 0.45).
        p1.Lbody = Make("Lbody", 0.5f, 0.65f).transform; p1.Lbody.SetParent(player.transform);
        p1.TopLbody = Make("TopLbody", 0.5f, 1.1f).transform; p1.TopLbody.SetParent(player.transform);
        PlayerController pc = player.GetComponent<PlayerController>();
        pc.joystick = joystick; pc.groundCheck = groundCheck.transform; pc.ground = 1 << wall; pc.gm = gm; pc.jumpxishu = 1;

        // The level: floor, coin, spike, enemy and the exit.
        Make("floor", 10, -0.5f, typeof(BoxCollider2D)).layer = wall;
        // The floor is 40 wide and 1 high around (10, -0.5), so it spans x from -10 to 30 with its
        // top at y 0.
        Box(GameObject.Find("floor"), 40, 1);
        // The prefab stays out of the scene's object list, so it gets no Awake, Start or Update of
        // its own; the coin holds it in shu.
        GameObject popup = Engine.Prefab("加分", typeof(加分));
        GameObject coin = Make("金币", 2, 0.5f, typeof(金币));
        Box(coin, 0.5f, 0.5f);
        coin.GetComponent<金币>().shu = popup;
        GameObject spike = Make("刺", 5, 0.3f, typeof(Rigidbody2D), typeof(刺));
        Box(spike, 0.8f, 0.6f, true);
        spike.GetComponent<Rigidbody2D>().gravityScale = 0;
        spike.GetComponent<刺>().speed = 1;
        // Two thin trigger boxes sit above and below the spike at x 5, at y 1.6 and y -0.1.
        Box(Make("DB-up", 5, 1.6f), 1, 0.2f, true);
        Box(Make("DB-down", 5, -0.1f), 1, 0.2f, true);
        GameObject enemy = Make("putongguai2", 9, 0.5f, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(putongguai2));
        Box(enemy, 1, 1).gameObject.layer = LayerMask.NameToLayer("enemy");
        putongguai2 guai = enemy.GetComponent<putongguai2>();
        guai.speed = 1; guai.lenght = 0.8f; guai.x = 0.3f; guai.layer = (1 << wall) | (1 << playerLayer);
        Box(Make("exit", 15, 1, typeof(nextlevel)), 1, 2, true);

        // The first Step runs Awake and Start on every object before anything is reported.
        Engine.Step();
        Console.WriteLine($"== {SceneManager.GetActiveScene().name} started: coins {金币数.num}, health bar {((RectTransform)bar.transform).sizeDelta.x}");
        Report(player, bar, "start");

        // The pointer at (150, 100) is 50 right of the joystick at (100, 100). With radius 50 that
        // gives input (1, 0), full right, and it stays held until the release below.
        var down = new PointerEventData { position = new Vector2(150, 100) };
        joystick.OnPointerDown(down);
        joystick.OnDrag(down);
        // Each step is 25 frames of 0.02 s, half a second, so eight steps cover 4 s. Both loops
        // stop as soon as the active scene is no longer Level_1.
        for (int step = 1; step <= 8 && SceneManager.GetActiveScene().name == "Level_1"; step++)
        {
            for (int f = 0; f < 25 && SceneManager.GetActiveScene().name == "Level_1"; f++)
            {
                // A goes down before frame 0 of step 6 and up before frame 3, so it is held
                // through three frames, 0.06 s.
                if (step == 6 && f == 0) a.OnPointerDown(new PointerEventData());
                if (step == 6 && f == 3) a.OnPointerUp(new PointerEventData());
                Engine.Step();
            }
            string pressed = step == 6 ? ", A pressed and released" : "";
            if (SceneManager.GetActiveScene().name == "Level_1") Report(player, bar, $"after {step * 0.5f:F1} s of joystick right{pressed}");
        }
        // Up to 300 more frames, 6 s, run with the joystick still held right, ending early once
        // the scene changes.
        for (int f = 0; f < 300 && SceneManager.GetActiveScene().name == "Level_1"; f++) Engine.Step();
        joystick.OnPointerUp(down);

        Console.WriteLine($"== active scene after the exit: {SceneManager.GetActiveScene().name}");
        SaveData save = SaveGame.LoadGame();
        Console.WriteLine($"== save read back: level {save.level}, coins {save.money}, music {save.music}");
    }

    static void Report(GameObject player, GameObject bar, string when)
    {
        Vector3 p = player.transform.position;
        // Facing comes from the sign of the player's x scale, and zero counts as right.
        string facing = player.transform.localScale.x >= 0 ? "right" : "left";
        Console.WriteLine($"== {when}: player at ({p.x:F2}, {p.y:F2}) facing {facing}, coins {金币数.num}, health bar {((RectTransform)bar.transform).sizeDelta.x}");
    }
}
