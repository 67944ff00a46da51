// The host's part of what Unity does for the game: helpers that build scene objects as the scene data
// would (names, colliders, blank placeholder art and clips), and clicks delivered as mouse presses.
using System.Collections.Generic;
using FTRuntime;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    public static T With<T>(this GameObject g) where T : Component, new() => g.AddComponent<T>();

    /// <summary>An object with a 1x1 box collider, as a hotspot.</summary>
    public static GameObject Clickable(string name, float x, float y, Transform parent = null)
    {
        GameObject g = Make(name, x, y, parent);
        g.With<BoxCollider>();
        return g;
    }

    /// <summary>A placeholder clip: each sequence name, optionally "name:frames" (9 frames by default, at 18 fps).</summary>
    public static GameObject Clip(GameObject g, params string[] sequences)
    {
        SwfClipAsset asset = new SwfClipAsset { name = g.name };
        foreach (string s in sequences)
        {
            string[] parts = s.Split(':');
            asset.Sequences.Add(new SwfClipAsset.Sequence { Name = parts[0], frames = parts.Length > 1 ? int.Parse(parts[1]) : 9 });
        }
        g.With<SwfClip>().clip = asset;
        g.With<SwfClipController>();
        return g;
    }

    public static Animator Animated(GameObject g) => g.With<Animator>();

    /// <summary>The screen's aspect, as the device gives it to every camera.</summary>
    public static float aspect = 16f / 9f;

    public static GameObject MainCamera()
    {
        GameObject g = Make("Main Camera");
        g.tag = "MainCamera";
        g.transform.position = new Vector3(0, 0, -10);
        g.With<Camera>().aspect = aspect;
        return g;
    }

    public static GameObject Canvas()
    {
        GameObject g = Make("Canvas");
        g.With<RectTransform>().sizeDelta = new Vector2(1920, 1080);
        g.With<Canvas>();
        return g;
    }

    public static AudioClip Sound(string name, float length = 1f) => new AudioClip { name = name, length = length };

    /// <summary>The sound effect source with one clip for each name, and the looping music.</summary>
    public static GameObject Sounds(params string[] names)
    {
        GameObject music = Make("BackgroundSound");
        AudioSource source = music.With<AudioSource>();
        source.clip = Sound("music", 60f);
        source.loop = true;
        source.Play();
        GameObject sfx = Make("SFX");
        sfx.With<AudioSource>().clip = Sound("silence");
        controllerAudio audio = sfx.With<controllerAudio>();
        foreach (string n in names) audio.audioClips.Add(Sound(n));
        return sfx;
    }

    public static void Frames(float seconds) => Engine.Run(seconds);

    /// <summary>Waits (up to 30 s of game time) until the named object's collider is enabled, then presses
    /// the mouse at its screen point for a frame and lets go.</summary>
    public static void Click(string name)
    {
        BoxCollider box = null;
        for (float t = 0; t < 30f; t += Engine.deltaTime)
        {
            GameObject g = GameObject.Find(name);
            box = g == null ? null : g.GetComponent<BoxCollider>();
            if (box != null && box.enabled) break;
            Engine.Step();
        }
        Debug.Log("host: click " + name);
        Engine.MouseDown(Camera.main.WorldToScreenPoint(box.bounds.center));
        Engine.Step();
        Engine.MouseUp();
        Engine.Step();
    }

    public static List<GameObject> Parts(params GameObject[] parts) => new List<GameObject>(parts);
}
