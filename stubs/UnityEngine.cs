// Stand-in for the Unity engine (UnityEngine.dll): only the members that src/ calls. There is no
// engine, no JVM and no screen here; the Java classes are reached by name in this assembly
// (see Android.cs), and the GUI prints its rows to the console.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null);
        }

        // There are no scenes to load here, so every object already outlives them.
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        private static readonly List<GameObject> live = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();
        private readonly string name;

        public GameObject(string name)
        {
            this.name = name;
            live.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            component.Run("Awake");
            return component;
        }

        internal static GameObject Find(string name)
        {
            return live.Find(obj => obj.name == name);
        }

        internal void SendMessage(string methodName, object value)
        {
            foreach (var component in components)
                component.Run(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        // Calls the engine message of that name, as the engine does, whatever its access.
        internal void Run(string methodName, params object[] args)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
        }
    }

    public class MonoBehaviour : Component { }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Console.WriteLine(format, args);
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            Console.WriteLine("Warning: " + format, args);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine(exception);
        }
    }

    public static class Application
    {
        // The player's version setting.
        public static string version => Environment.GetEnvironmentVariable("APP_VERSION");
    }

    public static class Handheld
    {
        // There is no device to shake: each vibration is counted and shown on the console.
        public static int vibrations { get; private set; }

        public static void Vibrate()
        {
            vibrations++;
            Console.WriteLine("Handheld.Vibrate");
        }
    }

    public delegate void AndroidJavaRunnable();

    public static class AndroidJNI
    {
        public static int AttachCurrentThread() { return 0; }
    }

    /// <summary>
    /// Wraps an instance of the C# class that stands in for a Java class.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        private readonly object target;
        protected Type type;

        internal AndroidJavaObject(object target)
        {
            this.target = target;
            type = target?.GetType();
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(methodName, BindingFlags.Instance, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Wrap<T>(Invoke(methodName, BindingFlags.Instance, args));
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Wrap<T>(Invoke(methodName, BindingFlags.Static, args));
        }

        public T GetStatic<T>(string fieldName)
        {
            return Wrap<T>(type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static).GetValue(null));
        }

        public void Dispose() { }

        private object Invoke(string methodName, BindingFlags kind, object[] args)
        {
            return type.GetMethod(methodName, BindingFlags.Public | kind).Invoke(target, args);
        }

        private static T Wrap<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(value);
            return (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(null)
        {
            type = Type.GetType(className, true);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        // There is no pointer here, so a window is never dragged.
        public static void DragWindow() { }
    }

    public class GUILayoutOption { }

    /// <summary>
    /// Draws each row of controls as a line on the console; input comes from <see cref="Frame"/>.
    /// </summary>
    public static class GUILayout
    {
        private static string row = string.Empty;

        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text)
        {
            Console.WriteLine("== " + text + " ==");
            func(id);
            return screenRect;
        }

        public static void BeginHorizontal()
        {
            row = string.Empty;
        }

        public static void EndHorizontal()
        {
            Console.WriteLine(row.TrimEnd());
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
            row += text + " ";
        }

        public static string TextField(string text)
        {
            text = Frame.typed ?? text ?? string.Empty;
            row += "[" + text + "] ";
            return text;
        }

        public static bool Button(string text)
        {
            row += "<" + text + "> ";
            return Frame.clicked == text;
        }

        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }
    }

    /// <summary>
    /// The host's side of the engine loop: runs one frame of a behaviour's OnGUI with what the
    /// host typed into the text field and the label of the button it clicked, if any.
    /// </summary>
    public static class Frame
    {
        internal static string typed, clicked;

        public static void Run(MonoBehaviour behaviour, string typedText, string clickedButton)
        {
            typed = typedText;
            clicked = clickedButton;
            try
            {
                behaviour.Run("OnGUI");
            }
            finally
            {
                typed = clicked = null;
            }
        }
    }
}
