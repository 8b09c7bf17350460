// Stand-in for the CaptureScreenAndroid plug-in: there is no renderer to capture, so it saves a
// blank placeholder image (a white 1x1 PNG) in Application.persistentDataPath.
using System;
using System.IO;
using UnityEngine;

public static class CaptureScreenAndroid
{
    const string BlankPng = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC";

    public static void CaptureScreen(MonoBehaviour caller)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        var path = Path.Combine(Application.persistentDataPath, "capture_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".png");
        File.WriteAllBytes(path, Convert.FromBase64String(BlankPng));
        Debug.Log("Screen captured to " + path);
    }
}
