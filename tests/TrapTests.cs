/*
 * Checks the hazard, launcher and platform scripts in a started level, where the player has no
 * gravity and the health bar is 125 wide. Trap gives a scripted object a box collider, as a
 * trigger or a solid. Damage is read from the bar's width. Hurts puts the player on a trap for two
 * frames and records whether the width fell below 125. It then refills the bar, clears
 * manager.soushang and parks the player at x -100, so each trap is judged from the same state.
 * Engine.Run counts game seconds and Engine.Step counts frames.
 */
using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Traps.</summary>
public class TrapTests : SceneTest
{
    static GameObject Trap(string name, float x, float y, bool trigger, params Type[] types)
    {
        // If one of the listed types already brought a box collider, that collider is used;
        // otherwise one is added. Its size stays at the default 1 by 1.
        GameObject g = Make(name, x, y, types);
        (g.GetComponent<BoxCollider2D>() ?? g.AddComponent<BoxCollider2D>()).isTrigger = trigger;
        return g;
    }

    /// <summary>Puts the player on the trap for two frames; tells whether the bar lost a hit, then heals.</summary>
    bool Hurts(GameObject trap)
    {
        hero.transform.position = trap.transform.position;
        // Two frames let the contact register and the damage apply.
        Engine.Step(2);
        bool hurt = bar.sizeDelta.x < 125;
        bar.sizeDelta = new Vector2(125, 20);
        // soushang is cleared together with the bar, so each call starts from the same manager
        // state.
        manager.soushang = false;
        // The player leaves the trap and one frame is stepped, so he is out of the trigger before
        // the next trap is placed.
        hero.transform.position = new Vector3(-100, 0, 0);
        Engine.Step();
        return hurt;
    }

    [Fact]
    public void HazardsHurtThePlayer()
    {
        Level();
        // Parked far left so that building the traps never touches him.
        hero.transform.position = new Vector3(-100, 0, 0);
        // With gravity 0 this xialuo stays still. The test expects it to do no harm and its xialuo
        // to be gone after contact.
        GameObject fall = Trap("xialuo", 20, 0, true, typeof(Rigidbody2D), typeof(xialuo));
        fall.GetComponent<Rigidbody2D>().gravityScale = 0;
        Engine.Step();

        Assert.True(Hurts(Trap("baichui", 0, 0, true, typeof(baichui))));
        Assert.True(Hurts(Trap("jiguangzi", 10, 0, true, typeof(jiguangzi))));
        GameObject gear = Trap("齿轮", 30, 0, true, typeof(齿轮));
        // With moshi 1 the gear is expected to cost one hit. With moshi 0, in KillersEmptyTheBar,
        // it empties the bar.
        gear.GetComponent<齿轮>().moshi = 1;
        Assert.True(Hurts(gear));
        Assert.False(Hurts(fall));
        Assert.Null(fall.GetComponent<xialuo>());
        // This xialuo keeps its default gravity, and after five frames of falling it is expected
        // to hurt.
        GameObject falling = Trap("xialuo2", 40, 0, true, typeof(Rigidbody2D), typeof(xialuo));
        Engine.Step(5);
        Assert.True(Hurts(falling));
        Assert.True(Hurts(Trap("刺", 50, 0, true, typeof(Rigidbody2D), typeof(刺))));

        GameObject wheel = Trap("转轮", 60, 0, true, typeof(转轮));
        // With juli at 1000, the wheel is expected to keep rising for five frames after the hit.
        wheel.GetComponent<转轮>().juli = 1000;
        Assert.True(Hurts(wheel));
        Vector3 before = wheel.transform.position;
        Engine.Step(5);
        Assert.True(wheel.transform.position.y > before.y);
        // A plain trigger with no script at the wheel's position. After touching it, the wheel is
        // expected to move down.
        Trap("other", wheel.transform.position.x, wheel.transform.position.y, true);
        Engine.Step();
        before = wheel.transform.position;
        Engine.Step(5);
        Assert.True(wheel.transform.position.y < before.y);
    }

