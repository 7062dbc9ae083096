// Stand-in for the Unity engine (not the engine): the host's side, which runs frames and gives input in place of the Unity player.
using System.Collections.Generic;
using UnityEngine;

namespace StandIn
{
    public static class Host
    {
        /// <summary>Every level the game asked for, in order.</summary>
        public static readonly List<string> LevelsLoaded = new List<string>();
        public static bool QuitRequested => Application.quit;
        public static int FrameCount => World.frameCount;

        /// <summary>Empties the scene, prefabs included, and sets time, input and screen back.</summary>
        public static void Reset(string loadedLevel = "")
        {
            World.objects.Clear(); World.pendingAwake.Clear(); World.destroyQueue.Clear();
            World.coroutines.Clear(); World.invokes.Clear(); World.frameCount = 0;
            Physics.Reset();
            Time.time = 0; Time.deltaTime = 0;
            Input.held.Clear(); Input.now.Clear(); Input.before.Clear(); Input.axes.Clear(); Input.mousePosition = Vector3.zero;
            Screen.width = 800; Screen.height = 600; Screen.lockCursor = false; Screen.showCursor = true;
            Application.loadedLevelName = loadedLevel; Application.requestedLevel = null; Application.quit = false;
            LevelsLoaded.Clear();
            UnityEngine.Random.rng = new System.Random(0);
        }

        /// <summary>Runs one frame of 0.02 s.</summary>
        public static void Frame() => World.Frame();

        public static void Frames(int count) { for (int i = 0; i < count; i++) World.Frame(); }

        /// <summary>An object kept out of the scene (never found or updated) for Instantiate to copy.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        /// <summary>Input for the coming frames: a key by name ("1".."4", "escape") or a mouse button.</summary>
        public static void Key(string name, bool down) { if (down) Input.held.Add(name); else Input.held.Remove(name); }
        public static void MouseButton(int button, bool down) => Key("mouse " + button, down);
        public static void Axis(string name, float value) => Input.axes[name] = value;
        public static void MousePosition(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);
        public static void ScreenSize(int width, int height) { Screen.width = width; Screen.height = height; }
    }
}
