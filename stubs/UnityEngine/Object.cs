// Stand-in for Unity (UnityEngine): objects, components and the loaded scene.
// It keeps values and sends the scripts' messages by name, as Unity does; it draws and sounds nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static readonly List<Object> doomed = new List<Object>();

        public string name;

        // Copies a GameObject with its components and their field values into the scene.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored; Unity gives the copy that rotation.
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.components.Clear();
            foreach (Component c in original.components)
            {
                // A shallow copy: fields that point at the original's objects still point there,
                // while Unity repoints those to the copy.
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.position = position;
            return copy;
        }

        // Unity destroys at the end of the frame: the host calls DestroyPending then.
        public static void Destroy(Object obj)
        {
            doomed.Add(obj);
        }

        public static void DestroyPending()
        {
            foreach (Object o in doomed)
            {
                if (o is GameObject g) GameObject.loaded.Remove(g);
                else if (o is Component c) c.gameObject.components.Remove(c);
            }
            doomed.Clear();
        }
    }

    public class GameObject : Object
    {
        // The GameObjects of the loaded scene, in the order they were made.
        public static readonly List<GameObject> loaded = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public readonly List<Component> components = new List<Component>();
        public Transform transform;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            loaded.Add(this);
        }

        public GameObject gameObject => this;

        public static GameObject Find(string name) => loaded.Find(g => g.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        // Calls the method of that name, private or not, on every script of this GameObject.
        // An exception is logged and the others go on, as in Unity.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour m in GetComponents<MonoBehaviour>())
            {
                Type type = m.GetType();
                if (!messages.TryGetValue((type, methodName), out MethodInfo method))
                {
                    method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    messages[(type, methodName)] = method;
                }
                if (method == null) continue;
                try
                {
                    method.Invoke(m, method.GetParameters().Length == 0 ? null : new[] { value });
                }
                catch (TargetInvocationException e)
                {
                    Debug.Log(e.InnerException);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T[] GetComponents<T>() where T : Component => gameObject.GetComponents<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    // No parents: localPosition is the position.
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Vector3 localPosition
        {
            get => position;
            set => position = value;
        }

        public Vector3 up
        {
            get
            {
                double a = eulerAngles.z * Math.PI / 180;
                return new Vector3(-(float)Math.Sin(a), (float)Math.Cos(a), 0);
            }
        }

        public void Rotate(Vector3 eulers)
        {
            // Angles are never wrapped here, while Unity keeps eulerAngles within 0 to 360.
            eulerAngles = eulerAngles + eulers;
        }
    }
}
