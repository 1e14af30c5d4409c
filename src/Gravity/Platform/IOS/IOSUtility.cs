/*
 * Both clipboard methods are empty, so GetClipboard never invokes its callback; the channel ID is
 * a constant.
 */
namespace Gravity.Platform.IOS
{
    using System;
    using Gravity.Platform;
    public class IOSUtility : ISystemUtility
    {
        public void SetClipboard(string text) { }
        public void GetClipboard(Action<string> callback) { }
        public string GetChannelID()
        {
            return "ios";
        }
    }
}
