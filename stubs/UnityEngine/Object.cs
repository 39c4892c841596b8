// Stand-in for the Unity engine: the objects of a scene and their components, with only the
// members that the scripts call. No drawing, physics response, rotation or sound.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything in a scene. A destroyed object, and a component of one, equals null.
    /// </summary>
    public class Object
    {
        public string name;

        internal bool destroyed;

        internal virtual bool Gone
        {
            get { return destroyed; }
        }

        /// <summary>
        /// Copies a prefab or a scene object into the scene at the given position.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject clone = new GameObject(source.name + "(Clone)", false);
            clone.tag = source.tag;
            clone.activeSelf = source.activeSelf;
            clone.transform.position = position;
            foreach (Component component in source.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component copy = (Component)component.MemberwiseClone();
                // 配列は複製ごとに持たせる
                for (Type type = copy.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(copy) is Array array)
                        {
                            field.SetValue(copy, array.Clone());
                        }
                    }
                }
                copy.owner = clone;
                clone.components.Add(copy);
            }
            Engine.clones.Add(clone);
            Engine.objects.Add(clone);
            return clone as T;
        }

        /// <summary>
        /// Takes effect at the end of the frame; nothing for null or what is already destroyed.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is null) && !obj.Gone)
            {
                Engine.toDestroy.Add(obj is Component component ? component.gameObject : obj);
            }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.Gone;
            bool bNull = b is null || b.Gone;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// An object of the scene, or a prefab, holding its components.
    /// </summary>
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public bool activeSelf { get; internal set; } = true;

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.owner = this;
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// Calls the named method, whatever its access, on each script that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour script)
                {
                    Engine.Call(script, methodName, value);
                }
            }
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        internal override bool Gone
        {
            get { return destroyed || owner.destroyed; }
        }

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;

        public void Translate(float x, float y, float z)
        {
            position += new Vector3(x, y, z);
        }
    }
}
