// 替身（stand-in）：Unity 引擎（UnityEngine、UnityEngine.UI）里脚本和 example 用到的部分，不是 Unity。Engine 给宿主跑帧。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            scene.Add(this);
            transform = (Transform)Add(Array.IndexOf(types, typeof(RectTransform)) < 0 ? new Transform() : new RectTransform());
            foreach (Type type in types)
                if (type != typeof(RectTransform)) Add((Component)Activator.CreateInstance(type));
        }

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        private Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (activeSelf) component.Wake();
            return component;
        }

        public T GetComponent<T>() where T : class => components.Find(c => c is T) as T;

        /// <summary>
        /// Only sets the flag and runs any pending Awake; unlike Unity, OnEnable and OnDisable are
        /// never called.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) foreach (Component component in components.ToArray()) component.Wake();
        }

        public static GameObject Find(string name) => scene.Find(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal void Wake()
        {
            if (awoken) return;
            awoken = true;
            Call("Awake");
        }

        internal void Call(string method)
        {
            if (this is MonoBehaviour)
                GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition, localScale = new Vector3(1f, 1f, 1f);
        /// <summary>
        /// position just mirrors localPosition here, whereas in Unity it is world space and differs
        /// under a moved or scaled parent.
        /// </summary>
        public Vector3 position { get => localPosition; set => localPosition = value; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta, anchoredPosition;
    }

    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    public static class Engine
    {
        public static void NewScene() => GameObject.scene.Clear();

        //照 Unity：激活对象上的脚本先 Start 一次，再 Update
        public static void RunFrame()
        {
            foreach (bool starting in new[] { true, false })
                foreach (GameObject o in GameObject.scene.ToArray())
                    foreach (Component component in o.components.ToArray())
                        if (o.activeSelf && component.started != starting)
                        {
                            component.started = true;
                            component.Call(starting ? "Start" : "Update");
                        }
        }

        //像场景加载一样给 [SerializeField] 字段赋值
        public static void SetField(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 one => new Vector2(1f, 1f);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3();
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        /// <summary>
        /// Takes effect at once and ignores fullscreen, whereas Unity applies the new resolution
        /// only after the current frame.
        /// </summary>
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public static class Application
    {
        public static string persistentDataPath;
        public static RuntimePlatform platform;
    }

    public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    public class SerializeField : Attribute { }
}

namespace UnityEngine.SceneManagement { }

namespace UnityEngine.EventSystems { }

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
        /// <summary>
        /// Null when the object was built without a RectTransform, whereas a Unity Text always has
        /// one.
        /// </summary>
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;

        public class ButtonClickedEvent
        {
            private Action calls;
            public void AddListener(Action call) => calls += call;
            public void RemoveListener(Action call) => calls -= call;
            public void Invoke() => calls?.Invoke();
        }
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }
}
