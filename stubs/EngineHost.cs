// Stand-in for the engine's own loop, the part the host program plays: it wakes the laid-out scene
// as the engine does on load, lets frames go by and passes triggers on.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float Frame = 1f / 64;
        internal static float time;
        internal static readonly List<(MonoBehaviour script, string method, float due)> pending = new List<(MonoBehaviour, string, float)>();

        // Starts afresh: no scene, no saved settings, no Invoke waiting.
        public static void Reset()
        {
            GameObject.scene.Clear();
            PlayerPrefs.saved.Clear();
            pending.Clear();
            time = 0;
        }

        // Every Awake of the scene's active scripts, then every Start.
        public static void Wake()
        {
            MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour script in scripts) script.Call("Awake", null);
            foreach (MonoBehaviour script in scripts) script.Call("Start", null);
        }

        // Frames go by for that many seconds: each one runs every Update, then each Invoke come due.
        public static void Wait(float seconds)
        {
            for (float waited = 0; waited < seconds; waited += Frame)
            {
                time += Frame;
                Time.deltaTime = Frame;
                foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>()) script.Call("Update", null);
                foreach (var due in pending.Where(p => p.due <= time).ToList())
                {
                    pending.Remove(due);
                    due.script.Call(due.method, null);
                }
            }
        }

        // Something with that collider drives into the object: its scripts get OnTriggerEnter.
        public static void Trigger(GameObject target, Collider other)
        {
            if (target.activeInHierarchy) target.SendMessage("OnTriggerEnter", other);
        }
    }
}
