using UnityEngine;
using System;
using Gravity.Platform;
using Gravity.Platform.Android;
using Gravity.Platform.IOS;

namespace Gravity.Platform
{
    public class SystemUtility
    {
        #region
        bool enableDebug = false;
        private class Nested
        {
            internal static readonly SystemUtility instance = new SystemUtility();
        }
        public static SystemUtility Instance => Nested.instance;

        #endregion

        ISystemUtility systemUtility;

        SystemUtility()
        {
#if UNITY_EDITOR
            systemUtility = new DummyUtility();
#elif UNITY_ANDROID
            systemUtility = AndroidUtility.Instance;
#elif UNITY_IOS
            systemUtility = new IOSUtility();
#else
            systemUtility = new DummyUtility();
#endif
        }

        public void SetClipboard(string text)
        {
            if (enableDebug)
                Debug.LogFormat("SetClipboard, text={0}", text);
            systemUtility.SetClipboard(text);
        }

        public void GetClipboard(Action<string> callback)
        {
            if (enableDebug)
                Debug.LogFormat("GetClipboard, callback={0}", callback);
            systemUtility.GetClipboard(callback);
        }

        public string GetChannelID()
        {
            string channelID = systemUtility.GetChannelID();
            if (enableDebug)
                Debug.LogFormat("GetChannelID: {0}", channelID);
            return channelID;
        }

        public int GetVersionCode()
        {
            var str = Application.version;
            if (string.IsNullOrEmpty(str))
                return 0;
            var splitStr = str.Split('.');
            if (splitStr.Length != 3)
                return 0;
            var majorVersion = int.Parse(splitStr[0]);
            var minorVersion = int.Parse(splitStr[1]);
            var patch = int.Parse(splitStr[2]);
            return majorVersion * 10000 + minorVersion * 100 + patch;
        }

        public void ImpactVibrate()
        {
            Handheld.Vibrate();
        }
    }
}