    [Fact]
    public void SpikeMovesBetweenItsStopsAndPauses()
    {
        Level();
        GameObject spike = Trap("刺", 0, 5, true, typeof(Rigidbody2D), typeof(刺));
        spike.GetComponent<Rigidbody2D>().gravityScale = 0;
        // At speed 2 the spike covers about 1 unit in 0.5 s, so from y 5 it lies between 5.1 and
        // 6.2. By 1 s it has reached the DB-up trigger at y 7 and stands still.
        spike.GetComponent<刺>().speed = 2;
        spike.GetComponent<刺>().chuftime = 1;
        // DB-up and DB-down are plain triggers found by their names. The spike is expected to stop
        // at each and then, after its chuftime pause, turn back.
        Trap("DB-up", 0, 7, true);
        Trap("DB-down", 0, 3, true);
        Engine.Run(0.5f);
        Assert.InRange(spike.transform.position.y, 5.1f, 6.2f);
        Engine.Run(0.5f);
        float top = spike.transform.position.y;
        Assert.Equal(Vector2.zero, spike.GetComponent<Rigidbody2D>().velocity);
        Engine.Run(1.2f);
        Assert.True(spike.transform.position.y < top);
        Engine.Run(0.6f);
        Assert.Equal(Vector2.zero, spike.GetComponent<Rigidbody2D>().velocity);
        Assert.True(spike.transform.position.y < 5);
    }

    [Fact]
    public void KillersEmptyTheBar()
    {
        Level();
        hero.transform.position = new Vector3(-100, 0, 0);
        GameObject gear = Trap("齿轮", 0, 0, true, typeof(齿轮));
        gear.GetComponent<齿轮>().moshi = 0;
        // Speed 90 turns the gear visibly within one frame.
        gear.GetComponent<齿轮>().speed = 90;
        Engine.Step();
        Assert.NotEqual(0f, gear.transform.eulerAngles.z);
        hero.transform.position = Vector3.zero;
        Engine.Step();
        // On contact the test expects Time.timeScale at 0.1. After Run(1) the bar is at 0 and
        // timeScale is back at 1.
        Assert.Equal(0.1f, Time.timeScale);
        Engine.Run(1);
        Assert.Equal((0f, 1f), (bar.sizeDelta.x, Time.timeScale));

        bar.sizeDelta = new Vector2(125, 20);
        Trap("死亡边界", 10, 0, true, typeof(死亡边界));
        // Stepped once so the boundary is in the scene before the player enters it.
        Engine.Step();
        hero.transform.position = new Vector3(10, 0, 0);
        Engine.Step();
        Assert.Equal(0f, bar.sizeDelta.x);
    }

    [Fact]
    public void AbyssKillsOnItsSecondHitAndMarksTheRevive()
    {
        Level();
        // Both are statics that outlive a test, so they are reset.
        深渊.dead = 0;
        GameOver.isshenyuan = false;
        // The abyss finds the player through its layer mask. It leaves the bar full on the first
        // frame and empties it on the second, sets GameOver.isshenyuan and sets the player's
        // velocity to (3, 5.3).
        Make("深渊", -5, 0, typeof(深渊)).GetComponent<深渊>().layer = 1 << hero.layer;
        Engine.Step();
        Assert.Equal(125f, bar.sizeDelta.x);
        Engine.Step();
        Assert.Equal(0f, bar.sizeDelta.x);
        Assert.True(GameOver.isshenyuan);
        Assert.Equal(new Vector2(3, 5.3f), Velocity);
    }

