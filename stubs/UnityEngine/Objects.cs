/*
 * Stand-in for Unity's object model: Object, GameObject, Component, Transform, MonoBehaviour and
 * the plain components (Collider, Renderer, AudioSource, GUIText), with textures, Resources and
 * WWW. A destroyed object equals null; GameObjects live in the Engine's world.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Instantiate accepts only a GameObject here; the cast throws for a component, which Unity
    /// accepts. It copies no child objects. It copies every instance field, private or not, where
    /// Unity copies only serialized ones.
    /// </summary>
    public class Object
    {
        string objectName;
        internal bool destroyed;

        // A component shares its GameObject's name and life.
        internal virtual Object Holder
        {
            get { return this; }
        }

        public string name
        {
            get { return Holder.objectName; }
            set { Holder.objectName = value; }
        }

        internal static bool Dead(Object o)
        {
            return (object)o == null || (object)o.Holder == null || o.Holder.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !Dead(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            return Dead(a) ? Dead(b) : (object)a == (object)b;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            return this == o as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        // Copies a GameObject into the level, with copies of its components' fields.
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                    continue;
                Component clone = copy.AddComponent(c.GetType());
                for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(clone, f.GetValue(c));
            }
            return copy;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target.Holder).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool Kept
        {
            get { return kept || (transform.parent != null && transform.parent.gameObject.Kept); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        // Calls the named method, whatever its access, on each script of the object.
        public void SendMessage(string methodName, object value)
        {
            if (!Engine.Send(this, methodName, value))
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal void Collect<T>(List<T> found)
        {
            foreach (Component c in components)
                if (c is T)
                    found.Add((T)(object)c);
            foreach (Transform child in transform.children)
                child.gameObject.Collect(found);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override Object Holder
        {
            get { return gameObject; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public AudioSource audio
        {
            get { return gameObject.audio; }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            // This includes objects that are not active, whereas Unity's overload without
            // includeInactive skips them.
            List<T> found = new List<T>();
            gameObject.Collect(found);
            return found.ToArray();
        }

        public void SendMessage(string methodName, object value)
        {
            gameObject.SendMessage(methodName, value);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        /// <summary>
        /// Here position is a plain field that ignores the parent, unlike Unity, where it is the
        /// world position and moves with the parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            d.Normalize();
            if (d.magnitude == 0)
                return;
            rotation = Quaternion.Euler((float)Math.Asin(-d.y) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Renderer : Component
    {
        Material shared;
        public bool enabled = true;

        public Material material
        {
            get { return shared ?? (shared = new Material()); }
        }
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        /// <summary>
        /// Only logs the call and plays no sound, unlike Unity.
        /// </summary>
        public void Play()
        {
            Debug.Log("AudioSource.Play " + name);
        }
    }

    public class AudioClip : Object
    {
    }

    public class GUIText : Component
    {
        public string text;
    }

    public class Font : Object
    {
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        // The size comes from the PNG header: width and height, big-endian, at bytes 16 and 20.
        internal Texture2D(string name, byte[] png)
        {
            this.name = name;
            if (png.Length >= 24)
            {
                width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
                height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
            }
        }
    }

    public class AssetBundle : Object
    {
        internal readonly byte[] bytes;

        internal AssetBundle(byte[] bytes)
        {
            this.bytes = bytes;
        }
    }

    public static class Resources
    {
        // Resources/<path>.png beside the assemblies, as a texture named by its path; null without it.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            return File.Exists(file) ? new Texture2D(path, File.ReadAllBytes(file)) : null;
        }

        public static Object Load(string path, Type type)
        {
            // The type is ignored here, while Unity returns only an asset of that type.
            return Load(path);
        }
    }

    // Reads the whole address when made: http(s) through HttpClient, file:// from disk.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        readonly string url;

        public readonly string error;
        public readonly byte[] bytes;

        public WWW(string url)
        {
            this.url = url;
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                {
                    bytes = File.ReadAllBytes(uri.LocalPath);
                    return;
                }
                using (HttpResponseMessage response = client.Send(new HttpRequestMessage(HttpMethod.Get, uri)))
                {
                    if ((int)response.StatusCode >= 400)
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    else
                        bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public float progress
        {
            // Always 1 because the constructor has already finished the request; in Unity, WWW
            // downloads in the background and progress rises while it runs.
            get { return 1; }
        }

        public string text
        {
            get { return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes); }
        }

        public Texture2D texture
        {
            get { return bytes == null ? null : new Texture2D(url, bytes); }
        }

        public AssetBundle assetBundle
        {
            get { return bytes == null ? null : new AssetBundle(bytes); }
        }
    }
}
