/*
 * Platform contract for clipboard access and a channel ID; clipboard reads report back through a
 * callback.
 */
namespace Gravity.Platform
{
    using System;
    public interface ISystemUtility
    {
        void SetClipboard(string text);
        void GetClipboard(Action<string> callback);
        string GetChannelID();
    }
}
