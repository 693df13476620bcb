// Stand-in for Unity's object model (not the engine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the members the scripts call. A destroyed object counts as
// null, as in the engine; a MonoBehaviour made with `new` is a plain object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
#pragma warning disable 660, 661 // == compares like the engine's; Equals stays by reference
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return !a || !b ? !a && !b : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be cloned here, because any other Object fails this cast,
            // while Unity's Instantiate also clones components and other assets. The clone's
            // content comes only from the prefab's build action.
            GameObject prefab = (GameObject)original;
            GameObject clone = null;
            Engine.Loading(() => { clone = new GameObject(prefab.name + "(Clone)"); prefab.build(clone); });
            return clone;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = target is GameObject g ? g.transform : ((Component)target).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.kept = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject g in Engine.objects)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }
    }
#pragma warning restore 660, 661

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal Action<GameObject> build;
        internal bool kept;
        bool active = true;
        string gameObjectTag = "Untagged";

        public Transform transform { get; }
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when the tag is
        /// not defined in the project.
        /// </summary>
        public string tag { get { return gameObjectTag; } set { gameObjectTag = value; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { owner = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal GameObject(string name, Action<GameObject> build)
        {
            this.name = name;
            this.build = build;
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.Activation(this, !was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            if (!activeInHierarchy) return found.ToArray();
            found.AddRange(components.OfType<T>());
            foreach (Transform t in transform.children) found.AddRange(t.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        public void SendMessage(string methodName, object value = null) { Engine.Message(this, methodName, value); }

        public static GameObject Find(string name)
        {
            // Only an exact match on the object's own name is found here, while Unity's
            // GameObject.Find also accepts a hierarchy path such as "Parent/Child".
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined just gives an empty array in this stub, unlike Unity,
            // which throws.
            return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour b) Engine.Enabled(b, value);
            }
        }

        public bool isActiveAndEnabled { get { return on && !destroyed && owner != null && owner.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            return Engine.Start(this, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName) { Engine.Stop(this, methodName); }
        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public static void print(object message) { Debug.Log(message); }
    }

    public enum Space { World, Self }

    /// <summary>Position and rotation compose down the hierarchy; scale does not reach the children.</summary>
    public class Transform : Component
    {
        Transform up;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public int childCount { get { return children.Count; } }

        public Transform parent
        {
            get { return up; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                bool was = gameObject.activeInHierarchy;
                if (up != null) up.children.Remove(this);
                up = value;
                if (up != null) up.children.Add(this);
                position = p;
                rotation = r;
                if (was != gameObject.activeInHierarchy) Engine.Activation(gameObject, !was);
            }
        }

        public Quaternion rotation
        {
            get { return up == null ? localRotation : up.rotation * localRotation; }
            set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
        }

        public Vector3 position
        {
            get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
            set { localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
        }

        public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value); } }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.Self ? rotation * translation : translation;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }
}
