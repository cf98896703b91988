/*
 * Drives item pickups and item use: each test builds objects with Make or Prefab, advances the
 * engine with Step or Run, then asserts shared statics such as ButtonSet.Button_DaoJu. The pickup
 * test checks which item number each pickup stores, and ItemScene presets that number. The other
 * tests then press and release the ButtonSet and check the bomb, speed and box effects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Pickups choose the B item, and B uses it.</summary>
public class ItemTests : SceneTest
{
    [Fact]
    public void PickupsChooseTheItem()
    {
        Player();
        Image img = Make("img", 0, 0, typeof(Image)).GetComponent<Image>();
        var picture = new Sprite();
        (System.Type type, float choose, int item)[] pickups =
        {
            (typeof(道具测试), 1, 4), (typeof(道具测试), 2, 5),
            (typeof(道具测试222), 1, 1), (typeof(道具测试222), 2, 5), (typeof(道具测试222), 3, 2),
        };
        // Each row holds a pickup type, its daojuChoose value and the item number it must store;
        // for example 道具测试222 with choose 3 must leave Button_DaoJu at 2.
        foreach (var (type, choose, item) in pickups)
        {
            // These are reset for every row, so a value left by the previous pickup cannot satisfy
            // the assertions below.
            ButtonSet.Button_DaoJu = 0;
            GameObject fu = Make("fu");
            fu.SetActive(false);
            img.sprite = null;
            GameObject pickup = Make("pickup", 0, 0, type, typeof(BoxCollider2D));
            if (pickup.GetComponent<道具测试>() is 道具测试 a) { a.daojuChoose = choose; a.img = img; a.image = picture; a.fu = fu; }
            if (pickup.GetComponent<道具测试222>() is 道具测试222 b) { b.daojuChoose = choose; b.img = img; b.image = picture; b.fu = fu; }
            Engine.Step(2);
            Assert.Equal(item, ButtonSet.Button_DaoJu);
            Assert.True(fu.activeSelf);
            Assert.Same(picture, img.sprite);
            // Assert.False on a GameObject holds once Unity has destroyed it, which shows the
            // pickup removed itself.
            Assert.False(pickup);
        }

        // The trigger pickups also set their own counter: Penqi gives Penqi_cd 10 and Zhandan
        // gives zhadanNum 3.
        PlayerController.Penqi_cd = 0;
        Make("Penqi", 0, 0, typeof(Penqi), typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().isTrigger = true;
        Engine.Step(2);
        Assert.Equal((1, 10), (ButtonSet.Button_DaoJu, PlayerController.Penqi_cd));

        ButtonSet.zhadanNum = 0;
        Make("Zhandan", 0, 0, typeof(Zhandan), typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().isTrigger = true;
        Engine.Step(2);
        Assert.Equal((2, 3), (ButtonSet.Button_DaoJu, ButtonSet.zhadanNum));
    }

    /// <summary>
    /// The requested item is stored before the two settling steps. The child named light under the
    /// 闪烁 object is what the speed test watches.
    /// </summary>
    ButtonSet ItemScene(int item)
    {
        TouchPlayer();
        ButtonSet b = Button("B");
        b.xians = Make("xians", 0, 0, typeof(Text)).GetComponent<Text>();
        Make("道具测试222", 50, 50, typeof(道具测试222)).GetComponent<道具测试222>().fu = Make("fu");
        GameObject blink = Make("闪烁", 0, 0, typeof(闪烁));
        Make("light", 0, 0).transform.SetParent(blink.transform);
        blink.GetComponent<闪烁>().time = 0.1f;
        ButtonSet.Button_DaoJu = item;
        Engine.Step(2);
        return b;
    }

    [Fact]
    public void BombIsThrownByFacingExplodesAndPushesBodiesAway()
    {
        ButtonSet b = ItemScene(2);
        ButtonSet.zhadanNum = 3;
        GameObject boom = Engine.Prefab("Boom", typeof(ParticleSystem), typeof(Boom));
        GameObject bomb = Engine.Prefab("zhadan", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(炸弹));
        bomb.GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
        炸弹 settings = bomb.GetComponent<炸弹>();
        settings.boom = boom; settings.radius = 5; settings.bombForce = 2;
        settings.targetLayer = 1 << LayerMask.NameToLayer("enemy");
        body.GetComponent<PlayerController>().zhadan = bomb;
        GameObject target = Make("target", 0, 3, typeof(Rigidbody2D), typeof(BoxCollider2D));
        target.layer = LayerMask.NameToLayer("enemy");
        target.GetComponent<Rigidbody2D>().gravityScale = 0;
        target.GetComponent<BoxCollider2D>().size = new Vector2(30, 1);
        target.GetComponent<BoxCollider2D>().isTrigger = true;

        Press(b);
        Release(b);
        // Instantiated copies carry Unity's (Clone) suffix, which is how the thrown bomb is found.
        GameObject thrown = GameObject.Find("zhadan(Clone)");
        // Facing right, the bomb spawns 0.6 to the right of the origin. After two steps it flies
        // at 3 and one of the three bombs is spent.
        Assert.Equal(0.6f, thrown.transform.position.x, 3);
        Engine.Step(2);
        Assert.Equal(3f, thrown.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(2, ButtonSet.zhadanNum);

        Vector3 at = thrown.transform.position;
        // Steps until the bomb is gone, capped at 150 frames, and remembers its last position for
        // comparison with the target's.
        for (int i = 0; i < 150 && thrown; i++) { at = thrown.transform.position; Engine.Step(); }
        Assert.False(thrown);
        Assert.InRange(Time.time, 1.9f, 2.2f);
        Vector2 push = target.GetComponent<Rigidbody2D>().velocity;
        // The push points away from the blast: left, because the bomb ended to the right of the
        // target, and upward.
        Assert.True(push.x < 0 && push.y > 0 && at.x > target.transform.position.x);
        GameObject effect = GameObject.Find("Boom(Clone)");
        Assert.True(effect);
        Engine.Run(1.1f);
        Assert.False(effect);

        // A negative localScale.x turns the player to face left, which mirrors both the spawn side
        // and the throw velocity.
        body.transform.localScale = new Vector3(-1, 1, 1);
        Press(b);
        Release(b);
        Engine.Step(2);
        thrown = GameObject.Find("zhadan(Clone)");
        Assert.True(thrown.transform.position.x < body.transform.position.x);
        Assert.Equal(-3f, thrown.GetComponent<Rigidbody2D>().velocity.x, 3);
    }

    [Fact]
    public void SpeedItemSpeedsUpAndBlinks()
    {
        ButtonSet b = ItemScene(4);
        GameObject light = GameObject.Find("light");
        Press(b);
        Release(b);
        Assert.Equal(10, body.GetComponent<Player_1>().speed);
        bool shown = light.activeSelf;
        // With the 闪烁 time set to 0.1, the light must have switched state within 0.12 s.
        Engine.Run(0.12f);
        Assert.NotEqual(shown, light.activeSelf);
    }

    [Fact]
    public void BoxDropsAboveThePlayerIsHeldAndThrown()
    {
        ButtonSet b = ItemScene(5);
        GameObject box = Engine.Prefab("xiangzi", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(道具箱子));
        box.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        new GameObject("side").transform.SetParent(box.transform);
        new GameObject("top").transform.SetParent(box.transform);
        b.xiangzi = box;
        b.xzNum = 1;

        // The first press drops a box one unit above the player. Within 0.5 s the box is parented
        // to the player with its gravity off.
        Press(b);
        Release(b);
        GameObject dropped = GameObject.Find("xiangzi(Clone)");
        Assert.Equal(body.transform.position.y + 1, dropped.transform.position.y, 3);
        Engine.Run(0.5f);
        Assert.Same(body.transform, dropped.transform.parent);
        Assert.Equal(0, dropped.GetComponent<Rigidbody2D>().gravityScale);

        Press(b);
        Release(b);
        Engine.Step();
        Assert.Null(dropped.transform.parent);
        Assert.Equal(new Vector2(3, 5), dropped.GetComponent<Rigidbody2D>().velocity);
        Assert.False(道具箱子.tan);

        Engine.Run(0.5f);
        GameObject blink = GameObject.Find("闪烁");
        // A third press spends the last box, which leaves xzNum at 0 and hides the 闪烁 object.
        Press(b);
        Release(b);
        Assert.Equal(0, b.xzNum);
        Assert.False(blink.activeSelf);
    }
}
