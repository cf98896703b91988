/*
 * Checks the hit, death and revive rules of the level manager, the revive panels, the pause menus
 * and music. Damage is read from the bar width, 25 per hit from a full 125, and pushes are read
 * from the hero's velocity. Panel sets up a game-over state with an empty bar, frozen time and a
 * revive cost of 5 coins. Chooser and PauseMenu wire joystick-driven menus whose highlighted item
 * is chosen by how long the stick is held. Static values such as 金币数.num, GameOver.isshenyuan and
 * Time.timeScale are set before use because they carry over between tests.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Health and damage, revive, pause and sound.</summary>
public class HealthTests : SceneTest
{

    [Fact]
    public void HitShrinksTheBarPushesAndBlinksWhileInvincible()
    {
        Level();
        manager.reduce(1);
        // One hit takes the bar from 125 to 100, pushes the hero at (-3, 5.3) and plays clip4.
        Assert.Equal(100, bar.sizeDelta.x);
        Assert.Equal(new Vector2(-3, 5.3f), Velocity);
        Assert.Equal("clip4", Object.FindObjectOfType<Music>().audioSource.clip.name);

        var seen = new System.Collections.Generic.HashSet<bool>();
        for (int i = 0; i < 30; i++) { Engine.Step(); seen.Add(hero.GetComponent<SpriteRenderer>().enabled); }
        // While the sprite blinks the hero is invincible, so this hit leaves the bar at 100.
        manager.reduce(-1);
        Assert.Equal(100, bar.sizeDelta.x);
        Assert.Equal(2, seen.Count);

        Engine.Run(1);
        Assert.True(hero.GetComponent<SpriteRenderer>().enabled);
        // Once the blinking ends a second later, a hit lands again: 100 to 75.
        manager.reduce(-1);
        Assert.Equal(75, bar.sizeDelta.x);
    }

    [Fact]
    public void EachHitFormPushesItsOwnWay()
    {
        Level();
        var pushes = new System.Collections.Generic.List<Vector2>();
        // Sets facing and moving direction, clears velocity and invincibility, applies a hit and
        // records the push, so each form is measured alone.
        void Push(System.Action hit, float facing = 1, float moving = 0)
        {
            hero.transform.localScale = new Vector3(facing, 1, 1);
            Player_1.direction = moving;
            hero.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            manager.soushang = false;
            hit();
            pushes.Add(Velocity);
        }
        Push(() => manager.reduce());
        Push(() => manager.sansuo());
        Push(() => manager.reduce(true), 1, 1);
        Push(() => manager.reduce(true), 1, -1);
        Push(() => manager.reduce(true), -1, -1);
        Push(() => manager.reduce(true), -1, 1);
        Push(() => manager.Fantan());
        // The reduce(true) pushes follow x = -facing × 10 when moving the same way as facing, or ×
        // 5 otherwise. For example, facing 1 and moving -1 gives -5. Fantan pushes straight up at
        // 6.5.
        Assert.Equal(new[] { new Vector2(3, 5.3f), new Vector2(3, 5.3f), new Vector2(-10, 8), new Vector2(-5, 8),
            new Vector2(10, 8), new Vector2(5, 8), new Vector2(0, 6.5f) }, pushes);
        // After the seven hits the bar is empty.
        Assert.Equal(0, bar.sizeDelta.x);
    }

    [Fact]
    public void DeathEmptiesTheBarAndShowsGameOver()
    {
        Level();
        manager.dead();
        Assert.Equal(0, bar.sizeDelta.x);
        Engine.Step();
        menu m = Object.FindObjectOfType<menu>();
        // The game-over panel shows one frame after death, with its overBF trigger set.
        Assert.True(m.gameover.activeSelf);
        Assert.Contains("overBF", m.animation.triggers);
    }

    [Fact]
    public void InstantDeathSetsHealthToZero()
    {
        Level();
        manager.dead2();
        Assert.Equal(0, 血量.xue_Num);
    }

    GameOver Panel(float coins)
    {
        Level();
        GameOver over = Make("GameOver", 0, 0, typeof(GameOver)).GetComponent<GameOver>();
        over.player = hero;
        over.jian = 5;
        over.CoinTip = Make("CoinTip");
        GameObject blink = Make("闪烁无金币", 0, 0, typeof(闪烁无金币));
        blink.GetComponent<闪烁无金币>().time = 0.1f;
        Make("tip").transform.SetParent(blink.transform);
        bar.sizeDelta = new Vector2(0, 20);
        // The coin count is static, so each test sets its own.
        金币数.num = coins;
        GameOver.isshenyuan = false;
        Time.timeScale = 0;
        Engine.Step();
        return over;
    }

    [Fact]
    public void ReviveInPlaceCostsCoinsAndRestoresHealth()
    {
        GameOver over = Panel(7);
        over.Yuanfuhuo();
        // Reviving in place costs 5 coins (7 to 2), gives back one bar step of 25 and restarts
        // time.
        Assert.Equal((2f, 25f, 1f), (金币数.num, bar.sizeDelta.x, Time.timeScale));
        Assert.False(over.gameObject.activeSelf);
    }

    [Fact]
    public void ReviveIsRefusedWithABlinkingTipWhenCoinsAreShort()
    {
        GameOver over = Panel(4);
        GameObject tip = GameObject.Find("tip");
        tip.SetActive(false);
        over.fuhuo();
        // With 4 coins, fewer than the cost of 5, nothing changes and the blinking tip is shown
        // instead.
        Assert.Equal((4f, 0f, 0f), (金币数.num, bar.sizeDelta.x, Time.timeScale));
        Assert.False(over.CoinTip.activeSelf);
        Assert.True(tip.activeSelf);
        Time.timeScale = 1;
        Engine.Run(0.12f);
        // The blink time of 0.1 s has passed by 0.12 s, so the tip is off again.
        Assert.False(tip.activeSelf);
    }

    [Fact]
    public void ReviveLiftsThePlayerOrReturnsHimToTheNearestRespawnBehind()
    {
        GameOver over = Panel(20);
        hero.transform.position = new Vector3(10, 0, 0);
        GameOver.isshenyuan = false;
        over.fuhuo();
        // Without isshenyuan, revive lifts the hero 3 units in place.
        Assert.Equal(new Vector3(10, 3, 0), hero.transform.position);

        GameObject points = Make("深渊复活点");
        foreach (float x in new[] { 2f, 8f, 12f }) Make("point" + x, x, 1).transform.SetParent(points.transform);
        GameOver.isshenyuan = true;
        深渊.dead = 2;
        over.gameObject.SetActive(true);
        over.fuhuo();
        // With isshenyuan, the hero at x 10 returns to the nearest point behind him: 8, not 2 or
        // 12. This also clears the flag and the 深渊.dead count. Two revives cost 10 coins in all.
        Assert.Equal(new Vector3(8, 1, 0), hero.transform.position);
        Assert.Equal((false, 0), (GameOver.isshenyuan, 深渊.dead));
        Assert.Equal(10f, 金币数.num);
    }

    (Joystick stick, Button button, GameObject exit, GameObject revive) Chooser<T>(GameObject on) where T : MonoBehaviour
    {
        Joystick stick = Make("stick", 100, 100, typeof(Joystick)).GetComponent<Joystick>();
        Button button = Make("abt", 0, 0, typeof(Button)).GetComponent<Button>();
        GameObject exit = Make("tuichu"), revive = Make("fuhuo");
        T chooser = on.AddComponent<T>();
        dynamic d = chooser;
        d.joystick = stick; d.abt = button; d.tuichu = exit; d.fuhuo = revive;
        return (stick, button, exit, revive);
    }

    [Fact]
    public void JoystickPanelsChooseReviveOrRestart()
    {
        GameOver over = Panel(20);
        var (stick, button, exit, revive) = Chooser<Over手指>(over.gameObject);
        Engine.Step();
        Drag(stick, 50);
        Engine.Step();
        // Right shows exit and left shows revive.
        Assert.Equal((true, false), (exit.activeSelf, revive.activeSelf));
        Drag(stick, -50);
        Engine.Step();
        Assert.Equal((false, true), (exit.activeSelf, revive.activeSelf));
        button.onClick.Invoke();
        Assert.Equal(new Vector3(0, 3, 0), hero.transform.position);
        // Confirming revive lifts the hero to (0, 3) and costs 5 coins (20 to 15).
        Assert.Equal(15f, 金币数.num);

        GameObject inPlace = Make("inPlace");
        var second = Chooser<原地复活的Over手指>(inPlace);
        over.gameObject.SetActive(true);
        Engine.Step();
        // A click with no drag revives in place for 5 more coins.
        second.button.onClick.Invoke();
        Assert.Equal(10f, 金币数.num);
        Drag(second.stick, 50);
        Engine.Step();
        // Drag right, then confirm, restarts: time runs again and Level_1 loads without the PLayer
        // object.
        second.button.onClick.Invoke();
        Engine.Step();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameObject.Find("PLayer"));
        Assert.Equal("Level_1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SpecialPanelAlwaysRestarts()
    {
        GameOver over = Panel(20);
        var (stick, button, _, _) = Chooser<特殊_Over手指>(Make("special"));
        Engine.Step();
        Drag(stick, -50);
        Engine.Step();
        // Even with the revive side chosen, the special panel restarts and keeps the 20 coins.
        button.onClick.Invoke();
        Engine.Step();
        Assert.False(GameObject.Find("PLayer"));
        Assert.Equal((20f, 1f), (金币数.num, Time.timeScale));
    }

    [Fact]
    public void NextFreezesTimeAfterOneCycle()
    {
        Make("next", 0, 0, typeof(Animator), typeof(next));
        Engine.Run(0.9f);
        Assert.Equal(1f, Time.timeScale);
        Engine.Run(0.2f);
        // Time stays at 1 before 0.9 s and is frozen by 1.1 s.
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void PauseStopsTimeAndClosingResumes()
    {
        Level();
        menu m = Object.FindObjectOfType<menu>();
        m.PauseGame();
        m.timezan();
        Assert.Equal((true, 0f), (m.pauseGame.activeSelf, Time.timeScale));
        m.PauseGam_Guanbi();
        Assert.Equal((false, 1f), (m.pauseGame.activeSelf, Time.timeScale));
    }

    /// <summary>The joystick pause menu of a started level, with its four items, sound panel and stick.</summary>
    Timecontorl PauseMenu(out Joystick stick)
    {
        Level();
        stick = Make("stick", 100, 100, typeof(Joystick)).GetComponent<Joystick>();
        Timecontorl t = Make("Timecontorl", 0, 0, typeof(Timecontorl)).GetComponent<Timecontorl>();
        t.joystick = stick;
        t.shouzhis = new Image[4];
        t.buttons = new Button[4];
        for (int i = 0; i < 4; i++)
        {
            t.shouzhis[i] = Make("shouzhi" + i, 0, 0, typeof(Image)).GetComponent<Image>();
            t.buttons[i] = Make("button" + i, 0, 0, typeof(Button), typeof(Image)).GetComponent<Button>();
        }
        t.button = Make("confirm", 0, 0, typeof(Button)).GetComponent<Button>();
        t.Panel = Make("sound");
        t.Panel.SetActive(false);
        t.onoroff = new[] { new Sprite { name = "off" }, new Sprite { name = "on" } };
        t.onandoff = new[] { Make("on", 0, 0, typeof(Image)).GetComponent<Image>(), Make("off", 0, 0, typeof(Image)).GetComponent<Image>() };
        // The camera is found so that turning sound off can disable its AudioListener.
        t.shexiangji = GameObject.Find("Main Camera");
        Engine.Step();
        return t;
    }

    /// <summary>Holds the stick to one side long enough for one step, then lets go.</summary>
    static void Step(Joystick stick, float dx)
    {
        Drag(stick, dx);
        // 0.3 s of holding moves the highlight one item.
        Engine.Run(0.3f);
        stick.OnPointerUp(null);
        Engine.Step();
    }

    /// <summary>Moves the highlight one item right and confirms it; gives the music that plays the sounds.</summary>
    static Music NextAndConfirm(Timecontorl t, Joystick stick)
    {
        Step(stick, 50);
        t.button.onClick.Invoke();
        return Object.FindObjectOfType<Music>();
    }

    [Fact]
    public void JoystickPauseMenuResumesSwitchesSoundOffAndLeaves()
    {
        WriteSave(1, 3, 1);
        Timecontorl t = PauseMenu(out Joystick stick);
        menu m = Object.FindObjectOfType<menu>();

        m.PauseGame();
        m.timezan();
        // Item 0 resumes play.
        t.button.onClick.Invoke();
        Assert.Equal((false, 1f), (m.pauseGame.activeSelf, Time.timeScale));

        m.timezan();
        Drag(stick, 50);
        // Holding 0.6 s moves two items, from 0 to 2, and item 2's button image is lit.
        Engine.Run(0.6f);
        stick.OnPointerUp(null);
        Engine.Step();
        Assert.Equal((false, true, false), (t.shouzhis[1].gameObject.activeSelf, t.shouzhis[2].gameObject.activeSelf, t.buttons[1].GetComponent<Image>().enabled));
        Assert.True(t.buttons[2].GetComponent<Image>().enabled);

        // Item 2 opens the sound panel. A drag there turns music off: nowmusic 0 and the off
        // sprite.
        t.button.onClick.Invoke();
        Assert.True(t.Panel.activeSelf);
        Drag(stick, 50);
        Engine.Step();
        stick.OnPointerUp(null);
        Assert.Equal(0, Timecontorl.nowmusic);
        Assert.Equal("off", t.onandoff[0].sprite.name);
        t.button.onClick.Invoke();
        Assert.False(t.Panel.activeSelf);
        Assert.False(t.shexiangji.GetComponent<AudioListener>().enabled);
        // Closing the panel disables the listener and saves music as 0.
        Assert.Equal(0, SaveGame.LoadGame().music);

        Music music = NextAndConfirm(t, stick);
        // Item 3 plays clip7 and loads build index 0 one frame later.
        Assert.Equal("clip7", music.audioSource.clip.name);
        Engine.Step();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void JoystickPauseMenuWrapsAtBothEnds()
    {
        Timecontorl t = PauseMenu(out Joystick stick);
        menu m = Object.FindObjectOfType<menu>();
        m.PauseGame();
        m.timezan();
        Step(stick, -50);
        Assert.True(t.shouzhis[3].gameObject.activeSelf);
        Step(stick, 50);
        Assert.True(t.shouzhis[0].gameObject.activeSelf);
        t.button.onClick.Invoke();
        Assert.Equal((false, 1f), (m.pauseGame.activeSelf, Time.timeScale));
    }

    [Fact]
    public void JoystickPauseMenuRestartsTheLevel()
    {
        Timecontorl t = PauseMenu(out Joystick stick);
        Object.FindObjectOfType<menu>().timezan();
        Music music = NextAndConfirm(t, stick);
        // Item 1 plays clip7, restarts time and reloads Level_1, which destroys the menu itself.
        Assert.Equal(("clip7", 1f), (music.audioSource.clip.name, Time.timeScale));
        Engine.Step();
        Assert.Equal(("Level_1", false), (SceneManager.GetActiveScene().name, (bool)t));
    }

    [Fact]
    public void MusicSetsClipAndPitchAndTheTimeScaleIsHeld()
    {
        Level();
        Music music = Object.FindObjectOfType<Music>();
        music.diren_die = new AudioClip { name = "die" };
        music.Play_Music(0);
        // Clip 0 plays at pitch 3 and clip 6 at pitch 1.
        Assert.Equal(("clip0", 3f, true), (music.audioSource.clip.name, music.audioSource.pitch, music.audioSource.isPlaying));
        music.Play_Music(6);
        Assert.Equal(("clip6", 1f), (music.audioSource.clip.name, music.audioSource.pitch));
        music.diren_Die();
        Assert.Equal("die", music.audioSource.clip.name);

        Make("TimeConllor", 0, 0, typeof(TimeConllor)).GetComponent<TimeConllor>().timecontrol = 0.5f;
        Time.timeScale = 1;
        Engine.Step();
        // TimeConllor sets the time scale back to its value of 0.5 each frame.
        Assert.Equal(0.5f, Time.timeScale);
    }
}
