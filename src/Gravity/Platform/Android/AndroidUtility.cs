/*
 * Bridges Unity to a Java singleton on Android for clipboard access and a channel ID. A lazily
 * created component that persists across scenes fetches the Java class, its singleton and the
 * current activity in Awake. Outgoing calls go through SendToJava, either directly or posted to
 * the activity's UI thread. Replies come back as JSON into NotifyCallback, which picks a handler
 * by method name. The clipboard text reaches the caller through one stored callback that is
 * cleared after use.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using Gravity.Platform;

namespace Gravity.Platform.Android
{
    /// <summary>
    /// Shape of the JSON replies from Java: method picks the entry in messageHandlers, and args is
    /// passed to that handler unchanged.
    /// </summary>
    public class JavaMessage
    {
        public string method;
        public string args;
    }

    public class AndroidUtility : MonoBehaviour, ISystemUtility
    {
        // Java class name
        private const string JavaClassName = "com.welsato.minigame.common.AndroidUtility";

        // The AndroidJavaClass object is used for static method calls
        private AndroidJavaClass javaClass;

        // The AndroidJavaObject object is used for non-static method calls
        private AndroidJavaObject javaObject;

        // Main unity activity object
        private AndroidJavaObject mainActivity;

        // Called when get clipboard from java
        private Action<string> getClipboardCallback;

        // Message dispatcher map, java to unity
        private Dictionary<string, Action<string>> messageHandlers;

        // The instance
        private static AndroidUtility instance;

        bool enableDebug = true;

        /// <summary>
        /// Unity's overloaded bool test treats a destroyed component as missing, so a new game
        /// object is made. Awake runs inside AddComponent, so the Java handles are set before this
        /// returns.
        /// </summary>
        public static AndroidUtility Instance
        {
            get
            {
                if (!instance)
                {
                    instance = CreateInstance();
                }
                return instance;
            }
        }

        private static AndroidUtility CreateInstance()
        {
            // Create AndroidUtility game object
            var obj = new GameObject("AndroidUtility");

            // Add AndroidUtility component
            var platformUtility = obj.AddComponent<AndroidUtility>();

            return platformUtility;
        }

        void Awake()
        {
            if (enableDebug)
                Debug.Log("Created AndroidUtility");
            AndroidJNI.AttachCurrentThread();

            // Get AndroidJavaClass
            javaClass = new AndroidJavaClass(JavaClassName);

            // Get single instance of the Java class, as an AndroidJavaObject
            javaObject = javaClass.CallStatic<AndroidJavaObject>("GetInstance");

            // Get main activity object
            using (var playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                mainActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");

            messageHandlers = new Dictionary<string, Action<string>>();
            messageHandlers.Add("OnGetClipboard", OnGetClipboard);
            // Keeps the object across scene loads, so the handlers and any pending clipboard
            // callback survive.
            DontDestroyOnLoad(gameObject);
        }

        private void SendToJava(string methodName, bool runOnUiThread, params object[] args)
        {
            try
            {
                // The try covers only posting the runnable; on this path the Java call itself runs
                // later on the activity's UI thread.
                if (runOnUiThread)
                {
                    mainActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                    {
                        javaObject.Call(methodName, args);
                    }));
                }
                else
                {
                    javaObject.Call(methodName, args);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        public void NotifyCallback(string json)
        {
            var message = JsonConvert.DeserializeObject<JavaMessage>(json);
            Action<string> handler;
            // A method name without a handler is dropped, and it is logged only when enableDebug
            // is set.
            if (messageHandlers.TryGetValue(message.method, out handler))
                handler(message.args);
            else
            {
                if(enableDebug)
                    Debug.LogWarningFormat("Unhandled message, method={0}, args={1}", message.method, message.args);
            }
        }

        void OnGetClipboard(string text)
        {
            if(getClipboardCallback != null)
            {
                getClipboardCallback(text);
                // Cleared after one use, so a reply that arrives with nothing pending is ignored.
                getClipboardCallback = null;
            }
        }

        public void SetClipboard(string text)
        {
            SendToJava("SetClipboard", true, "JXMiniGame", text);
        }

        public void GetClipboard(Action<string> callback)
        {
            // Only one request is tracked: a second call before the reply replaces the earlier
            // callback, which then never runs.
            getClipboardCallback = callback;
            SendToJava("GetClipboard", true);
        }

        public string GetChannelID()
        {
            // Called directly rather than through SendToJava, so it runs on the calling thread and
            // outside that try block.
            return javaObject.Call<string>("GetChannelID");
        }
    }
}
