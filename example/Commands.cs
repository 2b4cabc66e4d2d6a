/*
 * Parses and runs one text command per call. Do splits the line on whitespace, skips blank lines
 * and lines starting with #, and dispatches on the first word. Positions come from Where, which
 * reads either two numbers as a pixel or an object name looked up through Get. Pointer commands
 * then go through Press and Release, which hand the mouse state to Host and advance one frame
 * each. A failed name lookup throws ArgumentException, which the read loop in Program prints
 * before reading the next line.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's input: one command a line (see the README), acted on at once.
/// </summary>
public static class Commands
{
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }
    static bool IsNumber(string word) { float f; return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out f); }

    // An object's name, or a pixel "X Y" with y up. A GUITexture is hit at its centre, any other
    // object where the main camera shows it.
    static Vector2 Where(string[] words)
    {
        // Only exactly two numeric words count as a pixel. So "tap 640 360" is a point, while "tap
        // 640" or a three-word name is looked up as an object.
        if (words.Length == 2 && words.All(IsNumber))
            return new Vector2(Number(words[0]), Number(words[1]));
        GameObject go = Get(string.Join(" ", words));
        return go.guiTexture != null ? go.guiTexture.GetScreenRect().center : (Vector2)Camera.main.WorldToScreenPoint(go.transform.position);
    }

    static GameObject Get(string name)
    {
        GameObject go = Host.Find(name);
        if (go == null)
            throw new ArgumentException("no object named " + name);
        return go;
    }

    /// <summary>
    /// If the button is still down, as after a drag, Press first releases it, so scripts see a
    /// fresh button-down rather than a held button.
    /// </summary>
    static void Press(Vector2 position)
    {
        if (Input.GetMouseButton(0))
            Release();
        Host.Mouse(position, true);
        Host.Frame();
    }

    static void Release()
    {
        Host.Mouse(Input.mousePosition, false);
        Host.Frame();
    }

    public static void Do(string line)
    {
        // A null separator array splits on any whitespace, and dropping empty entries keeps runs
        // of spaces from making empty words.
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#"))
            return;
        string[] args = w.Skip(1).ToArray();
        // With no arguments, Take(-1) yields nothing, so allButLast is empty rather than an error.
        string[] allButLast = args.Take(args.Length - 1).ToArray();
        switch (w[0])
        {
        case "run":
            Host.Run(Number(args[0]));
            break;
        case "tap":
            Press(Where(args));
            Release();
            break;
        case "hold":
            Press(Where(allButLast));
            // Press already ran one frame, so the run is one frame shorter. With a 0.02 frame,
            // "hold brake 2" runs 1.98 more before releasing, 2 in all.
            Host.Run(Number(args.Last()) - Host.FrameTime);
            Release();
            break;
        case "drag":
            Vector2 from = Where(args.Take(args.Length - 2).ToArray());
            Press(from);
            // The pointer moves in five equal steps, one frame each, and stays down. "drag
            // steering 100 0" visits +20, +40, +60, +80 and +100 pixels in x; release lets go.
            for (int i = 1; i <= 5; i++)
            {
                Host.Mouse(from + new Vector2(Number(args[args.Length - 2]) * i / 5, Number(args.Last()) * i / 5), true);
                Host.Frame();
            }
            break;
        case "release":
            Release();
            break;
        case "key":
            // A trailing number is the duration only when a key name comes before it, so "key 5"
            // presses the key named 5 for one frame.
            bool timed = args.Length > 1 && IsNumber(args.Last());
            string key = string.Join(" ", timed ? allButLast : args);
            Host.Key(key, true);
            Host.Run(timed ? Number(args.Last()) : Host.FrameTime);
            Host.Key(key, false);
            // This frame after letting go lets scripts see the key come up.
            Host.Frame();
            break;
        case "rpm":
            foreach (GameObject go in Host.All())
                if (go.GetComponent<WheelCollider>() != null)
                    go.GetComponent<WheelCollider>().rpm = Number(args[0]);
            break;
        case "trigger":
        case "leave":
        case "collide":
        case "part":
            string message = w[0] == "trigger" ? "OnTriggerEnter" : w[0] == "leave" ? "OnTriggerExit" : w[0] == "collide" ? "OnCollisionEnter" : "OnCollisionExit";
            Host.Touch(Get(args[0]), Get(args[1]), message);
            Host.Frame();
            break;
        case "show":
            Console.WriteLine(Show(Get(string.Join(" ", args))));
            break;
        default:
            Console.WriteLine("unknown command: " + line);
            break;
        }
    }

    public static string Show(GameObject go)
    {
        // Each later field is added only when the object has that component. The labels are those
        // Host recorded for this object.
        string s = go.name + ": active=" + go.activeInHierarchy + " pos=" + go.transform.position + " rot=" + go.transform.eulerAngles;
        GUITexture texture = go.guiTexture;
        if (texture)
            s += " texture=" + (texture.texture ? texture.texture.name : "none") + " alpha=" + texture.color.a.ToString("0.00") + " enabled=" + texture.enabled;
        if (go.GetComponent<Renderer>())
            s += " alpha=" + go.GetComponent<Renderer>().material.color.a.ToString("0.00");
        if (go.guiText)
            s += " text=\"" + go.guiText.text + "\"";
        if (go.audio)
            s += " playing=" + go.audio.isPlaying;
        if (go.camera)
            s += " fov=" + go.camera.fieldOfView;
        if (go.rigidbody)
            s += " drag=" + go.rigidbody.drag;
        WheelCollider wheel = go.GetComponent<WheelCollider>();
        if (wheel)
            s += " steer=" + wheel.steerAngle + " torque=" + wheel.motorTorque + " brake=" + wheel.brakeTorque;
        foreach (string label in Host.Labels(go))
            s += " label=\"" + label + "\"";
        return s;
    }
}
