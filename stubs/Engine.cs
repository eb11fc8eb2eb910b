// Stand-in for the Unity engine's host loop (UnityEngine), not the engine: the frame that
// the start runs once for each line of its input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject gameObject, int frame)> removals = new List<(GameObject, int)>();
        internal static int frame;

        // The objects in the scene: neither prefabs nor removed, nor the children of either.
        public static IEnumerable<GameObject> Scene() => objects.Where(g => !g.Within(o => o.removed || o.prefab));

        // Empties the scene and forgets the last one, before a level is built.
        public static void Reset()
        {
            objects.Clear();
            removals.Clear();
            Physics.ignored.Clear();
            Physics.touching.Clear();
            Input.held.Clear();
            GUI.drawn.Clear();
            Application.loadedLevelName = null;
            frame = 0;
        }

        public static void Frame()
        {
            frame++;
            List<MonoBehaviour> scripts = Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => s.enabled && !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            Send(scripts, "FixedUpdate");
            Physics.Step();
            Send(scripts, "Update");
            GUI.drawn.Clear();
            Send(scripts, "OnGUI");
            foreach (var removal in removals.Where(r => r.frame <= frame).ToList())
            {
                removal.gameObject.removed = true;
                removals.Remove(removal);
            }
            if (Application.loadedLevelName != null)
                objects.ForEach(g => g.removed = true);
            objects.RemoveAll(g => g.Within(o => o.removed));
        }

        static void Send(List<MonoBehaviour> scripts, string message)
        {
            foreach (MonoBehaviour script in scripts.Where(s => s.enabled && s.started))
                Send(script, message);
        }

        // Calls the message by name, public or not; what it throws is printed and the frame goes on.
        internal static void Send(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }

        // Instantiate: a copy of the object and its children, with copies of their components and
        // field values; references inside the copied hierarchy point at the copies.
        internal static Object Copy(Object original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            foreach (GameObject g in objects.Where(g => g.Within(o => o == original.owner)).ToList())
            {
                var copy = new GameObject(g.name) { tag = g.tag, layer = g.layer };
                copies[g] = copy;
                copies[g.transform] = copy.transform;
                foreach (Component c in g.components.Skip(1))
                    copies[c] = copy.Add((Component)Activator.CreateInstance(c.GetType()));
            }
            foreach (var (from, to) in copies.Where(c => c.Key is Component))
                for (Type type = from.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!field.IsDefined(typeof(NonSerializedAttribute), false))
                        {
                            object value = field.GetValue(from);
                            field.SetValue(to, value is Object o && copies.TryGetValue(o, out Object c) ? c : value);
                        }
            Transform root = ((GameObject)copies[original.owner]).transform;
            root.parent = null;
            root.position = position;
            root.rotation = rotation;
            return copies[original];
        }
    }
}
