/*
 * Drives the dialogue and story scripts frame by frame and checks which text they show at which
 * moment. Npc gives an NPC its button, label, box and a line string split on '|'. The two sign
 * scripts type one line of a TextAsset, chosen by xuhao, once their ray meets the player layer.
 * biaoqing types a 24-line script while its animator, the touzhi waves and the nexts exit run in
 * turn, ending in a load of Level_2. Until steps the engine under a game-time limit, so every wait
 * on a coroutine stays bounded.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Dialogue and story.</summary>
public class StoryTests : SceneTest
{
    static Text Label() => Make("text", 0, 0, typeof(Text)).GetComponent<Text>();

    /// <summary>Steps until the condition holds; fails after the given seconds of game time.</summary>
    static void Until(Func<bool> condition, float seconds)
    {
        // i counts frames, so i * FrameTime is the game time spent so far. The condition is tested
        // before each step, so a condition that already holds passes without stepping.
        for (int i = 0; !condition(); i++)
        {
            Assert.True(i * Engine.FrameTime < seconds, "timed out");
            Engine.Step();
        }
    }

    /// <summary>
    /// Txtspeed 0.1 sets the timings the first test traces. The box starts hidden so the tests can
    /// see when it opens.
    /// </summary>
    static NPC Npc(string wenben)
    {
        NPC npc = Make("NPC", 0, 0, typeof(BoxCollider2D), typeof(NPC)).GetComponent<NPC>();
        // The NPC only reacts while the player is inside this trigger, as the first test checks.
        npc.GetComponent<BoxCollider2D>().isTrigger = true;
        npc.Bbut = Make("B", 0, 0, typeof(Button)).GetComponent<Button>();
        npc.txt = Label();
        npc.kuang = Make("kuang");
        npc.kuang.SetActive(false);
        npc.wenben = wenben;
        npc.Txtspeed = 0.1f;
        return npc;
    }

    [Fact]
    public void NpcTypesItsLinesOnBOnlyInsideItsTrigger()
    {
        NPC npc = Npc("ab|cde");
        // The player starts 20 units away, outside the trigger, so pressing B must leave the box
        // closed.
        GameObject p = Player(20, 0);
        Engine.Step();
        npc.Bbut.onClick.Invoke();
        Assert.False(npc.kuang.activeSelf);

        p.transform.position = Vector3.zero;
        // One step lets the trigger register the player before B is pressed again.
        Engine.Step();
        npc.Bbut.onClick.Invoke();
        // The box opens with the first character already shown. Trim allows padding around it.
        Assert.Equal(("a", true), (npc.txt.text.Trim(), npc.kuang.activeSelf));
        // At 0.1 s per step the text is empty after 0.1 s, shows 'c' after 0.2 s, and shows the
        // whole second part 'cde' after 0.4 s.
        Engine.Run(0.1f);
        Assert.Equal("", npc.txt.text);
        Engine.Run(0.1f);
        Assert.Equal("c", npc.txt.text);
        Engine.Run(0.2f);
        Assert.Equal("cde", npc.txt.text);
        // The box stays up through 1.5 s after the last character and is hidden within 0.6 s more.
        Engine.Run(1.5f);
        Assert.True(npc.kuang.activeSelf);
        Engine.Run(0.6f);
        Assert.False(npc.kuang.activeSelf);

        // After a press and 0.1 s, the test expects a second press to leave 'c' shown, the start
        // of the part after the '|'.
        npc.Bbut.onClick.Invoke();
        Engine.Run(0.1f);
        npc.Bbut.onClick.Invoke();
        Assert.Equal("c", npc.txt.text.Trim());
    }

    [Fact]
    public void NpcPassesOverAnEmptyLineAndHidesItsBox()
    {
        // The doubled '|' leaves an empty part between 'ab' and 'c'. 'c' must already show after
        // 0.5 s, so the empty part passes without a stall, and 2 s later the box is hidden.
        NPC npc = Npc("ab||c");
        Player(0, 0);
        Engine.Step();
        npc.Bbut.onClick.Invoke();
        Engine.Run(0.5f);
        Assert.Equal("c", npc.txt.text);
        Engine.Run(2);
        Assert.False(npc.kuang.activeSelf);
    }

    [Fact]
    public void TextFilesTypeTheirLineOnceWhenTheGroundRayHits()
    {
        foreach (Type type in new[] { typeof(Text显示), typeof(TextNPC显示) })
        {
            // Each sign type gets its own x, 0 or 30, so one sign's ray never meets the other's
            // player.
            float x = type == typeof(Text显示) ? 0 : 30;
            GameObject sign = Make(type.Name, x, 2, type);
            // dynamic lets one loop set the same-named fields on both types.
            dynamic s = sign.GetComponent(type);
            // xuhao 1 picks the second of the three lines, so 'second' is expected.
            s.text = Label(); s.textFile = new TextAsset("first\nsecond\nthird"); s.xuhao = 1; s.TextSpeed = 0.1f;
            // ground is the player layer, so the ray only sees the player.
            s.SX = 0f; s.Zy = 0.3f; s.chang = 1f; s.ground = (LayerMask)(1 << LayerMask.NameToLayer("player"));
            // With the player 10 units to the side, 0.5 s must pass with nothing typed.
            GameObject p = Player(x + 10, 0);
            Engine.Run(0.5f);
            Assert.Equal("", (string)s.text.text);
            p.transform.position = new Vector3(x, 0.5f, 0);
            // Two steps let the ray find the player. Then 0.6 s at 0.1 s per character types the
            // six letters of 'second'.
            Engine.Step(2);
            Engine.Run(0.6f);
            Assert.Equal("second", (string)s.text.text);
            // ST is expected false once the line has been typed.
            Assert.False((bool)s.ST);
        }
    }

    [Fact]
    public void StoryTypesItsPassagesRunsTwoWavesAndOpensTheExit()
    {
        // These statics outlive a test, so each is reset before the scene is built.
        biaoqing.tesu1 = biaoqing.tesu2 = biaoqing.tesu3 = false;
        touzhi.Starts = touzhi.moshi2 = false;
        nexts.zhuangtai = false;
        GameObject hero = Player(0, 0);
        Make("nexts", 50, 0, typeof(BoxCollider2D), typeof(nexts)).GetComponent<BoxCollider2D>().isTrigger = true;
        touzhi waves = Make("touzhi", 0, 0, typeof(touzhi)).GetComponent<touzhi>();
        // 21 wave objects, matching the 21 children expected under fulei after the first wave.
        waves.gamewuti = Enumerable.Range(0, 21).Select(i => Engine.Prefab("thing")).ToArray();
        waves.transform = new[] { Make("spawn", 100, 0).transform };
        waves.fulei = Make("fulei");
        waves.fulei2 = Make("fulei2");
        waves.player = hero;
        waves.daodan = Engine.Prefab("daodan");
        biaoqing story = Make("biaoqing", 0, 0, typeof(Animator), typeof(biaoqing)).GetComponent<biaoqing>();
        story.text = Label();
        // Lines L0 to L23. The waits below target particular indices.
        story.textFile = new TextAsset(string.Join("\n", Enumerable.Range(0, 24).Select(i => "L" + i)));
        story.TextSpeed = 0.05f;
        story.animator = story.GetComponent<Animator>();
        // Speed 0 lets the test see the script set it to 1 once L1 is shown.
        story.animator.speed = 0;
        story.fangkuai = Make("fangkuai");
        story.next = Make("next");
        story.fangkuai.SetActive(false);
        story.next.SetActive(false);

        // After two steps only the first character, 'L', is typed.
        Engine.Step(2);
        Assert.Equal("L", story.text.text);
        Until(() => story.text.text == "L0", 1);
        Until(() => story.text.text == "L1", 2);
        Assert.Equal(1f, story.animator.speed);
        Until(() => story.animator.GetBool("down"), 15);
        Assert.False(touzhi.Starts);

        // The long limits cover whole waves. Until fails only if the flag never comes.
        Until(() => biaoqing.tesu2, 120);
        Assert.Equal(21, waves.fulei.transform.childCount);
        Until(() => story.text.text == "L17", 2);
        Until(() => story.text.text == "L19", 5);
        // Through Unity's bool conversion, fulei must still exist here and be destroyed within 5
        // s.
        Assert.True(waves.fulei);
        Until(() => !waves.fulei, 5);
        Assert.Equal("", story.text.text);
        Until(() => touzhi.moshi2, 10);
        Assert.True(story.fangkuai.activeSelf);

        Until(() => biaoqing.tesu3, 200);
        // The second wave leaves 29 children under fulei2, each between y 5 and y 15.
        Assert.Equal(29, waves.fulei2.transform.childCount);
        foreach (Transform thing in waves.fulei2.transform) Assert.InRange(thing.position.y, 5, 15);
        Until(() => story.text.text == "L22", 2);
        Until(() => nexts.zhuangtai, 10);
        Assert.True(story.next.activeSelf);
        // Once nexts.zhuangtai is set, entering the nexts trigger at x 50 loads Level_2 within two
        // steps.
        hero.transform.position = new Vector3(50, 0, 0);
        Engine.Step(2);
        Assert.Equal("Level_2", SceneManager.GetActiveScene().name);
    }
}
