/*
 * On start, reads the saved "Res" list, sets a full-screen resolution divided by level, and
 * requests 30 fps.
 */
using System.Collections.Generic;
using UnityEngine;

public class resDescer : MonoBehaviour
{
    public float level = 1.2f;
    SaveSystem savesystem = new SaveSystem();
    // Use this for initialization
    void Start()
    {
        List<int> size = savesystem.GetIntList("Res");
        // Index 1 is used as the width and index 0 as the height, so 1080 and 1920 with level 1.2
        // gives 1600 by 900. The list needs at least two entries.
        Screen.SetResolution((int)(size[1] / level), (int)(size[0] / level), true);
        Application.targetFrameRate = 30;
    }
}
