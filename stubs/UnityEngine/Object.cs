// Stand-in for the Unity engine (not Unity's code): objects, components and transforms, with only
// the members this game calls.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object {
    internal bool destroyed;

    public virtual string name { get; set; }

    // A destroyed object compares equal to null.
    public static bool operator ==(Object a, Object b) {
        bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
        return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b) {
        return !(a == b);
    }

    // Takes effect at the end of the frame; the game destroys only whole GameObjects.
    public static void Destroy(Object obj) {
        Engine.destroyQueue.Add((GameObject)obj);
    }

    // Clones the original's GameObject with its components' fields and runs their Awake.
    public static T Instantiate<T>(T original) where T : Object {
        GameObject from = original as GameObject ?? ((Component)(Object)original).gameObject;
        GameObject to = new GameObject(from.name + "(Clone)");
        to.components = from.components.ConvertAll(c => (Component)c.MemberwiseClone());
        to.components.ForEach(c => c.gameObject = to);
        to.components.ForEach(c => c.Call("Awake"));
        int index = from.components.IndexOf(original as Component);
        return (T)(object)(index < 0 ? to : to.components[index]);
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
        GameObject copy = Instantiate(original);
        copy.transform.position = position;
        // Awake has already run before position and rotation are set, whereas Unity's Awake sees
        // them.
        copy.transform.rotation = rotation;
        return copy;
    }

    internal void Call(string method) {
        this.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }
}

public class GameObject : Object {
    internal List<Component> components = new List<Component>();
    // The stand-in's own mark for an object outside the running scene, such as a prefab.
    public bool prefab;

    public GameObject(string name) {
        this.name = name;
        this.components.Add(new Transform { gameObject = this });
        Engine.objects.Add(this);
    }

    public Transform transform {
        get { return (Transform)this.components[0]; }
    }

    public T AddComponent<T>() where T : Component, new() {
        T c = new T { gameObject = this };
        this.components.Add(c);
        c.Call("Awake");
        return c;
    }

    public T GetComponent<T>() {
        return (T)(object)this.components.Find(c => c is T);
    }

    public static GameObject Find(string name) {
        return Engine.objects.Find(o => !o.prefab && o.name == name);
    }
}

public class Component : Object {
    public GameObject gameObject;

    public override string name {
        get { return this.gameObject.name; }
        set { this.gameObject.name = value; }
    }

    public Transform transform {
        get { return this.gameObject.transform; }
    }

    public T GetComponent<T>() {
        return this.gameObject.GetComponent<T>();
    }
}

public class Behaviour : Component {
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
    internal bool started;

    // Runs the routine at once up to its first yield.
    public void StartCoroutine(System.Collections.IEnumerator routine) {
        new Engine.Routine { owner = this, routine = routine }.Step();
    }

    public void StopAllCoroutines() {
        Engine.routines.RemoveAll(r => r.owner == this);
    }
}

public class Transform : Component {
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Transform parent;

    public Vector3 position {
        // Parent scale is ignored here, unlike Unity.
        get { return this.parent == null ? this.localPosition : this.parent.position + this.parent.rotation * this.localPosition; }
        set { this.localPosition = this.parent == null ? value : this.parent.rotation.Inverse() * (value - this.parent.position); }
    }

    public Quaternion rotation {
        get { return this.parent == null ? this.localRotation : this.parent.rotation * this.localRotation; }
        set { this.localRotation = this.parent == null ? value : this.parent.rotation.Inverse() * value; }
    }

    public Vector3 eulerAngles {
        set { this.rotation = Quaternion.Euler(value.x, value.y, value.z); }
    }
}
