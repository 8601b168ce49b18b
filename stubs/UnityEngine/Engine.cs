// Stand-in for the Unity engine (not Unity's code): the scene, the frame loop, coroutines, time,
// random numbers, the console and the inspector attributes this game uses.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public static class Engine {
    internal static List<GameObject> objects = new List<GameObject>();
    internal static List<Routine> routines = new List<Routine>();
    internal static List<GameObject> destroyQueue = new List<GameObject>();
    private static int frameCount;

    internal class Routine {
        public MonoBehaviour owner;
        public IEnumerator routine;
        private int frame;
        private float wakeTime;

        // Runs up to the next yield: 0 waits a frame, WaitForSeconds that much game time.
        public void Step() {
            routines.Remove(this);
            if (this.routine.MoveNext()) {
                this.wakeTime = Time.time + ((this.routine.Current as WaitForSeconds)?.seconds ?? 0);
                this.frame = frameCount;
                routines.Add(this);
            }
        }

        public bool Due() {
            return routines.Contains(this) && this.owner != null && this.frame < frameCount && Time.time >= this.wakeTime;
        }
    }

    // Empties the scene, for a new one.
    public static void Clear() {
        objects.Clear();
        routines.Clear();
        destroyQueue.Clear();
        Time.time = 0;
    }

    // Plays one frame: Start for behaviours not yet started, Update for enabled ones, then the
    // coroutines, then this frame's destroys.
    public static void Frame(float deltaTime) {
        frameCount++;
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        foreach (MonoBehaviour b in Behaviours().FindAll(b => !b.started)) {
            b.started = true;
            b.Call("Start");
        }
        foreach (MonoBehaviour b in Behaviours().FindAll(b => b.enabled && b.started)) {
            b.Call("Update");
        }
        foreach (Routine r in routines.ToArray()) {
            if (r.Due()) {
                r.Step();
            }
        }
        List<GameObject> gone = destroyQueue.FindAll(o => !o.destroyed);
        destroyQueue.Clear();
        objects.RemoveAll(gone.Contains);
        gone.ForEach(o => o.components.ForEach(c => c.destroyed = o.destroyed = true));
        gone.ForEach(o => o.components.ForEach(c => c.Call("OnDestroy")));
    }

    private static List<MonoBehaviour> Behaviours() {
        List<MonoBehaviour> found = new List<MonoBehaviour>();
        objects.FindAll(o => !o.prefab).ForEach(o => found.AddRange(o.components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c)));
        return found;
    }
}

public static class Time {
    public static float deltaTime;
    public static float time;
}

public static class Random {
    private static System.Random random = new System.Random();

    // The max is left out.
    public static int Range(int min, int max) {
        return min + (int)(random.NextDouble() * (max - min));
    }
}

public static class Debug {
    public static void Log(object message) {
        Console.WriteLine(message);
    }
}

public class WaitForSeconds {
    public float seconds;

    public WaitForSeconds(float seconds) {
        this.seconds = seconds;
    }
}

public class HeaderAttribute : Attribute {
    public HeaderAttribute(string header) {
    }
}

public class HideInInspectorAttribute : Attribute {
}
