// Stand-in for the Unity engine's input, output and animation (UnityEngine), not the engine: nothing
// is rendered or played; what the scripts ask for is kept for the start to show. Only what src/ and
// the start call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Alpha1 = '1', Alpha2, Alpha3 }

    public static class Input
    {
        public static readonly HashSet<string> held = new HashSet<string>();   // the stand-in's own: this frame's keys and buttons

        public static bool GetKeyDown(KeyCode key) => held.Contains(((char)key).ToString());
        public static bool GetKeyDown(string name) => held.Contains(name);
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class LayerMask
    {
        public static string LayerToName(int layer) =>
            layer switch { 0 => "Default", 1 => "TransparentFX", 2 => "Ignore Raycast", 4 => "Water", 5 => "UI", _ => "" };
    }

    public static class Screen
    {
        public static int width => 1024;
        public static int height => 768;
        public static bool lockCursor;
    }

    // A blank placeholder for a picture.
    public class Texture2D
    {
        public string name;
        public int width, height;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public static class GUI
    {
        public static readonly List<(Rect position, Texture2D image)> drawn = new List<(Rect, Texture2D)>();   // the stand-in's own: the frame being drawn

        public static void Label(Rect position, Texture2D image) => drawn.Add((position, image));
        public static void DrawTexture(Rect position, Texture2D image) => drawn.Add((position, image));
    }

    public static class Application
    {
        public static string loadedLevelName;

        public static void LoadLevel(string name) => loadedLevelName = name;
    }

    // A state for each clip name, made on its first use; nothing is played.
    public class Animation : Behaviour, IEnumerable
    {
        [NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing;   // the stand-in's own: the clip playing

        public void Play(string animation)
        {
            if (!states.ContainsKey(animation))
                states[animation] = new AnimationState();
            playing = animation;
        }

        public void CrossFade(string animation) => Play(animation);

        public IEnumerator GetEnumerator() => states.Values.GetEnumerator();
    }

    public class AnimationState
    {
        public float speed = 1;
    }
}
