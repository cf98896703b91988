/*
 * Plays through two special endings. In the escape pod test, a PassSpace trigger takes over the
 * player: it disables his controller, walks him into the pod, lowers the door and then lifts the
 * pod with the flame shown. The checks are taken at timed intervals. In the landing pad test, the
 * static zhongdian flag and the joystick object shared by 特殊关卡脚本 and 登陆_特殊pass show the stick once
 * the player lands, even after the game object is hidden.
 */
using UnityEngine;
using Xunit;

/// <summary>Special endings.</summary>
public class EndingTests : SceneTest
{
    [Fact]
    public void EscapePodWalksThePlayerInShutsTheDoorAndRises()
    {
        Solid("floor", 0, -1, 40, 1);
        GameObject hero = Player(3.6f, 0, 1);
        hero.name = "3";
        // The pod trigger spans x 4 to 6. A hero at 3.6 with width 0.98 reaches 4.09, so he starts
        // just inside it.
        hero.GetComponent<BoxCollider2D>().size = new Vector2(0.98f, 1);
        Player_1 control = hero.AddComponent<Player_1>();
        control.lizi = Make("lizi", 0, 0, typeof(ParticleSystem));
        control.joystick = Make("stick", 0, 0, typeof(Joystick)).GetComponent<Joystick>();
        control.Lbody = control.TopLbody = hero.transform;
        // Gravity is off on the door so that only the ending moves it.
        GameObject door = Make("TSC", 5, 3, typeof(Rigidbody2D), typeof(BoxCollider2D));
        door.GetComponent<Rigidbody2D>().gravityScale = 0;
        GameObject pod = Make("pod", 5, 0, typeof(BoxCollider2D), typeof(PassSpace));
        pod.GetComponent<BoxCollider2D>().size = new Vector2(2, 2);
        pod.GetComponent<BoxCollider2D>().isTrigger = true;
        PassSpace pass = pod.GetComponent<PassSpace>();
        pass.player = control;
        pass.lizi = Make("flame");
        pass.lizi.SetActive(false);

        Engine.Step(2);
        // Touching the pod disables the player's own controller at once.
        Assert.False(control.enabled);
        Engine.Run(0.5f);
        // After half a second the hero has walked to between 4.2 and 4.5, and the door has not
        // moved yet.
        Assert.InRange(hero.transform.position.x, 4.2f, 4.5f);
        Assert.Equal(3f, door.transform.position.y, 3);
        Engine.Run(0.5f);
        Assert.InRange(hero.transform.position.x, 4.9f, 5.1f);
        Engine.Run(1);
        // The door comes down from 3 to 0 once the hero is inside.
        Assert.Equal(0f, door.transform.position.y, 1);
        float y = pod.transform.position.y;
        Engine.Run(0.5f);
        // The pod then rises about 1.6 in half a second, carrying the hero above 1 with the flame
        // on.
        Assert.Equal(1.6f, pod.transform.position.y - y, 1);
        Assert.True(hero.transform.position.y > 1);
        Assert.True(pass.lizi.activeSelf);
    }

    [Fact]
    public void LandingPadShowsTheJoystickWhichStaysShown()
    {
        // zhongdian is static, so it is reset so that an earlier test cannot already have set it.
        特殊关卡脚本.zhongdian = false;
        特殊关卡脚本 keeper = Make("特殊关卡脚本", 0, 0, typeof(特殊关卡脚本)).GetComponent<特殊关卡脚本>();
        keeper.game = Make("game");
        keeper.joy = Make("joy");
        登陆_特殊pass pad = Make("pad", 10, -1, typeof(BoxCollider2D), typeof(登陆_特殊pass)).GetComponent<登陆_特殊pass>();
        pad.yaogan = keeper.joy;
        Engine.Step();
        // The stick is shown while the game object is active and hidden once the game object is
        // off.
        Assert.True(keeper.joy.activeSelf);
        keeper.game.SetActive(false);
        Engine.Step();
        Assert.False(keeper.joy.activeSelf);

        // A player placed at the pad's x and just above it lands on it.
        Player(10, 0.15f);
        Engine.Step(2);
        Assert.True(特殊关卡脚本.zhongdian);
        // The landing sets zhongdian, and the stick stays shown even with the game object still
        // off.
        Assert.True(keeper.joy.activeSelf);
    }
}
