// Stands in for the Unity engine: input, the console, and the host calls that run the frames.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        // Each held button, with the frame in which it went down.
        internal static Dictionary<string, int> held = new Dictionary<string, int>();

        public static bool GetButton(string buttonName) { return held.ContainsKey(buttonName); }

        public static bool GetButtonDown(string buttonName) { return held.TryGetValue(buttonName, out int frame) && frame == Engine.frameCount; }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }

    // The host's part, which the engine does in a game.
    public static class Engine
    {
        internal static int frameCount;

        // Start once for each script not yet started, then Update on every live one.
        public static void RunFrame()
        {
            MonoBehaviour[] scripts = GameObject.scene.SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start", null);
            }
            foreach (MonoBehaviour script in scripts) script.Call("Update", null);
            frameCount++;
        }

        public static void Hold(string buttonName) { if (!Input.held.ContainsKey(buttonName)) Input.held[buttonName] = frameCount; }

        public static void Release(string buttonName) { Input.held.Remove(buttonName); }

        // Empties the scene and the input, for a new level.
        public static void Reset()
        {
            GameObject.scene.Clear();
            Input.held.Clear();
        }
    }
}
