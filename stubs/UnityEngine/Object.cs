// A plain stand-in for the Unity engine, written from what the scripts in src/ call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here (anything else fails the cast), its children
            // are not copied, and lists in copied components stay shared; Unity also copies
            // components, the whole hierarchy and serialized lists.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in source.components)
            {
                // The copy has its own Transform; every other component is copied field by field.
                if (component is Transform) { continue; }
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                MonoBehaviour behaviour = clone as MonoBehaviour;
                if (behaviour != null) { behaviour.started = false; }
                copy.components.Add(clone);
            }
            return copy;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.destroyTimes.Add(new KeyValuePair<GameObject, float>((GameObject)obj, Engine.time + t));
        }

        // False for null and for destroyed objects, as in Unity.
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get
            {
                return gameObject.transform;
            }
        }

        public Collider2D collider2D
        {
            get
            {
                return gameObject.GetComponent<Collider2D>();
            }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(string type)
        {
            foreach (Component component in gameObject.components)
            {
                if (component.GetType().Name == type) { return component; }
            }
            return null;
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }
}
