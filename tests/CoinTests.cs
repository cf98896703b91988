/*
 * Tests that place coins, chests, popups and collectible objects, move the engine forward with
 * Step or Run, and then check counters, label text, positions and whether objects have been
 * destroyed. Counters such as 金币数.num and GameUI.collectNum are reached through the type, so they
 * hold over from one test to the next, and each test that reads them sets them first.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Coins and collectibles.</summary>
public class CoinTests : SceneTest
{
    [Fact]
    public void CoinAddsOneAndItsPopupRisesAndGoes()
    {
        Level();
        金币数.num = 3;
        GameUI.collectNum = 0;
        GameObject coin = Make("金币", 5, 0, typeof(BoxCollider2D), typeof(金币));
        coin.GetComponent<金币>().shu = Engine.Prefab("popup", typeof(加分));
        Text label = Make("label", 0, 0, typeof(Text)).GetComponent<Text>();
        Make("金币数", 0, 0, typeof(金币数)).GetComponent<金币数>().jinbi = label;
        Engine.Step();
        // The hero is put on the coin only after a first Step, so the overlap starts during the
        // next Step.
        hero.transform.position = new Vector3(5, 0, 0);
        Engine.Step();

        // Both counters go up by one, from 3 and 0 to 4 and 1, and are checked together as a pair.
        Assert.Equal((4f, 1f), (金币数.num, GameUI.collectNum));
        Assert.Equal("clip5", Object.FindObjectOfType<Music>().audioSource.clip.name);
        // A destroyed object converts to false.
        Assert.False(coin);
        GameObject popup = GameObject.Find("popup(Clone)");
        Assert.Equal(1f, popup.transform.position.y, 3);
        Engine.Run(0.5f);
        // The popup starts at y 1 and is near 2 half a second later. The assertion is rounded to
        // one digit, which allows for step size.
        Assert.Equal(2f, popup.transform.position.y, 1);
        Assert.Equal("4", label.text);
        Engine.Run(0.6f);
        // After about 1.1 seconds in all, the popup is gone.
        Assert.False(popup);
    }

    [Fact]
    public void ChestCoinJumpsUpAndAddsTen()
    {
        Level();
        金币数.num = 0;
        hero.transform.position = new Vector3(-50, 0, 0);
        GameObject coin = Make("宝箱_金币", 0, 5, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(宝箱_金币));
        coin.GetComponent<宝箱_金币>().shu = Engine.Prefab("popup");
        // With gravityScale at 0, the Step adds no gravity. So the velocity checked next is the
        // one the object's script gave it.
        coin.GetComponent<Rigidbody2D>().gravityScale = 0;
        Engine.Step();
        Assert.Equal(new Vector2(1, 3), coin.GetComponent<Rigidbody2D>().velocity);
        hero.transform.position = coin.transform.position;
        Engine.Step();
        Assert.Equal(10f, 金币数.num);
        Assert.True(GameObject.Find("popup(Clone)"));
        Engine.Run(0.5f);
        Assert.False(GameObject.Find("popup(Clone)"));
    }

    [Fact]
    public void LabelsShowTheCountsAndCollectTakesCollectibles()
    {
        金币数 coins = Make("金币数", 0, 0, typeof(金币数)).GetComponent<金币数>();
        coins.jinbi = Make("label", 0, 0, typeof(Text)).GetComponent<Text>();
        GameUI ui = Make("GameUI", 0, 0, typeof(GameUI)).GetComponent<GameUI>();
        ui.collectSoce = Make("collect", 0, 0, typeof(Text)).GetComponent<Text>();
        ui.Tiptext = Make("tip", 0, 0, typeof(Text)).GetComponent<Text>();
        金币数.num = 0;
        GameUI.collectNum = 2;
        GameUI.tip = "过关";
        Make("collector", 0, 0, typeof(BoxCollider2D), typeof(collect));
        GameObject gem = Make("gem", 0, 0, typeof(BoxCollider2D));
        gem.tag = "collect";
        coins.Addnum();
        Engine.Step();

        Assert.False(gem);
        Assert.Equal("100", coins.jinbi.text);
        Engine.Step();
        Assert.Equal(("收集品数量：3", "过关"), (ui.collectSoce.text, ui.Tiptext.text));
    }

    [Fact]
    public void ChestsSpillCoinsOnTheirAnimationEvent()
    {
        GameObject coin = Engine.Prefab("coin");
        // Each pair gives a leixing value and the number of coin clones expected right after that
        // chest's end message.
        foreach (var (leixing, spilled) in new[] { (0f, 1), (1f, 5) })
        {
            GameObject chest = Make("宝箱open", 0, 0, typeof(Animator), typeof(宝箱open));
            chest.GetComponent<宝箱open>().baos = coin;
            chest.GetComponent<宝箱open>().leixing = leixing;
            Engine.Step();
            // Sending end by hand takes the place of the animation event that the test name refers
            // to.
            chest.SendMessage("end");
            Assert.Equal(0f, chest.GetComponent<Animator>().speed);
            Assert.Equal(spilled, Count("coin(Clone)"));
        }
        GameObject big = Make("金币宝箱", 0, 0, typeof(Animator), typeof(金币宝箱));
        big.GetComponent<金币宝箱>().baos = coin;
        Engine.Step();
        big.SendMessage("end");
        Assert.Equal(4, Count("coin(Clone)"));
    }

    [Fact]
    public void GemPopupRisesUntilItsTime()
    {
        GameObject gem = Make("宝石加分", 0, 0, typeof(宝石加分));
        gem.GetComponent<宝石加分>().dis = 0.5f;
        Engine.Run(1);
        Assert.InRange(gem.transform.position.y, 0.95f, 1.1f);
    }
}
