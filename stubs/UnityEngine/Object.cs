// A stand-in for the Unity engine, written for this project's scripts: not the engine.
// Objects, components and the transform hierarchy.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// This Object has no == overload, so a destroyed object does not compare equal to null as it
    /// does in Unity.
    /// </summary>
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original) => Engine.Clone(original);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Clone(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Takes the object and its children out of the scene at the end of the frame.</summary>
        public static void Destroy(GameObject obj)
        {
            if (obj != null) Engine.toDestroy.Add(obj);
        }

        public static T[] FindObjectsOfType<T>() =>
            Engine.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string can be set as a tag in this stub, unlike Unity, which throws for a tag that
        /// is not defined.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        /// <summary>A new object is in the scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Keeps this object and its children out of the scene, as a prefab that Instantiate copies.</summary>
        public GameObject AsPrefab()
        {
            foreach (GameObject o in Engine.Tree(this)) Engine.scene.Remove(o);
            return this;
        }

        /// <summary>
        /// Unity runs a script's Awake as soon as it is added; nothing is called here.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>The first active object in the scene, children included, of that name.</summary>
        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation(this, methodName, time, -1));

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invocation(this, methodName, time, repeatRate));
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation;

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation.eulerAngles = value; }

        /// <summary>World position; children move with their parent.</summary>
        public Vector3 position
        {
            // Only the parent's position is added in this stub; Unity also applies the parent's
            // rotation and scale.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        /// <summary>Moves in the object's own space.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;
    }
}
