// Stand-in for the phone's ad SDK plugin (not rebuilt): each call writes a log line and notes what
// was shown.
using System.Collections.Generic;
using UnityEngine;

public static class ADPlugin
{
    /// <summary>
    /// What was shown, in order: "insert", "banner", "yszc", "more", "video".
    /// </summary>
    public static readonly List<string> shown = new List<string>();

    /// <summary>
    /// When false a video fails.
    /// </summary>
    public static bool videoReady = true;

    static void show(string what)
    {
        Debug.Log("ADPlugin: " + what);
        shown.Add(what);
    }

    public static void showInsert() { show("insert"); }
    public static void showBanner() { show("banner"); }
    public static void yszc() { show("yszc"); }
    public static void more() { show("more"); }

    public static void showVideo(ADCallback callback)
    {
        show("video");
        if (!videoReady)
        {
            callback.onVideoFailed(0);
            return;
        }
        callback.onVideoShow(0);
        callback.onVideoComplete(0);
        callback.onVideoClose(0);
    }
}
