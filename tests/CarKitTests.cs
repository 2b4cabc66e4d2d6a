/*
 * Unit tests that build a bare car from a Rigidbody, a JCar and four WheelColliders, then attach
 * one component at a time: gauges, ghost playback, the finish arrow, flip-back, teleport or the
 * follow camera. Each test starts from Play.Start without loading a scene, so only the objects the
 * test creates exist. Time passes through Host.Frame and Host.Run. Rotations are compared with
 * Play.Same, which treats q and -q as the same orientation.
 */
using UnityEngine;
using Xunit;

public class CarKitTests
{
    /// <summary>
    /// Wheels are children named FL, FR, RL and RR in that order. Only indices 0 and 1 are marked
    /// front, and the steering and drive assertions rely on that.
    /// </summary>
    static JCar Car(string name = "car")
    {
        Play.Start(0, false);
        GameObject go = new GameObject(name);
        go.AddComponent<Rigidbody>();
        JCar car = go.AddComponent<JCar>();
        string[] names = { "FL", "FR", "RL", "RR" };
        car.wheels = new WheelData[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject wheel = new GameObject(names[i]);
            wheel.transform.parent = go.transform;
            car.wheels[i] = new WheelData { col = wheel.AddComponent<WheelCollider>(), front = i < 2 };
        }
        return car;
    }

    static T On<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

    [Fact]
    public void GaugesSettleOnTheCarsStateAndTheOdometerCarriesThroughNines()
    {
        JCar car = Car();
        JDisplayGear gear = On<JDisplayGear>("gear");
        JDisplayDrive drive = On<JDisplayDrive>("drive");
        JDisplayRPM rpm = On<JDisplayRPM>("rpm");
        JDisplaySpeed speed = On<JDisplaySpeed>("speed");
        gear.car = drive.car = rpm.car = speed.car = car;
        speed.dials = new[] { new GameObject("d0").transform, new GameObject("d1").transform, new GameObject("d2").transform };
        car.ShiftUp();
        car.ShiftUp();
        car.HandleMotor(0, 1);
        foreach (WheelData w in car.wheels)
            w.col.rpm = 900 / 1.4f;
        // At 1987 / FrameTime the car covers 1987 units in the one frame. The speed needle is
        // expected at 1.2 degrees per unit of speed, and the odometer dials read the distance as
        // 19.87.
        car.rigidbody.velocity = new Vector3(0, 0, 1987 / Host.FrameTime);
        Host.Frame();
        Assert.True(Play.Same(Quaternion.Euler(0, 1987 / Host.FrameTime * 1.2f, 0), speed.transform.localRotation));
        car.rigidbody.velocity = Vector3.zero;
        Host.Run(2);
        Assert.True(Play.Same(Quaternion.Euler(-108, 0, 0), gear.transform.localRotation));
        Assert.True(Play.Same(Quaternion.Euler(102, 0, 0), drive.transform.localRotation));
        Assert.True(Play.Same(Quaternion.Euler(0, 900 * 0.0372f, 0), rpm.transform.localRotation));
        // Each digit is 36 degrees of dial. The lowest dial shows 9.87. The next shows 1.87 rather
        // than 1.987, because an upper dial only turns while the one below passes from 9 to 10.
        // The third stays at zero because the digit below it is 1.
        Assert.True(Play.Same(Quaternion.Euler(-(9 + 0.87f) * 36, 0, 0), speed.dials[0].localRotation));
        Assert.True(Play.Same(Quaternion.Euler(-(1 + 0.87f) * 36, 0, 0), speed.dials[1].localRotation));
        Assert.True(Play.Same(Quaternion.identity, speed.dials[2].localRotation));
        car.HandleMotor(0, 0);
        Host.Run(2);
        Assert.True(Play.Same(Quaternion.identity, rpm.transform.localRotation));
    }

    [Fact]
    public void CarDrivesOnlyTheNamedWheelsReversesInGearZeroBrakesAndKeepsWithinItsGears()
    {
        JCar car = Car();
        // With front drive, steer 0.5 and accel 1, only FL and FR get motor torque (90 each), and
        // only the front wheels steer, by 15 degrees.
        car.wheelDrive = JWheelType.Front;
        car.HandleMotor(0.5f, 1);
        Assert.Equal(new[] { 90f, 90f, 0f, 0f }, System.Array.ConvertAll(car.wheels, w => w.col.motorTorque));
        Assert.Equal(15, car.wheels[0].col.steerAngle);
        Assert.Equal(0, car.wheels[2].col.steerAngle);
        car.wheelDrive = JWheelType.All;
        // Two downshifts reach gear 0, where full throttle gives -90 on all four wheels.
        car.ShiftDown();
        car.ShiftDown();
        Assert.Equal(0, car.CurrentGear);
        car.HandleMotor(0, 1);
        Assert.All(car.wheels, w => Assert.Equal(-90, w.col.motorTorque));
        // A negative accel brakes instead: -2 gives 200 brake torque and zero motor torque on
        // every wheel.
        car.HandleMotor(0, -2);
        Assert.All(car.wheels, w => Assert.Equal(new Vector2(0, 200), new Vector2(w.col.motorTorque, w.col.brakeTorque)));
        // Nine upshifts stop at gear 4.
        for (int i = 0; i < 9; i++)
            car.ShiftUp();
        Assert.Equal(4, car.CurrentGear);
    }

