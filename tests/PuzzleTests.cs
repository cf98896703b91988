/*
 * Exercises the puzzle chests: the arrow chest ccces, the simple Chest and the slider chest. The
 * Chest helper places a player with Playmove, four sprites named after W, S, A and D, four
 * renderers up0 to up3 where arrows appear, and the chest 0.95 to the right. Tests read the shown
 * arrows back as keys, press them, and check the chest's counters, texts and whether the walker is
 * enabled.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Puzzle chests.</summary>
public class PuzzleTests : SceneTest
{
    static readonly KeyCode[] Arrows = { KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D };
    Sprite[] sprites;
    Playmove walker;

    GameObject Chest(System.Type type)
    {
        GameObject hero = Player(0, 0);
        // walker and sprites are kept in fields because the later helpers and assertions need
        // them.
        walker = hero.AddComponent<Playmove>();
        sprites = Arrows.Select(k => new Sprite { name = k.ToString() }).ToArray();
        for (int i = 0; i < 4; i++) Make("up" + i, 0, 0, typeof(SpriteRenderer));
        return Make(type.Name, 0.95f, 0, typeof(BoxCollider2D), type);
    }

    static Sprite Shown(int i) => GameObject.Find("up" + i).GetComponent<SpriteRenderer>().sprite;

    /// <summary>
    /// One frame registers the key, then 0.3 s lets each press settle before the next.
    /// </summary>
    static void Press(KeyCode key)
    {
        Input.PressKey(key);
        Engine.Step();
        Engine.Run(0.3f);
    }

    /// <summary>
    /// This works because each sprite is named with KeyCode.ToString, so Enum.Parse turns a shown
    /// sprite named W back into KeyCode.W.
    /// </summary>
    static KeyCode ShownKey(int i) => System.Enum.Parse<KeyCode>(Shown(i).name);

    /// <summary>Presses the four shown arrows in order.</summary>
    static void PressShownKeys()
    {
        // ToArray reads all four shown keys before the first press.
        foreach (KeyCode key in Enumerable.Range(0, 4).Select(ShownKey).ToArray()) Press(key);
    }

    /// <summary>Stops the knocked-back player and puts him at the chest again.</summary>
    void BackAtTheChest()
    {
        walker.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        walker.transform.position = Vector3.zero;
        Engine.Step();
    }

    /// <summary>The arrow chest, touched and opened with K.</summary>
    ccces OpenedArrowChest()
    {
        ccces chest = Chest(typeof(ccces)).GetComponent<ccces>();
        chest.sprites = sprites;
        chest.playermove = walker;
        Engine.Step(2);
        Press(KeyCode.K);
        return chest;
    }

    [Fact]
    public void ArrowChestOpensWhenTheFourKeysComeInOrder()
    {
        ccces chest = OpenedArrowChest();
        Assert.False(walker.enabled);
        PressShownKeys();
        // Four correct arrows leave OKnum at 5 and keyEnd set, while the walker stays disabled.
        Assert.Equal((5, true), (chest.OKnum, chest.keyEnd));
        Assert.False(walker.enabled);
    }

    [Fact]
    public void WrongArrowKnocksThePlayerBackAndARetryStartsOver()
    {
        ccces chest = OpenedArrowChest();
        Press(ShownKey(0));
        // Picks the first arrow whose name differs from the second shown one. Only one arrow can
        // match, so such a key always exists.
        KeyCode wrong = Arrows.First(k => k.ToString() != Shown(1).name);
        Input.PressKey(wrong);
        Engine.Step();
        Assert.Equal(new Vector2(-10, 0), walker.GetComponent<Rigidbody2D>().velocity);
        Assert.True(walker.enabled);
        // A wrong key knocks the player back at (-10, 0), re-enables walking, and resets OKnum to
        // 1 and index to 0.
        Assert.Equal((1, 0), (chest.OKnum, chest.index));

        Engine.Step(5);
        // The retry starts from scratch: K again, then all four shown arrows.
        BackAtTheChest();
        Press(KeyCode.K);
        PressShownKeys();
        Assert.Equal((5, true), (chest.OKnum, chest.keyEnd));
    }

    [Fact]
    public void SimpleChestShowsFourArrowsOnK()
    {
        Chest chest = Chest(typeof(Chest)).GetComponent<Chest>();
        chest.sprites = sprites;
        Engine.Step(2);
        // No arrow is shown before K is pressed.
        Assert.Null(Shown(0));
        Press(KeyCode.K);
        Assert.All(Enumerable.Range(0, 4), i => Assert.Contains(Shown(i), sprites));
        Assert.Equal(("K", true), (chest.keydownn, chest.anykey));
    }

    (SliderOpen open, huakuai slider, Text status) SliderChest()
    {
        // These statics persist across tests, so every slider test starts with all of them false.
        SliderOpen.IsIng = SliderOpen.jie = huakuai.ismove = huakuai.isStop = jiance.isStop = false;
        GameObject block = Make("huakuai", 0, 5, typeof(BoxCollider2D), typeof(huakuai));
        block.layer = Wall;
        huakuai slider = block.GetComponent<huakuai>();
        slider.speed = 2;
        // Blocks tagged dang at x -3 and 3 bound the slider's run. The jiance target sits at x 0,
        // where the slider starts.
        foreach (float x in new[] { -3f, 3f }) Make("dang", x, 5, typeof(BoxCollider2D)).tag = "dang";
        SliderOpen open = Chest(typeof(SliderOpen)).GetComponent<SliderOpen>();
        open.huakuai = slider;
        open.playermove = walker;
        open.zhuangtai = Make("status", 0, 0, typeof(Text)).GetComponent<Text>();
        jiance target = Make("jiance", 0, 5, typeof(jiance)).GetComponent<jiance>();
        target.slider = open; target.huakuai = slider; target.zhuangtai = open.zhuangtai; target.ground = 1 << Wall;
        Engine.Step(2);
        return (open, slider, open.zhuangtai);
    }

    [Fact]
    public void SliderStoppedOnItsTargetOpensTheChest()
    {
        var (open, slider, status) = SliderChest();
        Input.PressKey(KeyCode.K);
        Engine.Step();
        Assert.Equal("启动ing.......", status.text);
        Assert.False(walker.enabled);
        // Pressing K again at once stops the slider while it is still on the target, which gives
        // the success text. 0.2 s later the chest is disabled and walking is restored.
        Input.PressKey(KeyCode.K);
        Engine.Step(2);
        Assert.Equal("开启成功", status.text);
        Engine.Run(0.2f);
        Assert.False(open.enabled);
        Assert.True(walker.enabled);
    }

    [Fact]
    public void SliderStoppedOffTargetFailsAndCanBeStartedAgain()
    {
        var (open, slider, status) = SliderChest();
        Input.PressKey(KeyCode.K);
        Engine.Step();
        // At speed 2 the slider covers 2 units leftward in 1 s, ending near x -2, off the target.
        Engine.Run(1);
        float x = slider.transform.position.x;
        Assert.InRange(x, -2.2f, -1.8f);
        Input.PressKey(KeyCode.K);
        Engine.Step(2);
        Assert.Equal("开启失败", status.text);
        Assert.Equal(new Vector2(-10, 0), walker.GetComponent<Rigidbody2D>().velocity);
        Assert.True(walker.enabled);
        // A further second with no change shows the failed stop holds the slider in place.
        Engine.Run(1);
        Assert.Equal(x, slider.transform.position.x, 1);
        Assert.False(SliderOpen.IsIng);

        // Knocked away from the chest, K does nothing; back at it, K starts the slider again.
        Input.PressKey(KeyCode.K);
        Engine.Step();
        Assert.Equal((false, true), (SliderOpen.IsIng, walker.enabled));
        BackAtTheChest();
        Input.PressKey(KeyCode.K);
        Engine.Step();
        Assert.True(slider.enabled);
        Engine.Run(1);
        // The restart moves the slider to the right of where it stopped.
        Assert.True(slider.transform.position.x > x);
    }
}