    [Fact]
    public void ShellsFlyHurtOnContactAndExpire()
    {
        Level();
        hero.transform.position = new Vector3(-100, 0, 0);
        // Each shell type reads its own static dir. 子弹 flies toward +x, 子弹_坦克 toward -x, and
        // 子弹_特殊t, whose dir is not set here, is also expected to fly toward -x.
        子弹.dir = 1;
        子弹_坦克.dir = -1;
        GameObject shell = Trap("子弹", 0, 0, false, typeof(Rigidbody2D), typeof(子弹));
        GameObject tank = Trap("子弹_坦克", 0, 5, false, typeof(Rigidbody2D), typeof(子弹_坦克));
        GameObject special = Trap("子弹_特殊t", 0, 10, false, typeof(Rigidbody2D), typeof(子弹_特殊t));
        foreach (GameObject g in new[] { shell, tank, special }) g.GetComponent<Rigidbody2D>().gravityScale = 0;
        Engine.Run(1);
        // After 1 s each shell has moved 7.47 units from x 0. Close compares each coordinate
        // within 0.01.
        Assert.Equal((7.47f, -7.47f, -7.47f), (shell.transform.position.x, tank.transform.position.x, special.transform.position.x), new Close());
        Engine.Run(2.6f);
        // By 3.6 s every shell has destroyed itself. The || chain uses Unity's bool conversion, so
        // it is false only when all three are gone.
        Assert.False(shell || tank || special);

        foreach (Type type in new[] { typeof(子弹), typeof(子弹_坦克), typeof(子弹_特殊t) })
        {
            // The collider is solid, so the player meets the shell as a collision. Each type is
            // expected to hurt him and then be destroyed.
            GameObject g = Trap(type.Name, 0, 0, false, typeof(Rigidbody2D), type);
            g.GetComponent<Rigidbody2D>().gravityScale = 0;
            Engine.Step();
            Assert.True(Hurts(g));
            Assert.False(g);
        }
    }

    [Fact]
    public void ShellLaunchesAPlayerStandingOnIt()
    {
        Level();
        子弹.dir = 1;
        GameObject shell = Trap("子弹", 0, -1, true, typeof(子弹));
        子弹 s = shell.GetComponent<子弹>();
        // With ground set to the player's layer, the test expects the shell at y -1 to launch the
        // player at the origin to a y velocity of at least 20 within two frames and then destroy
        // itself.
        s.ground = 1 << hero.layer; s.chang = 0.5f; s.Hei = 0.3f; s.L = -0.2f; s.R = 0.2f; s.speed = 0;
        Engine.Step(2);
        Assert.True(Velocity.y >= 20);
        Assert.False(shell);
    }

    /// <summary>
    /// Compares float triples within 0.01 per item. GetHashCode is constant, so hashing never
    /// separates triples that Equals treats as equal.
    /// </summary>
    sealed class Close : System.Collections.Generic.IEqualityComparer<(float, float, float)>
    {
        public bool Equals((float, float, float) a, (float, float, float) b) =>
            Math.Abs(a.Item1 - b.Item1) < 0.01f && Math.Abs(a.Item2 - b.Item2) < 0.01f && Math.Abs(a.Item3 - b.Item3) < 0.01f;
        public int GetHashCode((float, float, float) a) => 0;
    }

