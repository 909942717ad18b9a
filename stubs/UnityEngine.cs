// Stand-in for the Unity engine (UnityEngine), not Unity itself: a plain scene of objects, a frame loop, input,
// a GUI that records what it draws, and PlayerPrefs in a file; only the members that the game's scripts and the
// example host call. Nothing is rendered and there is no physics: the host makes objects meet with Engine.Collide.
using System.Collections;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the original's GameObject with all its components and their field values into the scene.
        public static Object Instantiate(Component original, Vector3 position, Quaternion rotation)
        {
            // The copy keeps the original's name, unlike Unity, which adds "(Clone)".
            var copy = new GameObject(original.gameObject.name) { tag = original.gameObject.tag };
            copy.components.Clear();
            foreach (var component in original.gameObject.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy.GetComponent(original.GetType());
        }

        // The object leaves the scene at the end of the frame.
        public static void Destroy(Object obj) => Engine.destroyed.Add(obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public List<Component> components = new();

        // A new object joins the running scene; a prefab is one that the host takes out of it.
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform => (Transform)GetComponent(typeof(Transform));
        public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.Find(obj => obj.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs the coroutine to its first yield at once, then on from frame to frame.
        public void StartCoroutine_Auto(IEnumerator routine)
        {
            var coroutine = new Engine.Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            Engine.Step(coroutine);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Vector3 angles;

        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(value.x, value.y, (value.z % 360 + 360) % 360);
        }

        public Quaternion rotation
        {
            get => new Quaternion { eulerAngles = angles };
            set => eulerAngles = value.eulerAngles;
        }

        /// <summary>
        /// Moves along world axes; Unity's Translate moves along the object's own turned axes by
        /// default.
        /// </summary>
        public void Translate(Vector3 translation) => position += translation;
        public void Rotate(Vector3 angles) => eulerAngles = this.angles + angles;
    }

    public class Rigidbody : Component
    {
        public Vector3 force;
        public void AddForce(Vector3 force) => this.force += force;
        /// <summary>
        /// Adds the force unturned, unlike Unity, which turns it by the body's rotation.
        /// </summary>
        public void AddRelativeForce(Vector3 force) => this.force += force;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    // Blank placeholders for the art: a name and nothing else.
    public class Material : Object { }
    public class GUISkin : Object { }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    // Holds the angles of a turn.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    // Where a GUI control would stand; nothing is drawn.
    public struct Rect
    {
        public Rect(float x, float y, float width, float height) { }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
    }

    // Orthographic: the screen's centre at world (0, 0), its height ten world units.
    public class Camera
    {
        public static Camera main = new Camera();
        static float pixels => Screen.height / 10f;

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            new Vector3((p.x - Screen.width / 2f) / pixels, (p.y - Screen.height / 2f) / pixels, p.z);

        public Vector3 WorldToScreenPoint(Vector3 p) =>
            new Vector3(p.x * pixels + Screen.width / 2f, p.y * pixels + Screen.height / 2f, p.z);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed here; Unity's deltaTime is the length of the last frame.
        /// </summary>
        public static float deltaTime = 0.02f;
        public static int frameCount;
    }

    // The host holds axes and keys; a key let go is up for the one frame after.
    public static class Input
    {
        public static Dictionary<string, float> axes = new();
        public static HashSet<string> keys = new(), keysUp = new();

        /// <summary>
        /// An unknown axis gives 0 here, unlike Unity, which throws.
        /// </summary>
        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
        public static bool GetKey(string name) => keys.Contains(name);
        public static bool GetKeyUp(string name) => keysUp.Contains(name);
    }

    // Records the text of each control drawn in the frame; the host clicks a caption or types into the text field.
    public static class GUI
    {
        public static GUISkin skin;
        public static List<string> drawn = new();
        public static string clicked, typed;

        public static void Label(Rect position, string text) => drawn.Add(text);

        public static bool Button(Rect position, string text)
        {
            drawn.Add(text);
            return text == clicked;
        }

        public static string TextField(Rect position, string text, int maxLength)
        {
            if (typed != null)
                text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
            drawn.Add(text);
            return text;
        }
    }

    // The host registers a builder for each level number; a load empties the scene at the end of the frame.
    public static class Application
    {
        public static Dictionary<int, Action> levels = new();
        public static int loadedLevel;
        public static int? levelToLoad;
        public static bool quitting;

        public static void LoadLevel(int index) => levelToLoad = index;
        public static void Quit() => quitting = true;
    }

    // Kept in a JSON file so that they outlive the program; the path is a setting.
    public static class PlayerPrefs
    {
        public static string path = "playerprefs.json";

        static Dictionary<string, string> Load() =>
            File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new();

        static void Change(Action<Dictionary<string, string>> change)
        {
            var prefs = Load();
            change(prefs);
            File.WriteAllText(path, JsonSerializer.Serialize(prefs));
        }

        public static bool HasKey(string key) => Load().ContainsKey(key);
        public static string GetString(string key) => Load().GetValueOrDefault(key, "");
        public static void SetString(string key, string value) => Change(prefs => prefs[key] = value);
        public static void DeleteKey(string key) => Change(prefs => prefs.Remove(key));
    }

    // The engine's loop, as Unity runs it: the scene, frames, coroutines and collisions.
    public static class Engine
    {
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public int resumeFrame;
        }

        public static List<GameObject> scene = new();
        internal static List<Object> destroyed = new();
        internal static List<Coroutine> coroutines = new();

        // One frame: Start for scripts not yet started, FixedUpdate, Update, coroutines, OnGUI;
        // then the frame's destroys and a level load that was asked for.
        public static void Frame()
        {
            Time.frameCount++;
            var scripts = scene.SelectMany(obj => obj.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(script => !script.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            scripts.ForEach(script => Call(script, "FixedUpdate"));
            scripts.ForEach(script => Call(script, "Update"));
            coroutines.Where(coroutine => coroutine.resumeFrame <= Time.frameCount).ToList().ForEach(Step);
            GUI.drawn.Clear();
            scripts.ForEach(script => Call(script, "OnGUI"));
            GUI.clicked = GUI.typed = null;
            Input.keysUp.Clear();
            // Only whole objects leave; a destroyed component stays, unlike Unity, which removes
            // it.
            scene.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            if (Application.levelToLoad is int level)
            {
                Application.levelToLoad = null;
                scene.Clear();
                Application.loadedLevel = level;
                Application.levels[level]();
            }
            coroutines.RemoveAll(coroutine => !scene.Contains(coroutine.owner.gameObject));
        }

        // Two objects meet: OnCollisionEnter on every script of each; one that returns IEnumerator runs as a coroutine.
        public static void Collide(GameObject a, GameObject b)
        {
            Meet(a, b);
            Meet(b, a);
        }

        static void Meet(GameObject obj, GameObject other)
        {
            foreach (var script in obj.components.OfType<MonoBehaviour>().ToList())
                if (Call(script, "OnCollisionEnter", new Collision { gameObject = other }) is IEnumerator routine)
                    script.StartCoroutine_Auto(routine);
        }

        /// <summary>
        /// Only public methods are found, while Unity also calls private ones.
        /// </summary>
        static object Call(MonoBehaviour script, string method, params object[] args) =>
            script.GetType().GetMethod(method)?.Invoke(script, args);

        // Runs a coroutine to its next yield; after WaitForSeconds it goes on once that many seconds of frames have passed.
        internal static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            var wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeFrame = Time.frameCount + (wait == null ? 1 : (int)Math.Ceiling(wait.seconds / Time.deltaTime - 0.001));
        }
    }
}
