// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// MonoBehaviour): there is no Unity on these machines. Objects live in Engine's scene.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies the original's object and components; references to the original's own object
        /// or components point at the copy's. The copy is live and active.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original, (Transform)null);
            GameObject copied = copy as GameObject ?? (copy as Component).gameObject;
            copied.transform.position = position;
            copied.transform.rotation = rotation;
            return copy;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            // Unity gives the copy the original's active state and copies child objects too. Here
            // the copy is always active and has no children, so clones of these inactive prefabs
            // run.
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            var map = new Dictionary<object, object> { [source] = copy, [source.transform] = copy.transform };
            foreach (Component component in source.components)
            {
                if (component is Transform)
                    continue;
                var added = (Component)System.Activator.CreateInstance(component.GetType());
                added.gameObject = copy;
                copy.components.Add(added);
                map[component] = added;
            }
            foreach (var pair in map)
            {
                for (System.Type type = pair.Key.GetType(); pair.Key is Component && type != typeof(Component); type = type.BaseType)
                {
                    // Every field is copied, private and non-serialized ones included, whereas
                    // Unity copies only serialized fields.
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value != null && map.TryGetValue(value, out object mapped) ? mapped : value);
                    }
                }
            }
            copy.transform.parent = parent;
            return (T)map[original];
        }

        /// <summary>
        /// Marks the object; Engine removes it at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform;
        public string tag;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return default(T);
        }

        public void SetActive(bool value)
        {
            // Only the flag changes: unlike Unity, no OnEnable or OnDisable is called.
            activeSelf = value;
        }

        /// <summary>
        /// Calls the named method, public or private, on every behaviour of this object that has it.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // A message nobody handles passes silently here, whereas Unity's default SendMessage
            // logs an error when there is no receiver.
            foreach (Component component in components.ToArray())
                Engine.Call(component, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
