// Stand-in for the iTween animation library, with only the calls the game makes: MoveTo,
// RotateTo and FadeTo run in scaled time over "time" seconds (default 1) after "delay" seconds
// (default 0), straight from the values at the start to the targets; "easetype" is not applied.
// A tween that begins ends the running ones of its kind on the same object.
// Axes that are not given keep their values; FadeTo's "alpha" defaults to 0.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Hashtable args;
    string kind;
    float elapsed;
    bool begun;
    Vector3 from;
    float fromAlpha;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, "fade"); }

    static void Launch(GameObject target, Hashtable args, string kind)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.kind = kind;
    }

    float Arg(string key, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }

    float Alpha
    {
        get { return guiTexture != null ? guiTexture.color.a : GetComponent<Renderer>() != null ? GetComponent<Renderer>().material.color.a : 0; }
        set
        {
            if (guiTexture != null)
                guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, value);
            else if (GetComponent<Renderer>() != null)
                GetComponent<Renderer>().material.color = new Color(1, 1, 1, value);
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < Arg("delay", 0))
            return;
        if (!begun)
        {
            // A tween that begins takes over from those of its kind already running.
            foreach (iTween other in gameObject.components.OfType<iTween>())
                if (other.begun && other.kind == kind)
                    Destroy(other);
            begun = true;
            from = kind == "move" ? transform.position : transform.eulerAngles;
            fromAlpha = Alpha;
        }
        float time = Arg("time", 1);
        float t = time > 0 ? Mathf.Clamp01((elapsed - Arg("delay", 0)) / time) : 1;
        if (kind == "move")
            transform.position = new Vector3(Mathf.Lerp(from.x, Arg("x", from.x), t), Mathf.Lerp(from.y, Arg("y", from.y), t), Mathf.Lerp(from.z, Arg("z", from.z), t));
        if (kind == "rotate")
            transform.eulerAngles = new Vector3(Mathf.LerpAngle(from.x, Arg("x", from.x), t), Mathf.LerpAngle(from.y, Arg("y", from.y), t), Mathf.LerpAngle(from.z, Arg("z", from.z), t));
        if (kind == "fade")
            Alpha = Mathf.Lerp(fromAlpha, Arg("alpha", 0), t);
        if (t >= 1)
            Destroy(this);
    }
}
