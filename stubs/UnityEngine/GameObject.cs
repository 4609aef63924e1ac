// A plain stand-in for the Unity engine, written from what the scripts in src/ call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.sceneObjects.Add(this);
        }

        public Transform transform
        {
            get
            {
                return (Transform)components[0];
            }
        }

        public bool activeSelf { get; private set; } = true;

        public Renderer renderer
        {
            get
            {
                return GetComponent<Renderer>();
            }
        }

        public Rigidbody2D rigidbody2D
        {
            get
            {
                return GetComponent<Rigidbody2D>();
            }
        }

        // An inactive object stands for a prefab: it is not started, updated, found or touched.
        public void SetActive(bool value)
        {
            // Only this flag changes: no OnEnable or OnDisable is sent and children are not
            // affected, unlike Unity, where the children of an inactive object stop as well.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                T found = component as T;
                if (found != null) { return found; }
            }
            return null;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// Here a tag that no active object carries gives null for any string, while Unity throws
        /// for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.sceneObjects)
            {
                if (go.activeSelf && go.CompareTag(tag)) { return go; }
            }
            return null;
        }
    }

    // Keeps its place and turn relative to its parent, so a child moves and turns with it.
    public class Transform : Component
    {
        /// <summary>
        /// No scale is kept, so positions ignore any parent scale, unlike Unity's Transform.
        /// </summary>
        private Vector3 localPosition;
        private Quaternion localRotation = Quaternion.identity;
        private Transform parentTransform;
        private List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get
            {
                if (parentTransform == null) { return localPosition; }
                return parentTransform.rotation * localPosition + parentTransform.position;
            }
            set
            {
                if (parentTransform == null) { localPosition = value; }
                else { localPosition = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
            }
        }

        public Quaternion rotation
        {
            get
            {
                if (parentTransform == null) { return localRotation; }
                return parentTransform.rotation * localRotation;
            }
            set
            {
                if (parentTransform == null) { localRotation = value; }
                else { localRotation = Quaternion.Inverse(parentTransform.rotation) * value; }
            }
        }

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get
            {
                return parentTransform;
            }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                if (parentTransform != null) { parentTransform.children.Remove(this); }
                parentTransform = value;
                if (value != null) { value.children.Add(this); }
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public int childCount
        {
            get
            {
                return children.Count;
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // Turns about the object's own axes.
        public void Rotate(Vector3 eulerAngles)
        {
            localRotation = localRotation * Quaternion.Euler(eulerAngles);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }
}
