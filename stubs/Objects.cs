// Stand-in for the Unity engine's object model (UnityEngine), not the engine: scene objects, their
// components and transforms, Instantiate and Destroy; only what src/ and the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        internal GameObject owner;   // the GameObject itself, or the one that a component is on

        public string name { get => owner.objectName; set => owner.objectName = value; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Copy(original, position, rotation);

        /// <summary>
        /// Only a GameObject is removed here, after t / 0.02 frames rounded. A component passed in
        /// is ignored, while Unity removes that component from its object.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj is GameObject gameObject)
                Engine.removals.Add((gameObject, Engine.frame + (int)MathF.Round(t / Time.deltaTime)));
        }
    }

    public class GameObject : Object
    {
        internal string objectName;
        internal bool removed;
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public bool prefab;   // the stand-in's own: built as a prefab, out of the scene

        public GameObject(string name)
        {
            owner = this;
            objectName = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public Collider collider => GetComponent<Collider>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Animation animation => GetComponent<Animation>();

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component component)
        {
            component.owner = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // True when this object or one of its parents passes the test.
        internal bool Within(Func<GameObject, bool> test) => test(this) || (transform.parent != null && transform.parent.gameObject.Within(test));

        public static GameObject Find(string name) => Engine.Scene().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// This stub gives null for any tag that no scene object carries, and checks no tag against
        /// a list; Unity throws when the tag is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Scene().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public Collider collider => owner.collider;
        public Rigidbody rigidbody => owner.rigidbody;
        public Animation animation => owner.animation;

        public Component GetComponent(string type) => owner.GetComponent(type);
        public Component GetComponent(Type type) => owner.GetComponent(type);
        public T GetComponent<T>() => owner.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        public static void print(object message) => Debug.Log(message);
    }

    // Keeps its place and turn relative to its parent, so children move and turn with it.
    public class Transform : Component
    {
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : new Quaternion(N.Quaternion.Inverse(parent.rotation.q)) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : new Quaternion(parent.rotation.q * localRotation.q);
            set => localRotation = parent == null ? value : new Quaternion(N.Quaternion.Inverse(parent.rotation.q) * value.q);
        }

        // Setting it keeps the place and turn in the world.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform = value;
                position = p;
                rotation = r;
            }
        }

        public Transform root => parent == null ? this : parent.root;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = new Quaternion(rotation.q * Quaternion.Euler(xAngle, yAngle, zAngle).q);
    }
}
