// Stand-in for Unity's components and services (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement):
// camera, colliders and raycasts, renderers, animator, audio, UI data, input, time, scenes, prefs and
// logging. Nothing is drawn or heard: each keeps what was set, and time-based state follows game time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// A fixed 1080 in this stub, where Unity's pixelHeight is the height of the real viewport.
        /// </summary>
        public const float pixelHeight = 1080f;
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;
        float pixelWidth => aspect * pixelHeight;
        float unitsPerPixel => 2f * orthographicSize / pixelHeight;

        public static Camera main => Engine.FindAll<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        /// <summary>
        /// This always maps as an orthographic camera looking along +Z and ignores the camera's
        /// rotation, while Unity uses the camera's projection and rotation.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (p.x - pixelWidth / 2f) * unitsPerPixel, eye.y + (p.y - pixelHeight / 2f) * unitsPerPixel, eye.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 eye = transform.position;
            return new Vector3((w.x - eye.x) / unitsPerPixel + pixelWidth / 2f, (w.y - eye.y) / unitsPerPixel + pixelHeight / 2f, w.z - eye.z);
        }

        /// <summary>
        /// The ray starts at the camera's own depth and always points along +Z, while Unity starts
        /// it on the near clip plane along the camera's forward.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), Vector3.forward);
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        protected abstract Vector3 localSize { get; }

        /// <summary>The world box, by the object's position and lossy scale.</summary>
        public Bounds bounds
        {
            // Rotation is left out of this box, while Unity's bounds enclose the rotated collider.
            get
            {
                Vector3 scale = transform.lossyScale, size = Vector3.Scale(scale, localSize);
                return new Bounds(transform.position + Vector3.Scale(scale, center), new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)));
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        protected override Vector3 localSize => size;
    }

    /// <summary>Stands as its bounding box, upright along Y.</summary>
    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f, height = 2f;
        protected override Vector3 localSize => new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius);
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        /// <summary>
        /// Each collider is hit at its world bounding box, not its shape. A ray that starts inside
        /// a box reports it at distance 0, whereas Unity skips colliders that the ray starts
        /// inside.
        /// </summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in Engine.LiveColliders())
            {
                float d = c.bounds.RayEntry(ray);
                if (d >= 0 && d <= maxDistance) hits.Add(new RaycastHit { collider = c, distance = d });
            }
            return hits.ToArray();
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public int sortingOrder;

        /// <summary>The sprite's bounds placed by the object's transform.</summary>
        public Bounds bounds
        {
            get
            {
                if (sprite == null) return new Bounds(transform.position, Vector3.zero);
                Vector3 scale = transform.lossyScale;
                return new Bounds(transform.position + Vector3.Scale(scale, sprite.bounds.center), Vector3.Scale(scale, sprite.bounds.size));
            }
        }
    }

    /// <summary>A blank placeholder: only its bounds.</summary>
    public class Sprite : Object
    {
        public Bounds bounds;
    }

    public class AnimationCurve { }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimatorControllerParameter
    {
        public string name;
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
        public AnimatorControllerParameter[] parameters = new AnimatorControllerParameter[0];
    }

    /// <summary>Keeps the state played and the parameters set; triggers stay set as bools.</summary>
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController = new RuntimeAnimatorController();
        readonly Dictionary<string, bool> values = new Dictionary<string, bool>();
        public string stateName { get; private set; }

        public AnimatorControllerParameter[] parameters => runtimeAnimatorController.parameters;
        public void Play(string state) => stateName = state;
        public void SetTrigger(string name) => values[name] = true;
        public void SetBool(string name, bool value) => values[name] = value;
        public bool GetBool(string name) => values.TryGetValue(name, out bool v) && v;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>Plays from Play until Stop, a change of clip or, unless looping, until the clip's length has passed.</summary>
    public class AudioSource : Behaviour
    {
        public bool loop, mute;
        AudioClip currentClip;
        bool playing;
        double startedAt;

        public AudioClip clip
        {
            get => currentClip;
            set
            {
                currentClip = value;
                playing = false;
            }
        }

        public bool isPlaying => playing && (loop || clip == null || Engine.time - startedAt < clip.length);

        public void Play()
        {
            playing = true;
            startedAt = Engine.time;
        }

        public void Stop() => playing = false;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public enum TextureFormat { RGBA4444 }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
        /// <summary>
        /// The coordinates index the array directly, so one outside the texture throws, where Unity
        /// clamps or repeats it by wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) => pixels[y * width + x];
        public void Apply() { }
    }

    public class Canvas : Behaviour { }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public enum KeyCode { H, I, O, S, U, W, Y }

    /// <summary>Set by the host for one frame (Engine.MouseDown, MouseUp, KeyDown).</summary>
    public static class Input
    {
        internal static bool down, held, up;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime => Engine.deltaTime;
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        /// <summary>Set by the host.</summary>
        public static string persistentDataPath = Path.GetTempPath();
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        /// <summary>No browser here: the last address asked for.</summary>
        public static string openedURL;

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("OpenURL " + url);
        }
    }

    /// <summary>Integers kept in a file under persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        /// <summary>
        /// The file is read again on every GetInt and rewritten on every SetInt, while Unity keeps
        /// prefs in memory and writes them on Save or quit.
        /// </summary>
        static Dictionary<string, int> Read() => File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Resources
    {
        /// <summary>
        /// This looks up a host-registered GameObject by exact path, so any other asset type gives
        /// null, unlike Unity, which loads any asset from a Resources folder.
        /// </summary>
        public static T Load<T>(string path) where T : Object => Engine.prefabs.TryGetValue(path, out GameObject g) ? g as T : null;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color;
        public bool preserveAspect;
    }

    public class RawImage : Behaviour
    {
        public Texture texture;

        public void SetNativeSize()
        {
            if (transform is RectTransform rect && texture != null) rect.sizeDelta = new Vector2(texture.width, texture.height);
        }
    }

    public class AspectRatioFitter : Behaviour
    {
        public enum AspectMode { None, WidthControlsHeight, HeightControlsWidth, FitInParent, EnvelopeParent }
        public AspectMode aspectMode;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }
        internal Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    /// <summary>A load takes effect at the end of the frame.</summary>
    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        /// <summary>
        /// The mode is ignored, so an Additive load is requested just like a Single one, unlike
        /// Unity.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => Engine.RequestLoad(sceneBuildIndex);
        public static Scene GetActiveScene() => Engine.activeScene;
        internal static void RaiseLoaded(Scene scene, LoadSceneMode mode) => sceneLoaded?.Invoke(scene, mode);
        internal static void ClearHandlers() => sceneLoaded = null;
    }
}
