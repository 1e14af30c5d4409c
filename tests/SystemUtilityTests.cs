/*
 * Tests SystemUtility against the stubs: clipboard copy and paste, channel and version code from
 * environment settings, vibration counting, routing of Android replies to callbacks, the
 * DummyUtility and IOSUtility results, and the debug window driven one frame at a time. Tests
 * share environment variables and static engine state, so each test sets the setting it reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Gravity.Platform;
using Gravity.Platform.Android;
using Gravity.Platform.IOS;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SystemUtilityTests
{
    static string Paste()
    {
        // Read right after the call, so this expects the reply before GetClipboard returns, as the
        // stub's GetClipboard sends it at once.
        string pasted = null;
        SystemUtility.Instance.GetClipboard(x => pasted = x);
        return pasted;
    }

    static string Reply(string text)
    {
        // The text goes in unescaped, so it must hold no quote or backslash.
        return "{\"method\":\"OnGetClipboard\",\"args\":\"" + text + "\"}";
    }

    [Fact]
    public void PasteGivesTheLastCopy()
    {
        SystemUtility.Instance.SetClipboard("first");
        Assert.Equal("first", Paste());
        SystemUtility.Instance.SetClipboard("second");
        Assert.Equal("second", Paste());
    }

    [Fact]
    public void ChannelIdIsTheSetting()
    {
        Environment.SetEnvironmentVariable("CHANNEL_ID", "store");
        Assert.Equal("store", SystemUtility.Instance.GetChannelID());
    }

    /// <summary>
    /// With three parts, "1.2.3" is expected to give 10203; an empty or two-part version gives 0.
    /// </summary>
    [Theory]
    [InlineData("1.2.3", 10203)]
    [InlineData("", 0)]
    [InlineData("1.2", 0)]
    public void VersionCode(string version, int code)
    {
        Environment.SetEnvironmentVariable("APP_VERSION", version);
        Assert.Equal(code, SystemUtility.Instance.GetVersionCode());
    }

    [Fact]
    public void ImpactVibrateVibratesOnce()
    {
        var before = Handheld.vibrations;
        SystemUtility.Instance.ImpactVibrate();
        Assert.Equal(before + 1, Handheld.vibrations);
    }

    [Fact]
    public void RepliesReachOnlyAWaitingCallbackOnce()
    {
        SystemUtility.Instance.SetClipboard("copied");
        // No callback is waiting yet, so this stale reply must be dropped.
        AndroidUtility.Instance.NotifyCallback(Reply("stale"));
        var pasted = new List<string>();
        SystemUtility.Instance.GetClipboard(pasted.Add);
        // The callback has already been answered, so this second reply must not reach it.
        AndroidUtility.Instance.NotifyCallback(Reply("again"));
        Assert.Equal(new[] { "copied" }, pasted);

        // Debug writes to the console, so the warning is captured by swapping Console.Out and
        // restoring it in finally.
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            AndroidUtility.Instance.NotifyCallback("{\"method\":\"OnUnknown\",\"args\":\"x\"}");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("Unhandled message, method=OnUnknown", log.ToString());
    }

    [Fact]
    public void OtherPlatforms()
    {
        string pasted = null;
        new DummyUtility().GetClipboard(x => pasted = x);
        Assert.Equal(string.Empty, pasted);
        Assert.Equal("Test", new DummyUtility().GetChannelID());

        var answered = false;
        // No reply comes during the call.
        new IOSUtility().GetClipboard(x => answered = true);
        Assert.False(answered);
        Assert.Equal("ios", new IOSUtility().GetChannelID());
    }

    [Fact]
    public void DebugWindowPastesWhatItCopied()
    {
        var debug = new GameObject("SystemUtilityDebug").AddComponent<SystemUtilityDebug>();
        Frame.Run(debug, "first", null);
        Frame.Run(debug, null, "Copy");
        Frame.Run(debug, "second", null);
        // "second" is still in the field when Paste is clicked, so the field returning to "first"
        // shows the copy was kept.
        Frame.Run(debug, null, "Paste");
        Assert.Equal("first", debug.content);
    }
}
