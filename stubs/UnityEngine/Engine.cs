// Stand-in for the Unity engine's services (no engine runs here): time, input, immediate GUI,
// GUI elements, cameras and ray casts against the colliders' boxes, bodies and colliders whose
// contacts the host hands in, sound state, saved prefs, resources, levels and the log. Nothing is
// drawn, played or simulated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        internal static HashSet<string> keys = new HashSet<string>(), keysDown = new HashSet<string>();
        internal static bool mouseHeld, mouseDown;
        public static Vector3 mousePosition { get; internal set; }
        public static bool multiTouchEnabled;
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }

        public static bool GetKey(string name) { return keys.Contains(name); }
        public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
        // KeyCode.UpArrow is the key named "up".
        public static bool GetKey(KeyCode key) { return GetKey(key.ToString().Replace("Arrow", "").ToLower()); }
        /// <summary>
        /// The axis name is ignored and the value jumps straight to -1, 0 or 1 from the left and
        /// right keys. Unity reads the named axis from its input settings, with smoothing.
        /// </summary>
        public static float GetAxis(string axisName) { return (GetKey("right") ? 1 : 0) - (GetKey("left") ? 1 : 0); }
        /// <summary>
        /// This stub ignores the button number and always reports the one held state, while Unity
        /// tracks buttons 0, 1 and 2 separately.
        /// </summary>
        public static bool GetMouseButton(int button) { return mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return mouseDown; }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Font : Object { }
    public class AudioClip : Object { }

    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
        public RectOffset padding = new RectOffset(0, 0, 0, 0);
    }

    // GUI rects have y down from the top of the screen.
    public static class GUI
    {
        static bool Inside(Rect r) { return r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)); }
        /// <summary>
        /// This returns true on the frame the button goes down inside the rect and ignores the
        /// style. Unity's GUI.Button reports a click when the button is released.
        /// </summary>
        public static bool Button(Rect position, string text) { return Input.mouseDown && Inside(position); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Input.mouseDown && Inside(position); }
        public static bool RepeatButton(Rect position, Texture image, GUIStyle style) { return Input.mouseHeld && Inside(position); }
        /// <summary>
        /// Nothing is drawn: the text is recorded against the running script's object for Host to
        /// report.
        /// </summary>
        public static void Label(Rect position, string text) { Host.labels.Add(new KeyValuePair<GameObject, string>(Host.current.gameObject, text)); }
        public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
    }

    public class GUIElement : Behaviour
    {
        public virtual Rect GetScreenRect() { return new Rect(transform.position.x * Screen.width, transform.position.y * Screen.height, 0, 0); }
        public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
    }

    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        public override Rect GetScreenRect()
        {
            Rect r = base.GetScreenRect();
            return new Rect(r.x + pixelInset.x, r.y + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main
        {
            get
            {
                GameObject go = Host.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.camera != null);
                return go == null ? null : go.camera;
            }
        }

        float TanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
        float Aspect { get { return (float)Screen.width / Screen.height; } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * TanHalf * Aspect, (position.y / Screen.height * 2 - 1) * TanHalf, 1);
            return new Ray(transform.position, transform.rotation * local);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((local.x / (local.z * TanHalf * Aspect) + 1) / 2 * Screen.width,
                (local.y / (local.z * TanHalf) + 1) / 2 * Screen.height, local.z);
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.MaxValue); }

        // Hits the nearest active collider whose world box (position ± size/2) the ray enters.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit { distance = distance };
            foreach (GameObject go in Host.objects.ToArray())
            {
                Collider c = go.GetComponent<Collider>();
                if (c == null || !go.activeInHierarchy)
                    continue;
                float near = 0, far = distance;
                Vector3 min = go.transform.position - c.size / 2, max = go.transform.position + c.size / 2;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    float o = axis == 0 ? ray.origin.x : axis == 1 ? ray.origin.y : ray.origin.z;
                    float d = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
                    float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z, hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
                    if (Math.Abs(d) < 1e-9f)
                    {
                        if (o < lo || o > hi)
                            far = -1;
                        continue;
                    }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < hitInfo.distance)
                    hitInfo = new RaycastHit { collider = c, distance = near };
            }
            return hitInfo.collider != null;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.gameObject.rigidbody != null)
                        return t.gameObject.rigidbody;
                return null;
            }
        }
    }

    // Wheel rpm is physics state that the host sets.
    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle, rpm;
    }

    public struct ContactPoint
    {
        public Collider thisCollider;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        // Nothing is heard here, so a one-shot clip leaves no state behind.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class PlayerPrefs
    {
        // The host names a file to keep the prefs in between runs; without one they stay in memory.
        internal static string file;
        internal static Dictionary<string, string> values;

        static Dictionary<string, string> All
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (file != null && File.Exists(file))
                        foreach (string line in File.ReadAllLines(file))
                            values[line.Split('\t')[0]] = line.Substring(line.IndexOf('\t') + 1);
                }
                return values;
            }
        }

        static void Set(string key, string value)
        {
            All[key] = value;
            // Every set rewrites the file at once, unlike Unity, which writes prefs to disk on
            // Save or on quit.
            if (file != null)
                File.WriteAllLines(file, All.Select(p => p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key) { int v; return int.TryParse(GetString(key), out v) ? v : 0; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return All.ContainsKey(key) ? All[key] : defaultValue; }
        public static void SetString(string key, string value) { Set(key, value); }
    }

    public static class Resources
    {
        static Dictionary<string, Object> files = new Dictionary<string, Object>();

        // A prefab the host registered, else a placeholder file in Resources/ beside the program.
        public static Object Load(string path)
        {
            if (Host.prefabs.ContainsKey(path))
                return Host.prefabs[path];
            if (!files.ContainsKey(path))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
                string found = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*").FirstOrDefault() : null;
                files[path] = found == null ? null : found.EndsWith(".ttf") ? new Font { name = path } : (Object)new Texture2D { name = path };
            }
            return files[path];
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        /// <summary>
        /// Only the name is stored for Host, whereas Unity itself loads the level.
        /// </summary>
        public static void LoadLevel(string name) { Host.nextLevel = name; }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
    }
}