    [Fact]
    public void LaunchersFireOnTheirSideAndTimers()
    {
        Level();
        GameObject shell = Engine.Prefab("shell");
        子弹反射器 reflector = Make("reflector", 0, 0, typeof(AudioSource), typeof(子弹反射器)).GetComponent<子弹反射器>();
        // zidanDir -1: DHfashe is expected to place the shell at x -2, two units left of the
        // reflector, copy the direction into 子弹.dir and play the AudioSource.
        reflector.zidan = shell; reflector.zidanDir = -1;
        Engine.Step();
        reflector.DHfashe();
        Assert.Equal(-2f, GameObject.Find("shell(Clone)").transform.position.x);
        Assert.Equal(-1, 子弹.dir);
        Assert.True(reflector.GetComponent<AudioSource>().isPlaying);
        // Count renames the clone so the next Find only sees new shells.
        Count("shell(Clone)");

        Tank子弹 tank = Make("tank", 0, 10, typeof(SpriteRenderer), typeof(Tank子弹)).GetComponent<Tank子弹>();
        tank.zidan = shell;
        // With flipX set, the tank fires at x -2 and sets 子弹_坦克.dir to 1. A count of 2 after 2.1 s
        // more means it fired again within that time.
        tank.GetComponent<SpriteRenderer>().flipX = true;
        Engine.Step();
        Assert.Equal((-2f, 1), (GameObject.Find("shell(Clone)").transform.position.x, 子弹_坦克.dir));
        Engine.Run(2.1f);
        Assert.Equal(2, Count("shell(Clone)"));

        // Removed so it stops firing during the battery checks.
        Destroy(tank.gameObject);
        battery battery = Make("battery", 0, 20, typeof(battery)).GetComponent<battery>();
        battery.zi = Engine.Prefab("zi", typeof(zibattery));
        // After 3.05 s a zi clone is expected between x -3.1 and -3, at y 19.5, half a unit below
        // the battery.
        Engine.Run(3.05f);
        GameObject zi = GameObject.Find("zi(Clone)");
        Assert.InRange(zi.transform.position.x, -3.1f, -3f);
        Assert.Equal(19.5f, zi.transform.position.y);

        daodanfashe launcher = Make("daodanfashe", 50, 30, typeof(daodanfashe)).GetComponent<daodanfashe>();
        launcher.zi = Engine.Prefab("missile");
        // With the player 50 units away, 4 s pass with no missile. At x 48, two units from the
        // launcher, one appears within 3.1 s.
        Engine.Run(4);
        Assert.False(GameObject.Find("missile(Clone)"));
        hero.transform.position = new Vector3(48, 0, 0);
        Engine.Run(3.1f);
        Assert.True(GameObject.Find("missile(Clone)"));
    }

    static void Destroy(GameObject g) => Object.Destroy(g);

    [Fact]
    public void HomingMissilesCloseInAndExplode()
    {
        Level();
        GameObject boom = Engine.Prefab("boom");
        GameObject homing = Trap("zuiz", 5, 5, true, typeof(zuiz));
        homing.GetComponent<zuiz>().boom = boom;
        Engine.Step();
        // Distance taken after one step. It must shrink over the next ten frames.
        float before = (homing.transform.position - hero.transform.position).magnitude;
        Engine.Step(10);
        Assert.True((homing.transform.position - hero.transform.position).magnitude < before);
        // Within 3 s the missile reaches the player, is destroyed, leaves a boom clone and costs
        // the bar 25 of its 125 width.
        Engine.Run(3);
        Assert.False(homing);
        Assert.True(GameObject.Find("boom(Clone)"));
        Assert.Equal(100f, bar.sizeDelta.x);

        hero.transform.position = Vector3.zero;
        hero.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        // Both ZhuizongDaodan start 20 below the player, at x 5 and x 40. Only the near one moves:
        // it rises about 2 units in the first second while the far one stays at y -20, and by 2.5
        // s it has drifted to x below 5.
        GameObject missile = Trap("ZhuizongDaodan", 5, -20, true, typeof(ZhuizongDaodan));
        GameObject far = Trap("ZhuizongDaodan", 40, -20, true, typeof(ZhuizongDaodan));
        missile.GetComponent<ZhuizongDaodan>().boom = far.GetComponent<ZhuizongDaodan>().boom = boom;
        Engine.Run(1);
        Assert.InRange(missile.transform.position.y, -18.1f, -17.9f);
        Assert.Equal(-20f, far.transform.position.y);
        Engine.Run(1.5f);
        Assert.True(missile.transform.position.x < 5);

        // A trigger that is not the player blows the missile up without hurting him.
        manager.soushang = false;
        bar.sizeDelta = new Vector2(125, 20);
        // Earlier boom clones are renamed so the count below covers only this explosion.
        Count("boom(Clone)");
        Trap("pickup", 40, -20, true);
        Engine.Step(2);
        Assert.False(far);
        Assert.Equal(1, Count("boom(Clone)"));
        Assert.Equal(125f, bar.sizeDelta.x);
    }

