/*
 * Draws a draggable window that tests the clipboard through SystemUtility: Copy sends the text
 * field, and Paste overwrites it.
 */
using UnityEngine;
using Gravity.Platform;

public class SystemUtilityDebug : MonoBehaviour
{
    public string content;
    public int windowID = 0;
    public Rect windowRect = new Rect(10, 10, 500, 500);
    void OnGUI()
    {
        // GUILayout.Window returns the rect after any drag, so storing it keeps the window where
        // it was moved.
        windowRect = GUILayout.Window(windowID, windowRect, DebugWindow, "System Utility Debug");
    }

    void DebugWindow(int id)
    {
        GUILayout.BeginHorizontal();
        GUILayout.Label("Content", GUILayout.Width(100));
        content = GUILayout.TextField(content);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.Label("Clipboard", GUILayout.Width(100));
        if (GUILayout.Button("Copy"))
        {
            SystemUtility.Instance.SetClipboard(content);
        }
        
        if (GUILayout.Button("Paste"))
        {
            // On Android the text arrives later through NotifyCallback, so content changes on a
            // later frame; on iOS this never runs.
            SystemUtility.Instance.GetClipboard((x) => {
                content = x;
            });
        }
        GUILayout.EndHorizontal();

        GUI.DragWindow();
    }

}
