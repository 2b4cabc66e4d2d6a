using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scenes as a player would, through the example's own commands.
/// </summary>
static class Play
{
    /// <summary>A fresh start with empty prefs; the menu is loaded unless told otherwise.</summary>
    public static void Start(int levelsUnlocked = 0, bool menu = true)
    {
        Host.Reset();
        Host.Output = line => { };
        MenuFinal.cameFromLevelCompeter = MenuFinal.noadsss = MenuFinal.unlkallplans = MenuFinal.unlkplanslvls = false;
        mute.mute1 = false;
        GoogleIAB.paid.Clear();
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, levelsUnlocked);
        Scenes.Register();
        if (menu)
            Host.Load("MENU PAGES");
    }

    /// <summary>Starts level n with the vehicle as the menu would, and lets its intro end.</summary>
    public static void Level(int n, float run = 2.1f)
    {
        Start(9, false);
        MenuFinal.levelcount = JControlledCar.currentlevel = n;
        MenuFinal.selectedbike = "amb1";
        Loading.levelName = "level";
        Host.Load("Loading");
        Host.Frame();
        Host.Run(run);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Commands.Do(command);
        Assert.DoesNotContain(Host.Log, line => line.Contains("Exception"));
    }

    public static GameObject Get(string name) { return Host.Find(name); }
    public static string Show(string name) { return Commands.Show(Get(name)); }
    public static JControlledCar Car { get { return Get("amb1(Clone)").GetComponent<JControlledCar>(); } }
    public static WheelCollider Wheel(string name) { return Get(name).GetComponent<WheelCollider>(); }

    /// <summary>Holds the pointer on a GUITexture for the frames given.</summary>
    public static void Hold(string name, int frames)
    {
        Host.Mouse(Get(name).guiTexture.GetScreenRect().center, true);
        for (int i = 0; i < frames; i++)
            Host.Frame();
    }

    public static bool Same(Quaternion a, Quaternion b)
    {
        return System.Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w) > 0.9999f;
    }

    public static bool Near(Vector3 a, Vector3 b, float within = 0.1f) { return (a - b).magnitude < within; }
}