    [Fact]
    public void HeavyHammerDropsPausesRisesSlowerAndRepeats()
    {
        Level();
        GameObject holder = Make("holder", 30, 10);
        // Parented to a holder at the same spot. ground at y 5 and top at y 13 are plain triggers
        // it is expected to stop at.
        GameObject hammer = Trap("ziHeavyhammer", 30, 10, true, typeof(ziHeavyhammer));
        hammer.transform.SetParent(holder.transform);
        Trap("ground", 30, 5, true);
        Trap("top", 30, 13, true);
        Engine.Run(0.5f);
        // The test expects a drop to between 5 and 6.1 within 0.5 s and a 2.5 s rest. A rise of
        // only 1.5 to 4.1 units follows in the next second, above y 11 by 3.5 s later, then the
        // drop and the whole cycle repeat.
        float stop = hammer.transform.position.y;
        Assert.InRange(stop, 5, 6.1f);
        Engine.Run(2.5f);
        Assert.Equal(stop, hammer.transform.position.y);
        Engine.Run(1);
        Assert.InRange(hammer.transform.position.y - stop, 1.5f, 4.1f);
        Engine.Run(3.5f);
        Assert.True(hammer.transform.position.y > 11);
        Engine.Run(1);
        Assert.True(hammer.transform.position.y < 11);
        Engine.Run(2.5f);
        Assert.InRange(hammer.transform.position.y, 5, 6.1f);
        Engine.Run(4);
        Assert.True(hammer.transform.position.y > 11);
        Engine.Run(1.5f);
        Assert.True(hammer.transform.position.y < 11);
    }

    [Fact]
    public void PlatformsFallBounceAndFade()
    {
        Level();
        // Gravity on so the player rests on the pit. The pit's top at -1.15 + 0.5 = -0.65 meets
        // the player's bottom at 0 - 0.65.
        hero.GetComponent<Rigidbody2D>().gravityScale = 1;
        GameObject pit = Trap("FallPit", 0, -1.15f, false, typeof(Rigidbody2D), typeof(FallPit));
        pit.GetComponent<Rigidbody2D>().gravityScale = 0;
        pit.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
        Engine.Run(0.4f);
        // For 0.4 s neither moves. By 0.7 s the pit has started falling, and by 1.4 s it is
        // destroyed.
        Assert.Equal(-1.15f, pit.transform.position.y, 3);
        Assert.Equal(0f, hero.transform.position.y, 3);
        Engine.Run(0.3f);
        Assert.True(pit.transform.position.y < -1.16f);
        Engine.Run(0.7f);
        Assert.False(pit);

        hero.GetComponent<Rigidbody2D>().gravityScale = 0;
        hero.transform.position = new Vector3(20, 0, 0);
        GameObject bounce = Trap("bouncePit", 20, -1, false, typeof(bouncePit));
        // Standing on it, the player is expected to have a velocity of exactly (0, 12).
        bounce.GetComponent<bouncePit>().foce = 12;
        Engine.Step(2);
        Assert.Equal(new Vector2(0, 12), Velocity);

        GameObject fading = Make("yinxingfangkuai", 50, 50, typeof(yinxingfangkuai));
        yinxingfangkuai y = fading.GetComponent<yinxingfangkuai>();
        // The block under it is expected to turn fully transparent with its collider off after 3.1
        // s, and back to opaque with its collider on after another 3.1 s.
        y.color = new Color(1, 1, 1, 0);
        y.color2 = Color.white;
        GameObject block = Trap("block", 50, 50, false, typeof(SpriteRenderer));
        block.transform.SetParent(fading.transform);
        Engine.Run(3.1f);
        Assert.Equal((0f, false), (block.GetComponent<SpriteRenderer>().color.a, block.GetComponent<BoxCollider2D>().enabled));
        Engine.Run(3.1f);
        Assert.Equal((1f, true), (block.GetComponent<SpriteRenderer>().color.a, block.GetComponent<BoxCollider2D>().enabled));
    }