    [Fact]
    public void GhostsReplayTheRecordBetweenTwoSpawnsThenGo()
    {
        JCar car = Car();
        JRecordRoute record = On<JRecordRoute>("record");
        record.car = car;
        GameObject template = new GameObject("ghost");
        // The template stays inactive, so it never runs itself and only the spawned clone moves.
        template.SetActive(false);
        template.AddComponent<Rigidbody>();
        JGhostCar ghost = template.AddComponent<JGhostCar>();
        ghost.playback = record;
        JSpawnGhosts spawner = On<JSpawnGhosts>("spawner");
        spawner.original = ghost;
        spawner.record = record;
        // Frame i puts the car at x = i with accel i. Spawns happen at frames 1 and 4, and the
        // clone exists only after the second, starting from the sample taken at frame 1.
        for (int i = 0; i < 5; i++)
        {
            car.transform.position = new Vector3(i, 0, 0);
            car.HandleMotor(0, i);
            Host.Frame();
            if (i == 1 || i == 4)
                spawner.DoSpawn();
            Assert.Equal(i == 4, Play.Get("ghost(Clone)") != null);
        }
        JGhostCar clone = Play.Get("ghost(Clone)").GetComponent<JGhostCar>();
        Assert.Equal(new Vector3(1, 0, 0), clone.transform.position);
        // Four frames of replay end at x = 4 with accel 4. One frame more and the clone is
        // destroyed, which Unity's == null reports.
        Host.Run(4 * Host.FrameTime);
        Assert.Equal(new Vector3(4, 0, 0), clone.transform.position);
        Assert.Equal(4, clone.accel);
        Host.Frame();
        Assert.True(clone == null);
    }

    [Fact]
    public void ArrowPointsAtTheFinishRelativeToTheCarUnlessThere()
    {
        JCar car = Car();
        JShowDirection arrow = On<JShowDirection>("arrow");
        arrow.car = car;
        arrow.finish = On<JFinish>("finish");
        // The finish lies at 45 degrees of world yaw from the car, which faces 90, so the arrow is
        // expected at -45 relative to the car. The 5-unit height adds no pitch.
        arrow.finish.transform.position = new Vector3(10, 5, 10);
        car.transform.rotation = Quaternion.Euler(0, 90, 0);
        Host.Frame();
        Assert.True(Play.Same(Quaternion.Euler(0, -45, 0), arrow.transform.rotation));
        // Within 0.2 units of the finish, the arrow keeps its last rotation.
        car.transform.position = new Vector3(10, 0, 10.2f);
        Host.Frame();
        Assert.True(Play.Same(Quaternion.Euler(0, -45, 0), arrow.transform.rotation));
    }

    [Fact]
    public void FlipBackSetsTheCarUprightAndTeleportKeepsItsHeight()
    {
        JCar car = Car();
        car.gameObject.AddComponent<JFlipBack>();
        car.transform.rotation = Quaternion.Euler(30, 100, 40);
        car.rigidbody.velocity = new Vector3(1, 2, 3);
        Host.Frame();
        // The R key pressed with the right arrow held is expected to leave the car upright at yaw
        // 105, at y = 1 and stopped.
        Host.Key("right", true);
        Play.Do("key r");
        Assert.True(Play.Same(Quaternion.Euler(0, 105, 0), car.transform.rotation));
        Assert.Equal(new Vector3(0, 1, 0), car.transform.position);
        Assert.Equal(Vector3.zero, car.rigidbody.velocity);
        JTeleport teleport = On<JTeleport>("teleport");
        teleport.gameObject.AddComponent<Collider>().isTrigger = true;
        teleport.dest = new GameObject("dest").transform;
        teleport.dest.position = new Vector3(50, 10, 50);
        car.wheels[0].col.gameObject.AddComponent<Collider>();
        Play.Do("trigger teleport FL");
        // The car lands at the destination's x and z, but at y = 1.1 rather than the destination's
        // 10.
        Assert.Equal(new Vector3(50, 1.1f, 50), car.transform.position);
    }

    [Fact]
    public void SmoothCameraGlidesToItsOffsetLooksAtThePlayerAndCountsDown()
    {
        JCar car = Car();
        smooth cam = On<smooth>("cam");
        cam.player = car.transform;
        cam.countDownSeconds = 120;
        car.transform.position = new Vector3(0, 0, 100);
        // 120 - 20.1 leaves 99.9 s, shown as 01:40, so the seconds are rounded up. By then the
        // camera is within 1 unit of an offset of (5, 16, 45) from the car.
        Host.Run(20.1f);
        Assert.True(Play.Near(new Vector3(5, 16, 145), cam.transform.position, 1));
        Assert.True(Play.Same(Quaternion.LookRotation(car.transform.position - cam.transform.position), cam.transform.rotation));
        Assert.Equal(new[] { "01:40" }, Host.Labels(cam.gameObject));
    }
}
