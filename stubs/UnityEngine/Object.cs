// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): not the engine, only what the project's scripts call. See Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal int id = ++count;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return Alive(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && !Alive(this); }
        public override int GetHashCode() { return id; }

        /// <summary>A copy with fresh engine state; GameObject copies are made by Engine.Copy.</summary>
        internal virtual Object Clone()
        {
            Object copy = (Object)MemberwiseClone();
            copy.id = ++count;
            return copy;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (Alive(obj)) Engine.destroys.Add(new KeyValuePair<Object, double>(obj, Engine.now + t));
        }

        /// <summary>Copies the whole GameObject of original with its children; the copy is active.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Engine.Copy(source, null, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // The copy is always made active here, unlike Unity, where an instantiated object
            // keeps the original's active state.
            copy.activeSelf = true;
            Engine.Wake(copy);
            return (T)map[original];
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly Transform ownTransform;

        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get { return ownTransform; } }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.gameObject = this;
            components.Add(ownTransform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Engine.Wake(this);
            if (was && !activeInHierarchy) Engine.EndRoutinesOfInactive();
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found && !c.destroyed) return found;
            return default(T);
        }

        public T GetComponentInParent<T>() { return transform.GetComponentInParent<T>(); }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            components.Add(c);
            if (!Engine.loading && activeInHierarchy && c is MonoBehaviour b) Engine.WakeBehaviour(b);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public bool CompareTag(string tag) { return gameObject.tag == tag; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>
        /// Children are searched whether or not they are active, unlike Unity, whose
        /// GetComponentInChildren skips inactive objects by default.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
                found = transform.GetChild(i).GetComponentInChildren<T>();
            return found;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        internal override Object Clone()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Clone();
            copy.awake = copy.started = false;
            return copy;
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Engine.Send(this, methodName)); }

        public void StopAllCoroutines()
        {
            foreach (Coroutine r in Engine.routines) if (r.owner == this) r.done = true;
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, at = Engine.now + time, rate = repeatRate });
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get { return parentTransform; } }
        public Transform root { get { return parent == null ? this : parent.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        /// <summary>Keeps the world pose; from then on the child follows its parent.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            if (parent != null) parent.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            position = p;
            rotation = r;
        }

        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }

        void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        /// <summary>
        /// There is no scale in this stub, so the point is only rotated and offset, unlike Unity,
        /// which also applies the transform's scale.
        /// </summary>
        public Vector3 TransformPoint(float x, float y, float z) { return position + rotation * new Vector3(x, y, z); }
    }
}
