/*
 * Clipboard writes do nothing, reads call back at once with an empty string, and the channel ID is
 * constant.
 */
namespace Gravity.Platform
{
    using System;
    public class DummyUtility : ISystemUtility
    {
        public void SetClipboard(string text) { }
        public void GetClipboard(Action<string> callback) { callback(string.Empty); }
        public string GetChannelID() { return "Test"; }
    }
}
