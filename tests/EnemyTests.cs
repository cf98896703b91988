/*
 * Checks the enemy behaviours in a started level. Each foe is given its rays, masks and health by
 * hand, then the hero is placed beside it, on top of it or below it. The tests read the health
 * bar, the hero's push-back velocity and whether the foe object still exists. Several tests loop
 * over enemy types with matching field names through dynamic. Calm restores full health and clears
 * invincibility between cases so that a hit in one case cannot mask the next. Foes are destroyed
 * and a frame is stepped before each new case.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Enemies.</summary>
public class EnemyTests : SceneTest
{
    /// <summary>
    /// The rays' mask: walls plus the hero's layer.
    /// </summary>
    int Mask => (1 << Wall) | (1 << hero.layer);

    /// <summary>
    /// Creates a foe of the given component type on the enemy layer, with a box collider and sprite
    /// renderer.
    /// </summary>
    static GameObject Foe(Type type, float x, float y = 0)
    {
        GameObject g = Make(type.Name, x, y, typeof(BoxCollider2D), typeof(SpriteRenderer), type);
        g.layer = LayerMask.NameToLayer("enemy");
        return g;
    }

    /// <summary>
    /// Moves the hero far out of every foe's rays.
    /// </summary>
    void Away() => hero.transform.position = new Vector3(-100, 50, 0);

    /// <summary>
    /// Resets the hero between cases: out of reach, not invincible, bar back to 125, at rest. The
    /// frame stepped at the end applies the reset before the next placement.
    /// </summary>
    void Calm()
    {
        Away();
        manager.soushang = false;
        bar.sizeDelta = new Vector2(125, 20);
        hero.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Engine.Step();
    }

    [Fact]
    public void PatrolsTurnAtWallsButNotAtMarkers()
    {
        Level();
        Away();
        foreach (Type type in new[] { typeof(EnemyMove), typeof(putongguai2) })
            foreach (var (wallName, y, fixedLength, turns) in new[] { ("wall", 0f, false, true), ("Left", 10f, false, false), ("Left", 20f, true, true) })
            {
                GameObject foe = Foe(type, 0, y);
                dynamic patrol = foe.GetComponent(type);
                patrol.speed = 1f; patrol.lenght = 1f; patrol.layer = (LayerMask)Mask; patrol.isguidng = fixedLength;
                Solid(wallName, -2, y, 1, 1);
                Engine.Run(1.5f);
                // A turn shows as direction -1 with the foe still right of -0.6. No turn leaves
                // direction 1 and the foe past that point.
                Assert.Equal(turns ? -1f : 1f, (float)patrol.direction);
                Assert.Equal(turns, foe.transform.position.x > -0.6f);
                Object.Destroy(foe);
                Engine.Step();
            }
    }

    [Fact]
    public void PatrolsHurtOnSideContactAndDieWhenStomped()
    {
        Level();
        foreach (Type type in new[] { typeof(EnemyMove), typeof(putongguai2) })
        {
            Calm();
            GameObject foe = Foe(type, 0, 0);
            dynamic patrol = foe.GetComponent(type);
            // Speed 0 keeps the foe still, so only the hero's placement decides the contact.
            patrol.speed = 0f; patrol.lenght = 0.8f; patrol.x = 0.3f; patrol.layer = (LayerMask)Mask;
            hero.transform.position = new Vector3(-1.2f, 0, 0);
            Engine.Step(2);
            // A hero at -1.2 meets the side rays, and one hit takes the bar from 125 to 100.
            Assert.Equal(100f, bar.sizeDelta.x);

            Calm();
            hero.transform.position = new Vector3(0, 1.2f, 0);
            Engine.Step(2);
            // EnemyMove's top rays hurt like its side rays; only putongguai2 dies when stomped.
            Assert.Equal(type == typeof(putongguai2), !foe);
            Assert.Equal(type == typeof(putongguai2), Velocity.y >= 6.5f);
        }
    }

    [Fact]
    public void ArmouredEnemiesTakeSeveralStomps()
    {
        Level();
        Calm();
        GameObject foe = Foe(typeof(zhuangjia), 0, 0);
        zhuangjia armour = foe.GetComponent<zhuangjia>();
        // xue 1 means one stomp empties its health. The second stomp below then destroys it.
        armour.player = hero; armour.ground = 1 << hero.layer; armour.xue = 1;
        armour.L = -0.3f; armour.R = 0.3f; armour.Hei = 0.5f; armour.chang = 0.5f;
        Engine.Step();
        hero.transform.position = new Vector3(0, 1.2f, 0);
        // The hero stays on top for one frame and is then moved away, so the stomp is counted
        // once.
        Engine.Step();
        Away();
        Engine.Step();
        Assert.Equal(0f, armour.xue);
        // A stomp bounces the hero up at 5.3.
        Assert.Equal(5.3f, Velocity.y, 1);
        // Half a second passes before the next stomp so that the armour can take another hit.
        Engine.Run(0.5f);
        hero.transform.position = new Vector3(0, 1.2f, 0);
        Engine.Step();
        Away();
        Engine.Run(0.3f);
        Assert.False(foe);

        Calm();
        GameObject second = Foe(typeof(zhuangjia1), 20, 0);
        zhuangjia1 blinker = second.GetComponent<zhuangjia1>();
        blinker.ground = 1 << hero.layer; blinker.xue = 2;
        blinker.L = -0.3f; blinker.R = 0.3f; blinker.Hei = 0.5f; blinker.chang = 0.5f;
        Engine.Step();
        hero.transform.position = new Vector3(20, 1.2f, 0);
        // The hero is frozen on top of zhuangjia1 so that it keeps touching it.
        hero.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;
        var seen = new System.Collections.Generic.HashSet<bool>();
        for (int i = 0; i < 20; i++) { Engine.Step(); seen.Add(second.GetComponent<SpriteRenderer>().enabled); }
        Assert.Equal(1f, blinker.xue);
        // While the hero stays on top, the first hit leaves xue at 1 and the sprite blinks, so
        // both enabled values are seen. After 0.2 s more the second hit lands, and the foe is gone
        // 0.3 s later.
        Assert.Equal(2, seen.Count);
        Engine.Run(0.2f);
        Assert.Equal(0f, blinker.xue);
        Engine.Run(0.3f);
        Assert.False(second);
    }

    [Fact]
    public void WalkersJumpersAndTanksHurtFromTheSideAndDieFromAbove()
    {
        Level();
        foreach (Type type in new[] { typeof(emenyMove), typeof(tankMove), typeof(tiaotiao) })
        {
            Calm();
            GameObject foe = Foe(type, 0, 0);
            foe.AddComponent<Rigidbody2D>().gravityScale = 0;
            foe.AddComponent<Animator>();
            dynamic walker = foe.GetComponent(type);
            walker.ground = (LayerMask)(1 << hero.layer);
            walker.L = -0.3f; walker.R = 0.3f; walker.Hei = 0.5f; walker.chang = 1.5f;
            // tiaotiao has no STchang or player. It gets an animator, a one-second interval and a
            // jump force instead.
            if (type != typeof(tiaotiao)) { walker.STchang = 0.2f; walker.player = hero; }
            else { walker.animation = foe.GetComponent<Animator>(); walker.interTime = 1f; walker.tiaoFore = 300f; }
            Engine.Step();
            hero.transform.position = new Vector3(-1.5f, 0.3f, 0);
            Engine.Step(2);
            // Side contact costs one hit, 125 to 100.
            Assert.Equal(100f, bar.sizeDelta.x);

            Calm();
            hero.transform.position = new Vector3(0, 1.5f, 0);
            Engine.Step();
            Away();
            // A stomp from above bounces the hero up at 5.3, and the foe is destroyed within 0.3
            // s.
            Assert.Equal(5.3f, Velocity.y, 1);
            Engine.Run(0.3f);
            Assert.False(foe);
        }
    }

    [Fact]
    public void JumperLandingOnThePlayerWithEitherFootBouncesHimAndGoes()
    {
        Level();
        // The hero goes under the left foot and then under the right foot.
        foreach (float x in new[] { -0.7f, 0.7f })
        {
            Calm();
            GameObject foe = Foe(typeof(tiaotiao), 0, 0);
            foe.AddComponent<Rigidbody2D>().gravityScale = 0;
            tiaotiao jumper = foe.GetComponent<tiaotiao>();
            jumper.ground = 1 << hero.layer;
            jumper.L = -0.3f; jumper.R = 0.3f; jumper.Hei = 0.5f; jumper.chang = 1.5f;
            Engine.Step();
            hero.transform.position = new Vector3(x, -1.5f, 0);
            Engine.Step();
            Away();
            // Being landed on bounces the hero straight up at 5.3 without hurting him: the bar
            // stays at 125.
            Assert.Equal((new Vector2(0, 5.3f), 125f), (Velocity, bar.sizeDelta.x));
            Engine.Run(0.3f);
            Assert.False(foe);
        }
    }

    [Fact]
    public void FixedLengthPatrolsTurnAfterTheirFrameCount()
    {
        Level();
        Away();
        foreach (Type type in new[] { typeof(tankMove), typeof(tiaotiao), typeof(zhuangjia1) })
        {
            dynamic patrol = Foe(type, 0, 0).GetComponent(type);
            patrol.isguidng = true;
            // With juli 10.5, eleven frames pass the frame count, so DirValue turns to 1.
            patrol.juli = 10.5f;
            Engine.Step(11);
            Assert.Equal(1f, (float)patrol.DirValue);
        }
    }

    [Fact]
    public void ArmouredEnemiesTurnFromAWallAndPushThePlayerAwayOnTheirRightSide()
    {
        Level();
        Away();
        // This walker is placed at height 30, away from the foes used later.
        zhuangjia walker = Foe(typeof(zhuangjia), 0, 30).GetComponent<zhuangjia>();
        walker.player = hero; walker.ground = Mask; walker.speed = 1;
        walker.L = -0.3f; walker.R = 0.3f; walker.chang = 1;
        Solid("wall", -2, 30, 1, 1);
        Engine.Run(1.5f);
        // The wall at -2 turns it back, and after 1.5 s it is right of 0.5.
        Assert.True(walker.transform.position.x > 0.5f);

        foreach (Type type in new[] { typeof(zhuangjia), typeof(zhuangjia1) })
        {
            Calm();
            GameObject foe = Foe(type, 0, 0);
            dynamic armour = foe.GetComponent(type);
            armour.ground = (LayerMask)(1 << hero.layer);
            armour.L = -0.3f; armour.R = 0.3f; armour.Hei = 0.5f; armour.chang = 0.5f;
            if (type == typeof(zhuangjia)) armour.player = hero; else armour.STchang = 0.5f;
            Engine.Step();
            // The hero at 0.8 is on the foe's right side and slightly below it.
            hero.transform.position = new Vector3(0.8f, -0.5f, 0);
            Engine.Step();
            // The push sends him right at 3 and up at 5.3.
            Assert.Equal(new Vector2(3, 5.3f), Velocity);
            Object.Destroy(foe);
        }
    }

    [Fact]
    public void JumperJumpsOnItsAnimationEvent()
    {
        Level();
        Away();
        GameObject foe = Foe(typeof(tiaotiao), 0, 0);
        foe.AddComponent<Rigidbody2D>().gravityScale = 0;
        tiaotiao jumper = foe.GetComponent<tiaotiao>();
        jumper.animation = foe.AddComponent<Animator>();
        // direction false and a one-second interval mean the jump trigger is set by 1.1 s.
        jumper.interTime = 1; jumper.tiaoFore = 300; jumper.direction = false;
        Engine.Run(1.1f);
        Assert.Contains("tiao", jumper.animation.triggers);
        // Sending "tiao" stands in for the animation event. It sets velocity (0.4, 6) with
        // tiaoFore 300.
        foe.SendMessage("tiao");
        Assert.Equal(new Vector2(0.4f, 6), foe.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void HammerChargesAtASeenPlayerAndIsStomped()
    {
        Level();
        hero.transform.position = new Vector3(-3, 0, 0);
        GameObject foe = Foe(typeof(Collision), 0, 0);
        foe.GetComponent<Collision>().layer = 1 << hero.layer;
        // The hero at -3 is to the foe's left, in its sight.
        Engine.Step(2);
        float x = foe.transform.position.x;
        Engine.Run(0.5f);
        // The charge covers between 1 and 1.8 units left in half a second.
        Assert.InRange(x - foe.transform.position.x, 1, 1.8f);
        Engine.Run(1.5f);
        x = foe.transform.position.x;

        Away();
        // The hero goes just above the foe's new position so that it is stomped.
        hero.transform.position = new Vector3(foe.transform.position.x - 0.4f, 0.9f, 0);
        Engine.Step(2);
        Assert.False(foe);
        // The stomp removes the foe and bounces the hero up by at least 6.5.
        Assert.True(Velocity.y >= 6.5f);
    }

    [Fact]
    public void SharedStateEnemyTurnsAtWallsAndIsKnockedByThePlayer()
    {
        Level();
        Away();
        // cood, speed and ismove are static and shared by every emeny1, so they are set before the
        // foe is made.
        emeny1.cood = 1; emeny1.speed = 2; emeny1.ismove = true;
        GameObject foe = Foe(typeof(emeny1), 0, 0);
        emeny1 e = foe.GetComponent<emeny1>();
        e.layer = 1 << Wall;
        // qianbody is the front sensor at +0.6 and houbody the back sensor at -0.6. Both are small
        // triggers that move with the foe.
        e.qianbody = Make("qianbody", 0.6f, 0, typeof(BoxCollider2D), typeof(PZQjiance)).transform;
        e.houbody = Make("houbody", -0.6f, 0, typeof(BoxCollider2D), typeof(PZQjiance)).transform;
        foreach (Transform t in new[] { e.qianbody, e.houbody })
        {
            t.SetParent(foe.transform);
            t.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
            t.GetComponent<BoxCollider2D>().isTrigger = true;
        }
        Solid("wall", -1.2f, 0, 1, 1);
        Engine.Step();
        // The wall reaches to -0.7, where the back sensor's edge is, so cood flips to -1 and the
        // foe then moves right past 0.5.
        Assert.Equal(-1, emeny1.cood);
        Engine.Run(0.5f);
        Assert.True(foe.transform.position.x > 0.5f);

        emeny1.cood = 1;
        hero.transform.position = e.qianbody.position + new Vector3(0.5f, 0, 0);
        Engine.Step();
        // The hero at the front sensor knocks the foe: cood -1, speed 6 and movement stopped.
        Assert.Equal((-1, 6f, false), (emeny1.cood, emeny1.speed, emeny1.ismove));
        Engine.Run(1.6f);
        // After 1.6 s it returns to speed 2 and moves again.
        Assert.Equal((2f, true), (emeny1.speed, emeny1.ismove));
    }

    [Fact]
    public void WalkerTakesALifeFromTheOtherController()
    {
        Level();
        Away();
        GameObject other = Make("other", 1.2f, 0, typeof(BoxCollider2D), typeof(player));
        other.layer = hero.layer;
        player p = other.GetComponent<player>();
        // The player component is disabled so that only the walker acts; its lives text still
        // counts.
        p.enabled = false;
        p.text = Make("lives", 0, 0, typeof(Text)).GetComponent<Text>();
        p.text.text = "3";
        GameObject foe = Foe(typeof(enemy), 0, 0);
        enemy walker = foe.GetComponent<enemy>();
        walker.play = other; walker.layer = Mask;
        Engine.Step();
        // The walker takes one life from player: "3" becomes "2".
        Assert.Equal("2", p.text.text);

        Object.Destroy(other);
        walker.play = hero;
        Solid("wall", -1.8f, 0, 1, 1);
        float least = 0;
        for (int i = 0; i < 25; i++) { Engine.Step(); least = Math.Min(least, foe.transform.position.x); }
        // The left ray sees the wall before the walker's body reaches it.
        Assert.True(least > -0.8f);
        float x = foe.transform.position.x;
        Engine.Run(0.2f);
        // After reaching the wall the walker turns and moves right.
        Assert.True(foe.transform.position.x > x);
    }

    [Fact]
    public void ChasersWalkTowardAPlayerOnTheirLevelAndTurnOnBricks()
    {
        Level();
        foreach (Type type in new[] { typeof(TraceEmeny), typeof(TraceEmeny1) })
        {
            // Each type is tested at its own height, so the first case cannot affect the second.
            float y = type == typeof(TraceEmeny) ? 0 : 10;
            hero.transform.position = new Vector3(3, y, 0);
            GameObject foe = Foe(type, 0, y);
            dynamic chaser = foe.GetComponent(type);
            chaser.player = hero; chaser.speed = 1f; chaser.ground = (LayerMask)Mask;
            Engine.Run(0.5f);
            // A hero 3 units right on the same level draws the chaser past 0.3 in half a second.
            Assert.True(foe.transform.position.x > 0.3f);

            Away();
            // A Brick-tagged block 1.5 ahead turns it: direction becomes true.
            Solid("Brick", foe.transform.position.x + 1.5f, y, 1, 1).tag = "Brick";
            Engine.Run(1.5f);
            Assert.True((bool)chaser.direction);
            Object.Destroy(foe);
            Engine.Step();
        }
    }

    [Fact]
    public void FlyerClosesInFallsOnContactAndExplodes()
    {
        Level();
        GameObject flyer = Make("feixing", 5, 0, typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(Animator), typeof(feixing));
        flyer.GetComponent<BoxCollider2D>().isTrigger = true;
        flyer.GetComponent<feixing>().boom = Engine.Prefab("boom");
        Engine.Run(0.5f);
        // In half a second the flyer closes from 5 to about 3.5 without flipping.
        Assert.InRange(flyer.transform.position.x, 3.4f, 3.6f);
        Assert.True(flyer.GetComponent<SpriteRenderer>().flipY == false);
        Engine.Run(1);
        Assert.Equal(100f, bar.sizeDelta.x);
        Assert.NotNull(flyer.GetComponent<Rigidbody2D>());
        // Contact costs a hit (125 to 100). The flyer then gains a Rigidbody2D to fall and stops
        // animating.
        Assert.False(flyer.GetComponent<Animator>().enabled);
        Engine.Run(3);
        Assert.False(flyer);
        // Three seconds later it is gone and a boom clone has been spawned.
        Assert.True(GameObject.Find("boom(Clone)"));
    }
}
