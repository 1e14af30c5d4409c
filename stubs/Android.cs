// Stand-in for the Android side that AndroidUtility reaches by Java class name: the Unity player
// with its activity, and the game's Java plug-in, written in C# under the same full names. The
// device clipboard is a field here; the channel comes from the CHANNEL_ID setting.
using System.Text.Json;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayerActivity
    {
        // There is one thread here, so the UI thread's work runs at once.
        public void runOnUiThread(AndroidJavaRunnable runnable)
        {
            runnable();
        }
    }

    public class UnityPlayer
    {
        public static UnityPlayerActivity currentActivity = new UnityPlayerActivity();

        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            GameObject.Find(objectName)?.SendMessage(methodName, message);
        }
    }
}

namespace com.welsato.minigame.common
{
    using com.unity3d.player;

    public class AndroidUtility
    {
        private static readonly AndroidUtility instance = new AndroidUtility();
        private string clipboard = string.Empty;

        public static AndroidUtility GetInstance()
        {
            return instance;
        }

        public void SetClipboard(string label, string text)
        {
            clipboard = text;
        }

        public void GetClipboard()
        {
            var json = JsonSerializer.Serialize(new { method = "OnGetClipboard", args = clipboard });
            UnityPlayer.UnitySendMessage("AndroidUtility", "NotifyCallback", json);
        }

        public string GetChannelID()
        {
            return System.Environment.GetEnvironmentVariable("CHANNEL_ID");
        }
    }
}
