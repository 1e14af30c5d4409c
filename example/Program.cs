// Does the engine's part: the game's calls to SystemUtility, then the debug window, one frame for
// each line of standard input. "Copy" or "Paste" clicks that button, an empty line only redraws,
// any other line is typed into the Content field.
using System;
using Gravity.Platform;
using UnityEngine;

Console.WriteLine("Channel ID: " + SystemUtility.Instance.GetChannelID());
Console.WriteLine("Version code: " + SystemUtility.Instance.GetVersionCode());
SystemUtility.Instance.ImpactVibrate();

var debug = new GameObject("SystemUtilityDebug").AddComponent<SystemUtilityDebug>();
string line;
while ((line = Console.ReadLine()) != null)
{
    var click = line == "Copy" || line == "Paste";
    Frame.Run(debug, click || line == "" ? null : line, click ? line : null);
}
