/*
 * Drives the player controllers through a scripted scene and checks their results: each test
 * builds a few objects, feeds the joystick, buttons or keys, advances frames with Engine.Step or
 * Engine.Run, then reads positions, velocities, parents and shared static values. Four controllers
 * are covered: the one TouchPlayer returns, player (built by Other), Playmove and the 3D
 * JoystickPlayerExample. Static fields such as Penqi_cd, Button_DaoJu and jumponclick are set
 * before the frames that read them, because later frames depend on their values.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Touch control and the other controllers.</summary>
public class ControlTests : SceneTest
{
    [Fact]
    public void JoystickMovesAndTurnsThePlayer()
    {
        // One step before the first drag lets the controller settle on the floor before input
        // arrives.
        TouchPlayer();
        Engine.Step();
        Drag(joystick, 50);
        // Ten frames with a positive drag move the player from 0 to 1, and a positive x scale
        // shows it faces right. The ten frames back to 0 below show the same speed in both
        // directions.
        Engine.Step(10);
        Assert.Equal(1f, body.transform.position.x, 2);
        Assert.True(body.transform.localScale.x > 0);

        Drag(joystick, -50);
        Engine.Step(10);
        Assert.Equal(0f, body.transform.position.x, 2);
        Assert.True(body.transform.localScale.x < 0);
    }

    [Fact]
    public void WallRayStopsTheMoveThatWay()
    {
        TouchPlayer();
        GameObject wall = Solid("wall", 1.5f, 1, 1, 2);
        // With the wall as a trigger, physics cannot block the body. The stop can only come from
        // the controller's wall ray.
        wall.GetComponent<BoxCollider2D>().isTrigger = true;
        Engine.Step();
        Drag(joystick, 50);
        Engine.Step(50);
        // The wall spans x 1 to 2, yet the player halts near 0.5, so the ray sees the wall about
        // half a unit before the body would touch it.
        Assert.InRange(body.transform.position.x, 0.4f, 0.6f);

        Drag(joystick, -50);
        Engine.Step(10);
        // Steering away from the wall still works, so the ray blocks only the side it sees.
        Assert.True(body.transform.position.x < 0.2f);
    }

    [Fact]
    public void AJumpsFromTheGroundAndOnceMoreInTheAir()
    {
        PlayerController pc = TouchPlayer();
        ButtonSet a = Button("A");
        // Three frames let the player land before A is pressed.
        Engine.Step(3);

        Press(a);
        Engine.Step(2);
        Release(a);
        // A jump from the ground starts at an upward speed of 13.
        Assert.Equal(13f, pc.GetComponent<Rigidbody2D>().velocity.y, 0);

        // Each pass waits until the rise ends, then presses A at the top. The falling velocity and
        // the height above 3 at the end mean only the first air press adds lift.
        for (int jump = 0; jump < 2; jump++)
        {
            while (pc.GetComponent<Rigidbody2D>().velocity.y > 0) Engine.Step();
            Press(a);
            Engine.Step(2);
            Release(a);
        }
        Assert.True(pc.GetComponent<Rigidbody2D>().velocity.y < 0);
        Assert.True(body.transform.position.y > 3);
    }

    /// <summary>Presses B with the jetpack item and the given charge; returns the player's velocity two frames later.</summary>
    Vector2 PressJetpack(int charge, out ButtonSet b)
    {
        TouchPlayer();
        b = Button("B");
        // The item object and its fu child must exist, and Button_DaoJu must be 1, before B counts
        // as a jetpack press.
        Make("道具测试222", 0, 0, typeof(道具测试222)).GetComponent<道具测试222>().fu = Make("fu");
        ButtonSet.Button_DaoJu = 1;
        Engine.Step(3);
        // The charge is set after the settling frames so that startup cannot change it before the
        // press.
        PlayerController.Penqi_cd = charge;
        Press(b);
        Engine.Step(2);
        return body.GetComponent<Rigidbody2D>().velocity;
    }

    [Fact]
    public void BWithTheJetpackJumpsAndSpendsCharge()
    {
        // With charge 10, B gives an upward speed of 7. Half a second of holding drains the charge
        // to 7.
        Assert.Equal(7f, PressJetpack(10, out ButtonSet b).y, 0);
        Engine.Run(0.5f);
        Assert.Equal(7, PlayerController.Penqi_cd);
        Release(b);
        // Letting go of B switches off the lizi particle child.
        Assert.False(body.transform.Find("lizi").gameObject.activeSelf);
    }

    [Fact]
    public void EmptyJetpackGivesNoLift()
    {
        // A charge of -1 counts as empty, so the press adds no upward speed.
        Assert.True(PressJetpack(-1, out _).y <= 0);
    }

    [Fact]
    public void GroundDecidesTheParentAndSpikesHurt()
    {
        TouchPlayer();
        RectTransform bar = Managers();
        // The platform is centred at x 25 with a top at y 0, so a player placed at y 0.65 rests on
        // it.
        GameObject platform = Solid("platform", 25, -0.5f, 4, 1);
        platform.tag = "ydpt";
        Engine.Step(2);
        // On plain floor the player's parent is gm.
        Assert.Same(gm.transform, body.transform.parent);

        body.transform.position = new Vector3(25, 0.65f, 0);
        Engine.Step(2);
        Assert.Same(platform.transform, body.transform.parent);
        // The player is the platform's child, so moving the platform by 1 carries him from 25 to
        // 26 with no physics step.
        platform.transform.position += new Vector3(1, 0, 0);
        Assert.Equal(26f, body.transform.position.x, 3);

        // Changing the tag to jianci turns the same ground into spikes. Two frames later one hit
        // has shrunk the bar to 100.
        platform.tag = "jianci";
        Engine.Step(2);
        Assert.Equal(100, bar.sizeDelta.x);
    }

    [Fact]
    public void JoystickPushesThe3DBody()
    {
        var example = Make("ex", 0, 0, typeof(Rigidbody), typeof(JoystickPlayerExample)).GetComponent<JoystickPlayerExample>();
        example.variableJoystick = Make("vj", 100, 100, typeof(VariableJoystick)).GetComponent<VariableJoystick>();
        example.rb = example.GetComponent<Rigidbody>();
        example.speed = 10;
        Drag(example.variableJoystick, 50, 0);
        Engine.Step(2);
        // With speed 10 the drag should give an x velocity of 0.4. A purely sideways drag leaves z
        // at 0.
        Assert.Equal(0.4f, example.rb.velocity.x, 3);
        Assert.Equal(0f, example.rb.velocity.z, 3);
    }

    /// <summary>
    /// Builds the player controller on a floor. Its wall and enemy mask, particle child, lives text
    /// starting at "3" and five bule icons are wired in by hand, and the lives Text and the icons
    /// go back to the test. jumponclick is static, so it is reset here in case an earlier test left
    /// it set.
    /// </summary>
    player Other(out Text lives, out GameObject[] icons)
    {
        Solid("floor", 0, -0.5f, 40, 1);
        joystick = Make("Joystick", 100, 100, typeof(VariableJoystick)).GetComponent<Joystick>();
        gm = Make("gm");
        body = Player(0, 0.65f, 1);
        player p = body.AddComponent<player>();
        body.GetComponent<BoxCollider2D>().size = new Vector2(0.9f, 1.2f);
        player.jumponclick = false;
        p.joystick = joystick; p.gm = gm; p.speed = 5;
        p.layer = (1 << Wall) | (1 << LayerMask.NameToLayer("enemy"));
        p.lizi = Make("lizi", 0, 0, typeof(ParticleSystem));
        p.lizi.transform.SetParent(body.transform);
        p.text = lives = Make("lives", 0, 0, typeof(Text)).GetComponent<Text>();
        lives.text = "3";
        p.bules = icons = new GameObject[5];
        for (int i = 0; i < 5; i++) icons[i] = Make("bule" + i);
        return p;
    }

    [Fact]
    public void OtherControllerWalksJumpsOnWAndStompsEnemies()
    {
        player p = Other(out Text lives, out _);
        Engine.Step(2);
        Drag(joystick, 50);
        Engine.Step(10);
        Assert.Equal(1f, body.transform.position.x, 2);
        // Releasing the stick stops the walk so that the jump below is straight up.
        joystick.OnPointerUp(new PointerEventData());

        Input.PressKey(KeyCode.W);
        Engine.Step();
        // W gives an upward speed above 6 in a single frame.
        Assert.True(body.GetComponent<Rigidbody2D>().velocity.y > 6);

        while (body.GetComponent<Rigidbody2D>().velocity.y > 0) Engine.Step();
        Vector3 at = body.transform.position;
        // The foot ray's start is just above the enemy as the player comes down onto it.
        GameObject foe = Make("foe", at.x + 0.3f, at.y - 0.97f, typeof(BoxCollider2D));
        foe.layer = LayerMask.NameToLayer("enemy");
        foe.GetComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
        foe.GetComponent<BoxCollider2D>().isTrigger = true;
        Engine.Step();
        // The stomped foe is destroyed, lives drop from "3" to "2", and the player bounces up at
        // about 3.
        Assert.False(foe);
        Assert.Equal("2", lives.text);
        Assert.Equal(3f, body.GetComponent<Rigidbody2D>().velocity.y, 1);
    }

    [Fact]
    public void OtherControllerIsCarriedByPz()
    {
        Other(out _, out _);
        // The pz object is centred at x 30 with a top at y 0, so the player placed at y 0.6 stands
        // on it.
        GameObject mover = Solid("pz", 30, -0.5f, 2, 1);
        mover.tag = "pz";
        mover.AddComponent<pz>();
        body.transform.position = new Vector3(30, 0.6f, 0);
        Engine.Step(3);
        // Standing on an object tagged pz makes it the player's parent.
        Assert.Same(mover.transform, body.transform.parent);
        Engine.Step(10);
        // Ten more frames carry the player left past 29.7 along with the pz.
        Assert.True(body.transform.position.x < 29.7f);
    }

    [Fact]
    public void JetpackDrainsItsIconsAndRechargesOnTheGround()
    {
        Other(out _, out GameObject[] icons);
        buttonces button = Make("jet", 0, 0, typeof(buttonces)).GetComponent<buttonces>();
        // Starting at y 3 puts the player in the air, where the jetpack drains its icons.
        body.transform.position = new Vector3(0, 3, 0);
        Engine.Step();

        button.OnPointerDown(new PointerEventData());
        Engine.Step(20);
        // The icons empty from the end: after 20 frames icon 4 is off and icon 3 is still on.
        Assert.False(icons[4].activeSelf);
        Assert.True(icons[3].activeSelf);
        Engine.Step(100);
        // After 100 more frames all five are empty, yet the player is still above his starting
        // height of 3.
        Assert.All(icons, i => Assert.False(i.activeSelf));
        Assert.True(body.transform.position.y > 3);
        button.OnPointerUp(new PointerEventData());
        // Releasing the button clears the static jumponclick flag.
        Assert.False(player.jumponclick);

        Engine.Step(600);
        // 600 frames on the ground refill every icon.
        Assert.All(icons, i => Assert.True(i.activeSelf));
    }

    [Fact]
    public void KeyboardWalkerJumpsOnlyAfterTouchingGroundAndDiesOnEnemies()
    {
        Solid("floor", 0, -0.5f, 40, 1).tag = "Ground";
        body = Player(0, 1, 1);
        Playmove walker = body.AddComponent<Playmove>();
        // ground combines the wall layer and the enemy layer.
        walker.speed = 5; walker.jumpForce = 8; walker.ground = (1 << Wall) | (1 << LayerMask.NameToLayer("enemy"));
        Make("GameOver", 0, 0, typeof(GameOver));
        // GameUI.tip is static, so it is cleared before it is checked for the game-over text.
        GameUI.tip = "";

        Input.PressKey(KeyCode.W);
        Engine.Step();
        // W before the walker has touched the ground gives no lift.
        Assert.True(body.GetComponent<Rigidbody2D>().velocity.y <= 0);
        Engine.Step(30);
        for (int i = 0; i < 10; i++) { Input.SetAxis("Horizontal", -1); Engine.Step(); }
        // Ten frames at axis -1 and speed 5 cover one unit, 0.1 per frame, and leave the walker
        // facing left.
        Assert.Equal(-1f, body.transform.position.x, 2);
        Assert.True(body.transform.localScale.x < 0);
        Input.PressKey(KeyCode.W);
        Engine.Step();
        // After landing, W jumps at jumpForce 8.
        Assert.Equal(8f, body.GetComponent<Rigidbody2D>().velocity.y, 0);

        // In slow time a frame may run no physics step; W pressed on such a frame still jumps.
        Engine.Run(2);
        Time.timeScale = 0.5f;
        Input.PressKey(KeyCode.W);
        Engine.Step(2);
        Assert.Equal(8f, body.GetComponent<Rigidbody2D>().velocity.y, 0);
        Time.timeScale = 1;

        GameObject foe = Solid("foe", body.transform.position.x + 1.5f, body.transform.position.y, 0.5f, 0.5f, 9);
        // The foe is 1.5 to the walker's side and tagged Emeny. Touching it sets the game-over
        // tip.
        foe.tag = "Emeny";
        Engine.Step();
        Assert.Equal("游戏结束", GameUI.tip);
    }

    [Fact]
    public void LadderClimbsWithoutGravityAndRestoresTheController()
    {
        Other(out _, out _);
        GameObject ladder = Make("tizi", 5, 3, typeof(BoxCollider2D), typeof(tizi));
        ladder.GetComponent<BoxCollider2D>().size = new Vector2(1, 6);
        ladder.GetComponent<BoxCollider2D>().isTrigger = true;
        tizi t = ladder.GetComponent<tizi>();
        // The ladder is given the body, its player controller and the joystick so that it can
        // switch the controller off and on.
        t.player = body; t.playrun = body.GetComponent<player>(); t.joystick = joystick;
        Engine.Step(2);

        body.transform.position = new Vector3(5, 0.65f, 0);
        Engine.Step();
        // Entering the ladder trigger switches off the normal controller.
        Assert.False(t.playrun.enabled);
        for (int i = 0; i < 25; i++) { Input.HoldKey(KeyCode.Space); Engine.Step(); }
        // Holding Space for 25 frames climbs to between 2.5 and 3.3 with gravity off.
        Assert.Equal(0, body.GetComponent<Rigidbody2D>().gravityScale);
        Assert.InRange(body.transform.position.y, 2.5f, 3.3f);
        // Another collider enters the ladder and then leaves it.
        GameObject passer = Make("passer", 5, 5.5f, typeof(BoxCollider2D));
        Engine.Step();
        passer.transform.position = new Vector3(50, 5.5f, 0);
        Engine.Step();
        // Climbing goes on after that collider leaves, so only the player's own exit ends it.
        Assert.Equal((true, false, 0f), (t.startPa, t.playrun.enabled, body.GetComponent<Rigidbody2D>().gravityScale));
        Drag(joystick, 50);
        Engine.Step(10);
        // While climbing, the stick still moves the player sideways, from 5 to about 5.6 in ten
        // frames.
        Assert.Equal(5.6f, body.transform.position.x, 1);
        for (int i = 0; i < 10; i++) { Input.HoldKey(KeyCode.S); Engine.Step(); }
        // Holding S climbs down.
        Assert.InRange(body.transform.position.y, 1.5f, 2.5f);

        // Moving the player off the ladder turns the controller back on and restores gravity 1.
        body.transform.position = new Vector3(20, 0.65f, 0);
        Engine.Step();
        Assert.True(t.playrun.enabled);
        Assert.Equal(1, body.GetComponent<Rigidbody2D>().gravityScale);
    }
}
