/*
 * Checks platforms and mechanism scripts by placing them, running the engine for set times and
 * comparing positions, velocities, angles and flags against expected values. Lift builds the lever
 * platform used by the first two tests and resets its static move and dir first, because those
 * statics carry over between tests. The Near comparer lets a pair of floats be compared within one
 * tolerance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Moving platforms and mechanisms.</summary>
public class MechanismTests : SceneTest
{
    /// <summary>
    /// Builds a 2 by 0.8 trigger platform with a prompt object, a button and a player layer mask.
    /// Its two sprites are named up and down so the tests can tell which one is shown.
    /// </summary>
    pingtai_Contorl Lift(out Button b)
    {
        pingtai_Contorl.move = false;
        pingtai_Contorl.dir = 1;
        GameObject lift = Make("pingtai", 0, 0, typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(AudioSource), typeof(pingtai_Contorl));
        lift.GetComponent<BoxCollider2D>().isTrigger = true;
        lift.GetComponent<BoxCollider2D>().size = new Vector2(2, 0.8f);
        pingtai_Contorl control = lift.GetComponent<pingtai_Contorl>();
        control.game = Make("prompt");
        control.B = b = Make("B", 0, 0, typeof(Button)).GetComponent<Button>();
        control.layer = 1 << LayerMask.NameToLayer("player");
        control.image_up = new Sprite { name = "up" };
        control.image_down = new Sprite { name = "down" };
        return control;
    }

    [Fact]
    public void LeverPlatformStartsOnBStopsAtItsStopsAndRestarts()
    {
        GameObject p = Player(0, 0);
        pingtai_Contorl lift = Lift(out Button b);
        GameObject bottom = Make("pingtaidibu", 0, 0.3f, typeof(BoxCollider2D));
        bottom.GetComponent<BoxCollider2D>().size = new Vector2(1, 0.2f);
        bottom.transform.SetParent(lift.transform);
        // The upper stop at y 4 gets the player's layer as its mask; the lower stop added later
        // keeps its default.
        GameObject top = Make("top", 0, 4, typeof(BoxCollider2D), typeof(stop));
        top.GetComponent<BoxCollider2D>().isTrigger = true;
        top.GetComponent<stop>().layer = 1 << p.layer;
        Engine.Step(2);
        Assert.True(lift.game.activeSelf);

        b.onClick.Invoke();
        Engine.Step();
        Assert.Equal("up", lift.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(pingtai_Contorl.move);
        Assert.False(lift.game.activeSelf);
        // The player is moved away so the lift runs on its own. Within 3 s it stops between 2.5
        // and 3.5 with dir flipped to -1, and it stays there.
        p.transform.position = new Vector3(20, 0, 0);
        Engine.Run(3);
        Assert.Equal((false, -1), (pingtai_Contorl.move, pingtai_Contorl.dir));
        float stopped = lift.transform.position.y;
        Assert.InRange(stopped, 2.5f, 3.5f);
        Engine.Run(0.5f);
        Assert.Equal(stopped, lift.transform.position.y);

        GameObject down = Make("down", 0, -2, typeof(BoxCollider2D), typeof(stop));
        down.GetComponent<BoxCollider2D>().isTrigger = true;
        // Standing the player at y 4.75, on the stopped lift, restarts it without the button. The
        // lift then travels down and stops near the lower stop with dir back at 1.
        p.transform.position = new Vector3(0, 4.75f, 0);
        Engine.Step();
        Assert.True(pingtai_Contorl.move);
        p.transform.position = new Vector3(20, 0, 0);
        Engine.Run(4);
        Assert.Equal((false, 1), (pingtai_Contorl.move, pingtai_Contorl.dir));
        Assert.InRange(lift.transform.position.y, -1.6f, -0.5f);
    }

    [Fact]
    public void LiftShowsItsPromptWhileItsRaySeesThePlayerAndStartsWithItsSound()
    {
        pingtai_Contorl lift = Lift(out Button b);
        // The player stands 1.1 below the lift, where the lift's ray is expected to find him.
        Player(0, -1.1f);
        Engine.Step(2);
        Assert.True(lift.game.activeSelf);
        b.onClick.Invoke();
        Assert.True(lift.GetComponent<AudioSource>().isPlaying);
        Engine.Run(0.5f);
        // After 0.5 s of travel the lift sits between 0.6 and 0.8, which is about 1.2 to 1.6 units
        // per second.
        Assert.InRange(lift.transform.position.y, 0.6f, 0.8f);
        Assert.False(lift.game.activeSelf);
    }

    [Fact]
    public void MoversGoAndTurnAsTheirFieldsSay()
    {
        // Each mover gets its own row, 10 units apart. With zhenFu 2 and HZ 0.5, bob, Now and tiao
        // must each be 2 above their start after 1 s.
        MOVE_cilun cilun = Make("MOVE_cilun", 0, 0, typeof(MOVE_cilun)).GetComponent<MOVE_cilun>();
        cilun.juli = 10;
        MOVE_cilun bob = Make("MOVE_cilun2", 0, 10, typeof(MOVE_cilun)).GetComponent<MOVE_cilun>();
        bob.gongxie = true; bob.zhenFu = 2; bob.HZ = 0.5f;
        Now now = Make("Now", 0, 20, typeof(Now)).GetComponent<Now>();
        now.zhenFu = 2; now.HZ = 0.5f;
        tiao t = Make("tiao", 0, 30, typeof(tiao)).GetComponent<tiao>();
        t.zhenFu = 2; t.HZ = 0.5f;
        RepeBrick brick = Make("RepeBrick", 0, 40, typeof(RepeBrick)).GetComponent<RepeBrick>();
        brick.speed = 2;
        GameObject platform = Make("Yidong_pingtai", 0, 50, typeof(BoxCollider2D), typeof(Yidong_pingtai));
        GameObject mover = Make("pz", 0, 60, typeof(BoxCollider2D), typeof(pz));
        // Trigger walls tagged wall sit at x -2 on the rows of the last two objects, and both
        // objects must end to the right of -1.5.
        foreach (float y in new[] { 50f, 60f })
        {
            GameObject wall = Solid("wall", -2, y, 1, 1);
            wall.tag = "wall";
            wall.GetComponent<BoxCollider2D>().isTrigger = true;
        }

        // cilun with juli 10 is near x 5 after 1 s and back near 0 after 2 s. The brick at speed 2
        // reaches x -2.
        Engine.Run(1);
        Assert.InRange(cilun.transform.position.x, 4.8f, 5.1f);
        Assert.Equal(12f, bob.transform.position.y, 1);
        Assert.Equal((22f, 32f), (now.transform.position.y, t.transform.position.y), new Near(0.1f));
        Assert.Equal(-2f, brick.transform.position.x, 1);
        Engine.Run(1);
        Assert.InRange(cilun.transform.position.x, -0.2f, 0.3f);
        Assert.True(platform.transform.position.x > -1.5f && mover.transform.position.x > -1.5f);
    }

    [Fact]
    public void PushersReverseAtTheirStops()
    {
        GameObject pusher = Make("左右碰", 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(左右碰));
        pusher.GetComponent<Rigidbody2D>().gravityScale = 0;
        pusher.GetComponent<左右碰>().speed = 2;
        GameObject missile = Make("t_z导弹", 0, 10, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(t_z导弹));
        missile.GetComponent<Rigidbody2D>().gravityScale = 0;
        missile.GetComponent<t_z导弹>().speed = 2;
        missile.GetComponent<t_z导弹>().chuftime = 1;
        // Each row has stops at x -2 and x 3. By 3 s the pusher has reversed to -2, while the
        // missile is still at rest at 1 s and moving by 2 s.
        foreach (float y in new[] { 0f, 10f }) { Solid("DB-left", -2, y, 1, 1); Solid("DB-right", 3, y, 1, 1); }

        Engine.Run(1);
        Assert.Equal(new Vector2(2, 0), pusher.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(Vector2.zero, missile.GetComponent<Rigidbody2D>().velocity);
        Engine.Run(1);
        Assert.Equal(new Vector2(2, 0), missile.GetComponent<Rigidbody2D>().velocity);
        Engine.Run(1);
        Assert.Equal(new Vector2(-2, 0), pusher.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void SpinnersTurn()
    {
        var spinners = new (Type type, Action<GameObject> setup, float degrees)[]
        {
            (typeof(wheel), g => { }, 25), (typeof(ziwheel), g => { }, -25), (typeof(Hammer), g => { }, -40),
            (typeof(自旋转), g => g.GetComponent<自旋转>().speed = 30, -30), (typeof(齿轮), g => g.GetComponent<齿轮>().speed = 30, -30),
        };
        var objects = new GameObject[spinners.Length];
        // Spinners stand 10 units apart so they do not overlap.
        for (int i = 0; i < spinners.Length; i++)
        {
            objects[i] = Make(spinners[i].type.Name, 10 * i, 0, spinners[i].type);
            spinners[i].setup(objects[i]);
        }
        GameObject jet = Make("penqidonghua", 100, 0, typeof(penqidonghua));
        Engine.Run(1);
        // eulerAngles.z lies between 0 and 360, so negative expectations are wrapped first: -25
        // becomes 335. Precision 0 compares whole degrees.
        for (int i = 0; i < spinners.Length; i++)
            Assert.Equal((spinners[i].degrees + 360) % 360, objects[i].transform.eulerAngles.z, 0);
        Assert.Equal(75f, jet.transform.eulerAngles.y, 0);
    }

    [Fact]
    public void GlassLightsAndAnimationPause()
    {
        GameObject glass = Make("玻璃罩打开", 0, 14, typeof(玻璃罩打开));
        glass.GetComponent<玻璃罩打开>().layer = 1 << LayerMask.NameToLayer("player");
        Engine.Step();
        Assert.Equal(Vector3.one, glass.transform.localScale);
        Player(-0.3f, 0);
        Engine.Step();
        // Without the player the glass keeps scale 1. Once the player stands 14 below it and 0.3
        // to the left, localScale.y becomes 217.
        Assert.Equal(217f, glass.transform.localScale.y);

        dengguang lights = Make("dengguang", 0, 0, typeof(dengguang)).GetComponent<dengguang>();
        lights.h = Make("h");
        lights.l = Make("l");
        // Counts how often h.activeSelf changes over 1200 frames, starting from true. The test
        // expects 19 changes, ending with h inactive and l active.
        int swaps = 0;
        bool last = true;
        for (int i = 0; i < 1200; i++)
        {
            Engine.Step();
            if (lights.h.activeSelf != last) { swaps++; last = lights.h.activeSelf; }
        }
        Assert.Equal((19, false, true), (swaps, lights.h.activeSelf, lights.l.activeSelf));

        donghuashijian pause = Make("donghuashijian", 0, 0, typeof(Animator), typeof(donghuashijian)).GetComponent<donghuashijian>();
        pause.animator = pause.GetComponent<Animator>();
        // SendMessage calls the component's go method by name, which must set the animator's speed
        // to 0.
        pause.SendMessage("go");
        Assert.Equal(0f, pause.animator.speed);
    }

    /// <summary>
    /// Treats two float pairs as equal when both components differ by less than the tolerance.
    /// GetHashCode returns 0 for every pair, so pairs that are equal within tolerance never hash
    /// apart.
    /// </summary>
    sealed class Near : System.Collections.Generic.IEqualityComparer<(float, float)>
    {
        readonly float tolerance;
        public Near(float tolerance) { this.tolerance = tolerance; }
        public bool Equals((float, float) a, (float, float) b) => Math.Abs(a.Item1 - b.Item1) < tolerance && Math.Abs(a.Item2 - b.Item2) < tolerance;
        public int GetHashCode((float, float) a) => 0;
    }
}
