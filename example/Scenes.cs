/*
 * Builds the game's scenes and vehicle prefabs in code. Register hands Host a builder for each
 * scene and prefab name. The builders create objects with Obj, give them box colliders with Solid,
 * screen textures with Gui and 3D menu pieces with Item, then attach the game's scripts and fill
 * their public fields. Clickable pieces are placed where camera ray casts and screen hit tests
 * reach them: menu pieces sit in front of camera poses spaced 100 units apart in x, and the
 * markers for level i sit near x = i*100.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes, built as the editor's scene files would hold them: the objects the scripts look up
/// by name or tag, with the real scripts attached and their public fields set.
/// </summary>
public static class Scenes
{
    // The menu camera's poses: MenuFinal turns the camera to these angles at each pose.
    static readonly string[] poses = { "cameramenupos", "camerasettingspos", "camerastorespos", "cameralevelspos", "cameraugpos", "cameraveh2pos", "cameraveh3pos", "cameraveh4pos", "cameraveh5pos" };
    /// <summary>
    /// angles[i] belongs to poses[i]. Item turns its offset by the same angles, so a piece lands
    /// straight ahead of the camera at that pose.
    /// </summary>
    static readonly Vector3[] angles = { new Vector3(0, 43.51484f, 0), new Vector3(0, 248.862f, 0), new Vector3(0, 135.061f, 0), Vector3.zero, new Vector3(13, 45, 0), new Vector3(11, 46, 2), new Vector3(9, 37, 358), new Vector3(9, 37, 358), new Vector3(9, 37, 358) };

    public static void Register()
    {
        Host.Scene("MENU PAGES", Menu);
        // The level scene is the one the Loading scene is asked for.
        Host.Scene("Loading", () => { Host.Scene(Loading.levelName, Level); Obj("Loading").AddComponent<Loading>(); });
        // The three result scenes are registered with empty builders, so loading them creates no
        // objects.
        Host.Scene("LevelcompleteFinal", () => { });
        Host.Scene("LevelFailFinal", () => { });
        Host.Scene("GameWinFinal", () => { });
        foreach (string name in new[] { "amb1", "amb2", "amb3", "amb4", "amb5" })
            Host.Prefab(name, () => Vehicle(name));
    }

    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        // The parent is set before localPosition, so x, y and z are offsets from the parent; with
        // no parent they are world coordinates.
        go.transform.parent = parent == null ? null : parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Solid(GameObject go, float size, bool trigger = false)
    {
        // The collider is a box of edge size centred on the object, so Solid(go, 2) spans one unit
        // each way on every axis.
        Collider c = go.AddComponent<Collider>();
        c.size = Vector3.one * size;
        c.isTrigger = trigger;
        return go;
    }

    // A GUITexture at screen fractions x, y.
    static GUITexture Gui(string name, float x, float y, GameObject parent = null, float alpha = 0.5f)
    {
        // x and y are screen fractions, and the 100 by 100 inset starts there. So 0.4, 0.9 on 1280
        // by 720 covers 512 to 612 across and 648 to 748 up.
        GUITexture t = Obj(name, x, y, 0, parent).AddComponent<GUITexture>();
        t.pixelInset = new Rect(0, 0, 100, 100);
        t.color = new Color(0.5f, 0.5f, 0.5f, alpha);
        return t;
    }

    // A 3D menu object 10 units in front of the camera at pose, dx right and dy up.
    static GameObject Item(string name, int pose, float dx, float dy, bool button = true)
    {
        // Pose i's object sits at x = i*100 (see Menu), and the offset is turned by that pose's
        // angles. Pose 3 has zero angles, so Item("home", 3, 0, -4) lands at (300, -4, 10).
        Vector3 p = new Vector3(pose * 100, 0, 0) + Quaternion.Euler(angles[pose]) * new Vector3(dx, dy, 10);
        GameObject go = Obj(name, p.x, p.y, p.z);
        go.AddComponent<Renderer>();
        // Only buttons get a 1.5 box that camera ray casts can hit; other pieces only carry a
        // Renderer.
        return button ? Solid(go, 1.5f) : go;
    }

    static void Menu()
    {
        // Reads MenuFinal's private static skus by reflection (null target for a static field), so
        // IntegerInApps.Instance lists the same products.
        IntegerInApps.Instance.allSkus = (string[])typeof(MenuFinal).GetField("skus", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        GameObject cam = Obj("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        for (int i = 0; i < poses.Length; i++)
            Obj(poses[i], i * 100);
        Obj("MenuManager").AddComponent<MenuFinal>().cam = cam.camera;
        Obj("menu sounds").AddComponent<AudioSource>();
        Obj("ug sounds").AddComponent<AudioSource>();
        // These three are children of the camera, so they keep a fixed place relative to it
        // wherever it is posed.
        Solid(Obj("nxt", 6, -3, 10, cam), 1.5f);
        Solid(Obj("prev", -6, -3, 10, cam), 1.5f);
        Solid(Obj("ughome", 0, -4, 10, cam), 1.5f);
        Item("menu", 0, 0, 0, false);
        Item("menuplay", 0, 0, 0);
        Item("menusettings", 0, -4, 0);
        Item("menustore", 0, 4, 0);
        Item("menumg", 0, 0, -3);
        Item("Gshare", 0, 4, -3);
        Item("gshare", 0, 4, -4.5f, false);
        Item("settingshome", 1, 0, 0);
        Item("storehome", 2, 0, -3);
        Item("buynoads", 2, -4, 0);
        Item("buyunlockallambulance", 2, 0, 0);
        Item("buyunlockallambnlevels", 2, 4, 0);
        Item("home", 3, 0, -4);
        // Ten level buttons in two rows of five at pose 3. dx runs -6, -3, 0, 3, 6; levels 1-5 use
        // dy 2 and 6-10 use dy -1, so level 7 sits at (-3, -1).
        for (int i = 1; i <= 10; i++)
            Item("level" + i, 3, -6 + (i - 1) % 5 * 3, i <= 5 ? 2 : -1);
        // AMBi stands at pose 3+i, so AMB1 faces cameraugpos and AMB2 to AMB5 face cameraveh2pos
        // to cameraveh5pos.
        for (int i = 1; i <= 5; i++)
            Item("AMB" + i, 3 + i, 0, 0);
        // lockN sits 1.5 above AMB(N+1), at the same pose.
        for (int i = 1; i <= 4; i++)
            Item("lock" + i, 4 + i, 0, 1.5f, false);
        Item("complete3tounlock", 5, 0, 3, false);
        Item("complete6tounlock", 7, 0, 3, false);
        Item("complete9tounlock", 8, 0, 3, false);
    }

    static GameObject Vehicle(string name)
    {
        GameObject root = Solid(Obj(name), 2);
        root.AddComponent<Rigidbody>();
        Solid(Obj("truck", 0, 1, 0, root), 2);
        string[] wheelNames = { "wheelFL", "wheelFR", "wheelRL", "wheelRR" };
        WheelData[] wheels = new WheelData[4];
        // Even indexes sit on the left (x -1), and the first two are the front wheels at z -2, in
        // the order wheelFL, wheelFR, wheelRL, wheelRR.
        for (int i = 0; i < 4; i++)
        {
            // The vehicle's front is toward -z.
            wheels[i] = new WheelData { col = Obj(wheelNames[i], i % 2 == 0 ? -1 : 1, 0, i < 2 ? -2 : 2, root).AddComponent<WheelCollider>(), front = i < 2 };
        }
        // The trigger sensors sit 3 units out from each end, beyond the 2-unit body.
        Solid(Obj("frontsensor", 0, 0, -3, root), 1, true).AddComponent<frontcheck>();
        Solid(Obj("backsensor", 0, 0, 3, root), 1, true).AddComponent<backcheck>();
        Obj("ambsiren", 0, 2, 0, root).AddComponent<AudioSource>();
        Obj("Rearcamera", 0, 2, 3, root).AddComponent<Camera>();
        Obj("buslights", 0, 2, -2, root);
        Obj("Driverposition", 0, 2, -1, root);
        Obj("Driverposition1", 0, 2, -1, root);
        Obj("BackFire", 0, 1, 3, root);
        JControlledCar car = root.AddComponent<JControlledCar>();
        car.automatic = true;
        car.wheels = wheels;
        car.dashAC = new AudioClip { name = "dash" };
        return root;
    }

    static void Level()
    {
        GameObject cam = Obj("Main Camera", 0, 10, -30);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        GameObject manager = Obj("GameManager");
        manager.AddComponent<globalVar>();
        // A 3000-unit box centred at y -1500 has its top face at y 0.
        Solid(Obj("ground", 0, -1500, 0), 3000);
        Obj("Introcam", 0, 20, -40);
        Obj("cam1", 0, 0, 50);
        Obj("Camview2pos", 0, 5, -10);
        Obj("Destination8");
        Obj("passenger1_parking");
        Obj("Arrow");
        GameObject passenger = Obj("charecter1Out");
        GameObject pickup = Obj("pickup");
        Solid(Obj("checkfront1", 0, 0, 0, pickup), 4, true);
        Solid(Obj("checkback1", 0, 0, 0, pickup), 4, true);
        GameObject drop = Obj("drop");
        Solid(Obj("checkfrontfinal", 0, 0, 0, drop), 4, true);
        Solid(Obj("checkbackfinal", 0, 0, 0, drop), 4, true);
        newsmoothfollow follow = cam.AddComponent<newsmoothfollow>();
        follow.passinger1 = passenger;
        follow.pickUpPoint1 = pickup;
        follow.destination1 = drop;
        // There is one marker of each kind per level, at x = i*100. For level 2, the start is at
        // (200, 0, 0), the passenger at (200, 0, 60), the pickup at (200, 0, 50) and the drop at
        // (200, 0, 300).
        follow.playerPoses = Enumerable.Range(1, 10).Select(i => Obj("start" + i, i * 100)).ToArray();
        follow.pickUpPassinger1 = Enumerable.Range(1, 10).Select(i => Obj("passenger" + i, i * 100, 0, 60)).ToArray();
        follow.pickUpPointsPoint1 = Enumerable.Range(1, 10).Select(i => Obj("pickup" + i, i * 100, 0, 50)).ToArray();
        follow.dropingPointsPlyer1 = Enumerable.Range(1, 10).Select(i => Obj("drop" + i, i * 100, 0, 300)).ToArray();
        // One solid for each tag, placed at negative x away from the level markers.
        Solid(Obj("hitobj", -50), 2).tag = "hit";
        Solid(Obj("sideobj", -60), 2).tag = "sideobject";
        Solid(Obj("obstacle", -70), 2).tag = "obstacle";
        Solid(Obj("character", -80), 2).tag = "character1";
        for (int i = 1; i <= 4; i++)
            Solid(Obj("bus" + i + "trig", -100 - 10 * i), 4, true);

        Gui("timebox", 0.4f, 0.9f);
        Obj("speedTxt", 0.4f, 0.85f).AddComponent<GUIText>();
        // The GUIText and timerClass share one object, since timerClass writes that object's
        // guiText.text.
        Obj("_timer", 0.45f, 0.95f).AddComponent<GUIText>().gameObject.AddComponent<timerClass>();
        Gui("skip", 0, 0);
        Gui("cameraborder", 0.7f, 0.5f);
        Gui("pause", 0.02f, 0.85f);
        GameObject pauseScreen = Gui("pausescreen", 0, 0.5f).gameObject;
        pauseScreen.AddComponent<pausescreen>();
        foreach (string button in new[] { "retry", "mute", "home", "mgames", "close" })
            Gui(button, 0, 0, pauseScreen);
        Host.Find("mute").AddComponent<mute>();
        // Zero alpha keeps these popups in place but invisible at first.
        Gui("helpPop", 0.2f, 0.6f, null, 0);
        Gui("instructions", 0.2f, 0.3f, null, 0);
        Gui("pickuppopup", 0.1f, 0.3f, null, 0);
        Gui("damagebar", 0, 0);
        Gui("driver", 0, 0);
        Gui("helpNote", 0.3f, 0.5f).enabled = false;
        Gui("helpNote2", 0.3f, 0.5f).enabled = false;

        GameObject controls = Obj("NewPlayareabtns");
        multitouch touch = manager.AddComponent<multitouch>();
        touch.GDrivee = Gui("drive", 0.85f, 0.05f, controls);
        touch.Gbrake = Gui("brake", 0.72f, 0.05f, controls);
        // A 200 by 200 inset at 0.03, 0.05 on 1280 by 720 puts the wheel's centre, which
        // steerworking measures angles around, at (138.4, 136).
        Gui("steering", 0.03f, 0.05f, controls).pixelInset = new Rect(0, 0, 200, 200);
        GUITexture gear = Gui("gear", 0.25f, 0.05f, controls);
        gear.pixelInset = new Rect(0, 0, 80, 150);
        // The texture names let show output tell which gear state changetexture is displaying.
        changetexture lever = gear.gameObject.AddComponent<changetexture>();
        lever.driveTex = new Texture2D { name = "gearD" };
        lever.rightTex = new Texture2D { name = "gearD2" };
        lever.reverseTex = new Texture2D { name = "gearR" };
        lever.parkTex = new Texture2D { name = "gearP" };
        Host.Find("steering").AddComponent<steerworking>();
    }
}