    [Fact]
    public void BoxDropperConveyorAndChase()
    {
        Level();
        // Statics that outlive a test, reset before use.
        投掷方块.statics = false;
        追组开始.zuizhu = false;
        投掷方块 thrower = Make("投掷方块", 0, 20, typeof(投掷方块)).GetComponent<投掷方块>();
        thrower.fangkuai = Engine.Prefab("fangkuai");
        // Below the player and on his layer. Within 3.1 s the thrower is expected to set
        // 投掷方块.statics and drop exactly one fangkuai clone.
        Make("方块开始点", 0, -5, typeof(方块开始点)).GetComponent<方块开始点>().layer = 1 << hero.layer;
        Engine.Run(3.1f);
        Assert.True(投掷方块.statics);
        Assert.Equal(1, Count("fangkuai(Clone)"));

        GameObject box = Trap("box", 10, 30, false);
        box.tag = "Box";
        box.layer = 8;
        // The destroy point sits 0.65 above the box on layer 8 and is expected to remove it. Over
        // 50 frames the zhuanlun is expected to carry the trigger above it about 1.5 units toward
        // -x, from 40 to about 38.5.
        Make("方块销毁点", 0, 30.65f, typeof(方块销毁点)).GetComponent<方块销毁点>().layer = 1 << 8;
        GameObject carried = Trap("carried", 40, 30.4f, true);
        carried.layer = 8;
        Make("zhuanlun", 40, 30, typeof(zhuanlun)).GetComponent<zhuanlun>().layer = 1 << 8;
        Engine.Step(50);
        Assert.False(box);
        Assert.InRange(carried.transform.position.x, 38.4f, 38.6f);

        GameObject chaser = Make("齿轮追逐", 100, 0, typeof(齿轮追逐));
        chaser.SetActive(false);
        // The player at the origin is inside this trigger, so within two frames the chaser is
        // expected to be active and 追组开始.zuizhu to be set. The chaser then moves 5 units toward -x
        // in 1 s.
        Trap("追组开始", 0, 0, true, typeof(追组开始)).GetComponent<追组开始>().gameObject = chaser;
        Engine.Step(2);
        Assert.True(追组开始.zuizhu && chaser.activeSelf);
        Engine.Run(1);
        Assert.InRange(chaser.transform.position.x, 94.9f, 95.1f);
    }

    [Fact]
    public void LasersCycleTheirBeams()
    {
        GameObject laser = Make("jiguang", 0, 0, typeof(SpriteRenderer), typeof(jiguang));
        GameObject row = Make("row");
        row.transform.SetParent(laser.transform);
        GameObject beam = Make("beam");
        beam.transform.SetParent(row.transform);
        jiguang j = laser.GetComponent<jiguang>();
        j.sp = new Sprite { name = "sp" };
        j.sp2 = new Sprite { name = "sp2" };
        // The beam, a grandchild of the laser, is expected to be on at 2.9 s and off by 3.1 s.
        Engine.Run(2.9f);
        Assert.True(beam.activeSelf);
        Engine.Run(0.2f);
        Assert.False(beam.activeSelf);
        // The beam came back at 4 s and its warning flash of 0.6 s ran once.
        Engine.Run(1.58f);
        Assert.True(beam.activeSelf);
        // After the flash the renderer shows sp again, and the beam is still on at 6.1 s.
        Assert.Same(j.sp, laser.GetComponent<SpriteRenderer>().sprite);
        Engine.Run(1.42f);
        Assert.True(beam.activeSelf);
    }
}
