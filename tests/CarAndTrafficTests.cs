/*
 * Checks the car's throttle and steering under keys, touches and pointer messages, the traffic
 * route and crashes that knock traffic loose, and the turret, delayed-collider and crash scripts,
 * by running Engine frames and reading positions, headings, tags and spawned objects. The
 * constructor resets the engine and the static throttle and Steer before each test, since all
 * tests share that static state, which is also why parallel runs are turned off. Make, Button and
 * Touch build tagged objects, 100-pixel buttons and one-frame touches; Heading turns a forward
 * vector into degrees.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The player's car and its buttons, traffic, crashes.
public class CarAndTrafficTests
{
    public CarAndTrafficTests()
    {
        Engine.Reset();
        // Both are static and keep whatever the previous test left.
        MycarControl.throttle = MycarControl.Steer = 0;
    }

    static T Make<T>(string name, string tag = "Untagged") where T : Component =>
        new GameObject(name) { tag = tag }.AddComponent<T>();

    static GameObject Button<T>(float x) where T : Component
    {
        var button = new GameObject(typeof(T).Name);
        button.AddComponent<GUITexture>().pixelInset = new Rect(x, 0, 100, 100);
        button.AddComponent<T>();
        return button;
    }

    /// <summary>
    /// y 50 is mid-height on every button; one frame is enough because the engine clears touches
    /// after each frame.
    /// </summary>
    static void Touch(float x, TouchPhase phase)
    {
        Input.touches = new[] { new Touch(new Vector2(x, 50), phase) };
        Engine.Frame();
    }

    /// <summary>
    /// Degrees from +Z, positive toward +X: a forward of (1, 0, 0) gives 90, (-1, 0, 0) gives -90.
    /// </summary>
    static float Heading(Component c) => System.MathF.Atan2(c.transform.forward.x, c.transform.forward.z) * 180 / System.MathF.PI;

    [Fact]
    public void GasAndBrakeSpeedTheCarUpAndSlowItToAStop()
    {
        var car = Make<MycarControl>("car", "Iam");
        var gas = Button<TouchButtonGaz>(0);
        var brake = Button<TouchButtonTormoz>(100);

        Input.PressKey(KeyCode.UpArrow);
        Engine.Run(1);
        var early = car.speed;
        // At acceleration 5, speed is about 5 after 1 s and 10 after 2 s, having covered about 10
        // units.
        Engine.Run(1);
        Assert.True(car.speed > early && early > 0);
        Assert.True(car.transform.position.z > 5);
        Input.ReleaseKey(KeyCode.UpArrow);
        Engine.Frame();
        Assert.Equal(0, MycarControl.throttle);

        // x 150 is the brake: at -5 a second the speed drops from about 10 to 0 within 2 s, and
        // Update's clamp holds it at 0.
        Touch(150, TouchPhase.Began);
        Engine.Run(3);
        Assert.Equal(0, car.speed);
        var stopped = car.transform.position;
        Engine.Run(1);
        Assert.Equal(stopped, car.transform.position);
        // An Ended touch off every button (x 500) leaves the brake on; only the Ended touch on the
        // brake clears it.
        Touch(500, TouchPhase.Ended);
        Assert.Equal(-1, MycarControl.throttle);
        Touch(150, TouchPhase.Ended);
        Assert.Equal(0, MycarControl.throttle);

        gas.SendMessage("OnMouseDown");
        Assert.Equal(1, MycarControl.throttle);
        brake.SendMessage("OnMouseDown");
        Assert.Equal(-1, MycarControl.throttle);
        gas.SendMessage("OnMouseUp");
        Assert.Equal(0, MycarControl.throttle);
        Touch(50, TouchPhase.Began);
        Assert.Equal(1, MycarControl.throttle);
        Input.PressKey(KeyCode.DownArrow);
        Engine.Frame();
        Assert.Equal(-1, MycarControl.throttle);
    }

    [Fact]
    public void LeftAndRightTurnTheMovingCarToThatSide()
    {
        var car = Make<MycarControl>("car", "Iam");
        var right = Button<TouchButtonRight>(0);
        Button<TouchButtonLeft>(100);

        Input.PressKey(KeyCode.LeftArrow);
        Engine.Run(1);
        // The car is still, and Update turns it only while speed is above 0.
        Assert.Equal(0, Heading(car), 3.0);

        car.speed = 10;
        Engine.Run(1);
        // Steer -2 × turnSpeed 30 = -60 degrees a second for 1 s; throttle stays 0, so speed keeps
        // 10.
        Assert.Equal(-60, Heading(car), 3.0);
        Input.ReleaseKey(KeyCode.LeftArrow);
        Engine.Run(1);
        Assert.Equal(-60, Heading(car), 3.0);

        // Here x 150 is the left button; a tap begun and ended on it leaves Steer at 0.
        Touch(150, TouchPhase.Began);
        Touch(150, TouchPhase.Ended);
        Assert.Equal(0, MycarControl.Steer);
        right.SendMessage("OnMouseDown");
        Engine.Run(2);
        // From -60, +60 degrees a second for 2 s ends at 60.
        Assert.Equal(60, Heading(car), 3.0);
        right.SendMessage("OnMouseUp");
        Input.PressKey(KeyCode.RightArrow);
        Engine.Frame();
        Assert.Equal(2, MycarControl.Steer);
    }

    [Fact]
    public void TrafficFollowsItsRouteInALoopAndTurnsTowardTheNextPoint()
    {
        var traffic = Make<waypoints>("traffic");
        traffic.myTransform = traffic.transform;
        traffic.rotationSpeed = 10;
        var a = new GameObject("a").transform;
        var b = new GameObject("b").transform;
        a.position = new Vector3(0, 0, 14);
        b.position = new Vector3(14, 0, 14);
        traffic.routePoints = new[] { a, b };

        // The test expects 10 units a second: 7 units in 0.7 s toward a, heading along +Z.
        Engine.Run(0.7f);
        Assert.Equal(7, traffic.transform.position.z, 1.0);
        Assert.Equal(0, Heading(traffic), 2.0);
        // a is reached at 1.4 s; 0.7 s later the car is halfway to b, heading +X (90).
        Engine.Run(1.4f);
        Assert.Equal(7, traffic.transform.position.x, 1.0);
        Assert.Equal(90, Heading(traffic), 2.0);
        // b is reached at 2.8 s and the route starts over at a, so the car heads back along -X
        // (-90).
        Engine.Run(1.4f);
        Assert.Equal(7, traffic.transform.position.x, 1.0);
        Assert.Equal(-90, Heading(traffic), 2.0);

        var lost = Make<waypoints>("lost");
        lost.routePoints = new Transform[0];
        Engine.Frame();
        Assert.False(lost.enabled);
        Assert.Contains("No waypoints found", Debug.logs);
    }

    [Fact]
    public void AHitFromTheCarOrLooseTrafficKnocksTrafficLoose()
    {
        foreach (var tag in new[] { "Iam", "polom", "Untagged" })
        {
            var traffic = Make<waypoints>("traffic");
            traffic.myTransform = traffic.transform;
            traffic.routePoints = new[] { new GameObject("a").transform };
            Engine.Frame();
            traffic.gameObject.SendMessage("OnTriggerEnter", Make<BoxCollider>("hitter", tag));
            // Destroy takes effect at the end of a frame, so the waypoints component is gone only
            // after this one.
            Engine.Frame();
            var hit = tag != "Untagged";
            var body = traffic.rigidbody;
            Assert.Equal(hit, body.useGravity && !body.isKinematic);
            Assert.Equal(hit, traffic.gameObject.GetComponent<waypoints>() == null);
            Assert.Equal(hit ? "polom" : "Untagged", traffic.tag);
            var box = traffic.gameObject.GetComponent<BoxCollider>();
            Assert.Equal(hit, box != null && box.isTrigger && box.size == new Vector3(5, 5, 20));
        }
    }

    [Fact]
    public void RotateTowardTargetTurnsItsObjectToTheTarget()
    {
        var turret = Make<RotateTowardTarget>("turret");
        turret.myTransform = turret.transform;
        turret.target = new GameObject("target").transform;
        turret.target.position = new Vector3(-5, 0, 0);
        turret.rotationSpeed = 10;
        Engine.Run(1);
        Assert.Equal(-90, Heading(turret), 2.0);
    }

    [Fact]
    public void DelayedColliderEnableMakesTheColliderATriggerAfterOneSecond()
    {
        var box = Make<BoxCollider>("wall");
        box.gameObject.AddComponent<DelayedColliderEnable>();
        Engine.Run(0.9f);
        Assert.False(box.isTrigger);
        Engine.Run(0.2f);
        Assert.True(box.isTrigger);
    }

    [Fact]
    public void OnlyTheFirstCrashSpawnsTheBulletAndFailsTheLevel()
    {
        var cameras = Make<ChangCamers>("mCams");
        var stalk = Make<Stalknoupal>("stalk");
        stalk.bullet = new GameObject("bullet", true).AddComponent<Rigidbody>();
        stalk.levelFail = new GameObject("levelFail", true).transform;

        // The crash tagged Iam comes first; the two later crashes must spawn nothing more.
        foreach (var tag in new[] { "Iam", "some", "some" })
            stalk.gameObject.SendMessage("OnTriggerEnter", Make<BoxCollider>("crash", tag));

        Assert.False(cameras.enabled);
        Assert.Single(Engine.objects, o => o.name == "bullet(Clone)" && o.rigidbody != null);
        Assert.Single(Engine.objects, o => o.name == "levelFail(Clone)");
    }
}
