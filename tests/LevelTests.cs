/*
 * Covers how scenes start and end: level scripts reading and updating the save, the level-select
 * map with its doors and labels, the main menu, and the triggers that leave a scene. Tests seed
 * the save with WriteSave(level, money, music), run a few frames, and then read the results back
 * through SaveGame.LoadGame, static fields and the active scene's name or build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Level start, the level-select map, leaving a scene.</summary>
public class LevelTests : SceneTest
{
    [Fact]
    public void LevelStartLoadsTheSaveAndKeepsTheFurtherLevel()
    {
        // The saved level 5 is ahead of Level_3. After one frame the coins come from the save, the
        // saved level stays 5, and music 0 turns both the AudioListener and musicnow off.
        WriteSave(5, 12, 0);
        金币数.num = 0;
        Engine.Reset("Level_3");
        Player();
        Managers();
        GameObject prefab = Engine.Prefab("PlayerPrefab");
        GameMange spawner = Make("GameMange", 4, 2, typeof(GameMange)).GetComponent<GameMange>();
        spawner.player = prefab;

        Engine.Step();

        Assert.Equal(12, 金币数.num);
        Assert.Equal("3", GameManger.nowlevel);
        Assert.False(FindListener().enabled);
        Assert.False(GameManger.musicnow);
        Assert.Equal(0, Timecontorl.nowmusic);
        Assert.Equal(5, SaveGame.LoadGame().level);
        // GameMange spawns the player prefab at its own position, (4, 2).
        Assert.Equal(new Vector3(4, 2, 0), GameObject.Find("PlayerPrefab(Clone)").transform.position);
    }

    static AudioListener FindListener() => Object.FindObjectOfType<AudioListener>();

    [Fact]
    public void ReachingANewLevelSavesIt()
    {
        // Entering Level_6 with level 5 saved raises the saved level to 6 and keeps money 12 and
        // music 1. With music 1, the listener stays enabled.
        WriteSave(5, 12, 1);
        Engine.Reset("Level_6");
        Player();
        Managers();

        Engine.Step();

        SaveData save = SaveGame.LoadGame();
        Assert.Equal((6, 12, 1), (save.level, save.money, save.music));
        Assert.True(FindListener().enabled);
    }

    [Fact]
    public void FirstStartWithNoSaveKeepsTheSoundOn()
    {
        // There is no WriteSave here, so the music flag follows Timecontorl.nowmusic = 1 and is
        // written to the save.
        Timecontorl.nowmusic = 1;
        Player();
        Managers();

        Engine.Step();

        Assert.True(GameManger.musicnow);
        Assert.Equal(1, SaveGame.LoadGame().music);
    }

    /// <summary>
    /// Walks a slash-separated path under parent, reusing each child found by name or creating and
    /// parenting a new one. It returns the Text on the last node, adding one if absent; for
    /// example, Canvas/Text yields parent, then Canvas, then Text.
    /// </summary>
    static Text Label(Transform parent, string path)
    {
        Transform at = parent;
        foreach (string name in path.Split('/'))
        {
            Transform child = at.Find(name) ?? Make(name, 0, 0).transform;
            child.SetParent(at);
            at = child;
        }
        return at.gameObject.GetComponent<Text>() ?? at.gameObject.AddComponent<Text>();
    }

    /// <summary>
    /// Builds a door as a trigger with a men component, a hidden An_B object, the shared button
    /// assigned and a Canvas/Text label.
    /// </summary>
    GameObject Door(string name, float x, Button b)
    {
        GameObject door = Make(name, x, 0, typeof(BoxCollider2D), typeof(men));
        door.GetComponent<BoxCollider2D>().isTrigger = true;
        men m = door.GetComponent<men>();
        m.An_B = Make("An_B " + name, 0, 0);
        m.An_B.SetActive(false);
        m.B = b;
        Label(door.transform, "Canvas/Text");
        return door;
    }

    [Fact]
    public void MapShowsTheReachedLevelAndOpensOnlyReachedDoors()
    {
        // With level 7 saved, the map labels must read 3 and 1. Door 2-3 counts as reached and
        // door 3-2 does not, and the player starts on 3-2.
        WriteSave(7, 0, 1);
        Engine.Reset("选关");
        GameObject xiaokuang = Make("xiaokuang");
        Text world = Label(xiaokuang.transform, "Canvas/Text-1"), stage = Label(xiaokuang.transform, "Canvas/Text-2");
        Button b = Make("B", 0, 0, typeof(Button)).GetComponent<Button>();
        GameObject open = Door("2-3", 0, b), shut = Door("3-2", 10, b);
        SetLevel map = Make("SetLevel", 0, 0, typeof(SetLevel)).GetComponent<SetLevel>();
        map.xiaokuang = xiaokuang;
        map.door = new[] { open, shut };
        GameObject p = Player(10, 0);

        Engine.Step(2);
        Assert.Equal(("3", "1"), (world.text, stage.text));
        Assert.Equal(1, open.transform.Find("Canvas/Text").position.y);
        Assert.False(shut.GetComponent<men>().An_B.activeSelf);

        // Moving the player away and back makes it enter the open door's trigger afresh, which is
        // when An_B is shown.
        p.transform.position = new Vector3(50, 0, 0);
        Engine.Step();
        p.transform.position = Vector3.zero;
        Engine.Step();
        Assert.True(open.GetComponent<men>().An_B.activeSelf);

        // The shared button then loads build index 7.
        b.onClick.Invoke();
        Engine.Step();
        Assert.Equal(7, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void LeavingTheDoorHidesThePrompt()
    {
        // SetLevel.level1 and level2 are static, so they are preset here as 2 and 1 without
        // building a map.
        SetLevel.level1 = "2";
        SetLevel.level2 = "1";
        Button b = Make("B", 0, 0, typeof(Button)).GetComponent<Button>();
        men door = Door("1-3", 0, b).GetComponent<men>();
        GameObject p = Player(0, 0);
        Engine.Step(2);
        Assert.True(door.An_B.activeSelf);

        p.transform.position = new Vector3(50, 0, 0);
        Engine.Step();
        Assert.False(door.An_B.activeSelf);
        // Once the player has left, clicking loads nothing, so Level_1 is still the active scene.
        b.onClick.Invoke();
        Assert.Equal("Level_1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MenuOpensTheMapQuitsAndPicksEntries()
    {
        MainUI ui = Make("MainUI", 0, 0, typeof(MainUI)).GetComponent<MainUI>();
        buttonces list = Make("list", 0, 0, typeof(buttonces)).GetComponent<buttonces>();
        list.gq = new[] { Make("e0"), Make("e1") };
        Engine.Step();

        // xuan swaps the two entries between y 0 and y 5: the second call gives (0, 5) and the
        // third gives (5, 0).
        list.xuan();
        list.xuan();
        Assert.Equal((0f, 5f), (list.gq[0].transform.position.y, list.gq[1].transform.position.y));
        list.xuan();
        Assert.Equal((5f, 0f), (list.gq[0].transform.position.y, list.gq[1].transform.position.y));

        ui.QuitGame();
        Assert.True(Application.hasQuit);
        ui.Level();
        Engine.Step();
        Assert.Equal("选关", SceneManager.GetActiveScene().name);
        Make("list", 0, 0, typeof(buttonces)).GetComponent<buttonces>().StartPass();
        Engine.Step();
        Assert.Equal("lizi", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Creates an object at the origin with the given components plus a trigger BoxCollider2D.
    /// </summary>
    static GameObject Trigger(string name, params System.Type[] types)
    {
        GameObject g = Make(name, 0, 0, types);
        g.AddComponent<BoxCollider2D>().isTrigger = true;
        return g;
    }

    [Fact]
    public void StartTriggerPlaysTheTransitionSavesAndLoadsTheNextSceneLater()
    {
        WriteSave(3, 0, 1);
        金币数.num = 9;
        StartGame start = Trigger("start", typeof(StartGame), typeof(Animator)).GetComponent<StartGame>();
        start.animation = start.GetComponent<Animator>();
        Player(5, 0);
        Engine.Step();
        // The player starts 5 units away and is moved onto the trigger after one frame, so the
        // entry happens then.
        GameObject.Find("PLayer").transform.position = Vector3.zero;

        // Entry fires the gd trigger and saves level 3 and coins 9 at once. The scene changes only
        // between 0.5 s and 0.7 s later.
        Engine.Run(0.5f);
        Assert.Contains("gd", start.animation.triggers);
        Assert.Equal((3, 9), (SaveGame.LoadGame().level, SaveGame.LoadGame().money));
        Assert.Equal("Level_1", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal("Level_2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelExitSavesCoinsAndLoadsTheNextScene()
    {
        金币数.num = 4;
        Trigger("exit", typeof(nextlevel));
        Player();
        Engine.Step(2);
        Assert.Equal("Level_2", SceneManager.GetActiveScene().name);
        Assert.Equal(4, SaveGame.LoadGame().money);
    }

    [Fact]
    public void PortalShowsItsTransitionAndLoadsTheNextScene()
    {
        传送门 portal = Trigger("portal", typeof(传送门)).GetComponent<传送门>();
        portal.donghua = Make("donghua");
        portal.donghua.SetActive(false);
        Player();
        Engine.Step(2);
        Assert.True(portal.donghua.activeSelf);
        Assert.Equal("Level_2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StoryExitOpensOnlyOnceTheStoryEnded()
    {
        // nexts.zhuangtai is static, so it is set explicitly before each phase.
        nexts.zhuangtai = false;
        Trigger("nexts", typeof(nexts));
        GameObject p = Player();
        Engine.Step(2);
        Assert.Equal("Level_1", SceneManager.GetActiveScene().name);

        nexts.zhuangtai = true;
        // Leaving and re-entering gives the exit a new entry on which to check the flag again.
        p.transform.position = new Vector3(50, 0, 0);
        Engine.Step();
        p.transform.position = Vector3.zero;
        Engine.Step();
        Assert.Equal("Level_2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PassTipAndQuitTriggerReactOnlyToThePlayer()
    {
        GameUI.tip = "";
        Trigger("pass", typeof(Pass));
        Trigger("quit", typeof(Exit));
        // A weightless body overlapping both triggers must set off neither of them: no quit and no
        // tip.
        GameObject other = Make("box", 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D));
        other.GetComponent<Rigidbody2D>().gravityScale = 0;
        Engine.Step(2);
        Assert.False(Application.hasQuit);
        Assert.Equal("", GameUI.tip);

        Player();
        Engine.Step();
        Assert.True(Application.hasQuit);
        Assert.Equal("过关", GameUI.tip);
    }
}
