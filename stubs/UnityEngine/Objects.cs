// Stand-in for the Unity engine: a plain replacement with only what the game's scripts call, so that
// they build and run here. No physics, rendering or sound; Engine.cs holds the host's side.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal virtual bool alive => true;

        // As in the engine, a destroyed object equals null.
        static bool Dead(Object o) => o is null || !o.alive;
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Removes at once and accepts only a GameObject, so a component throws
        /// InvalidCastException. Unity instead destroys after the current Update loop, and given a
        /// component, removes just that component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Remove((GameObject)obj);
        /// <summary>
        /// A component here throws InvalidCastException, while Unity keeps that component's whole
        /// GameObject over loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        /// <summary>The first T on an active object.</summary>
        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.live).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, destroyed, kept;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal override bool alive => !destroyed;
        internal bool live => active && !destroyed;
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => active;
        public GameObject gameObject => this;
        public Transform transform => GetComponent<Transform>();
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (active) (component as MonoBehaviour)?.Wake();
            return component;
        }

        /// <summary>Activating wakes scripts not yet awake; deactivating stops their coroutines.</summary>
        public void SetActive(bool value)
        {
            active = value;
            if (!value) Engine.StopCoroutines(this);
            else foreach (var script in components.OfType<MonoBehaviour>().ToArray()) script.Wake();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool alive => gameObject.alive;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        bool awake;
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine(this, routine));

        internal void Wake()
        {
            if (awake) return;
            awake = true;
            Send("Awake");
        }

        /// <summary>Calls a message by name, public or private; one that returns IEnumerator runs as a coroutine.</summary>
        internal void Send(string message, params object[] args)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method?.Invoke(this, args) is IEnumerator routine) StartCoroutine(routine);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        Quaternion turn = Quaternion.identity;
        public Vector3 position { get; set; }
        /// <summary>The default Quaternion stands for no rotation.</summary>
        public Quaternion rotation
        {
            get => turn;
            set => turn = value.Equals(default(Quaternion)) ? Quaternion.identity : value;
        }
        public Vector3 eulerAngles
        {
            get => turn.EulerAngles();
            set => turn = Quaternion.Euler(value.x, value.y, value.z);
        }
        public void Rotate(Vector3 eulers) => turn = Quaternion.Multiply(turn, Quaternion.Euler(eulers.x, eulers.y, eulers.z));
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class WheelCollider : Collider
    {
        public float motorTorque { get; set; }
        public float steerAngle { get; set; }
    }

    public class Collision
    {
        internal Collision(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
    }

    public enum RigidbodyConstraints { None = 0, FreezePosition = 14 }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
    }

    public class AudioSource : Component
    {
        float level = 1;
        public float volume { get => level; set => level = System.Math.Clamp(value, 0, 1); }
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
