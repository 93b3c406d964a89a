// Stand-in for the Unity engine's scene objects (Unity is not served by any registry and is not rebuilt):
// only what the game's scripts and the example call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            // The clone is a new empty object with only name, tag and position, active even when
            // the original is not; Unity copies the whole object, with its components and active
            // state.
            var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            clone.transform.position = position;
            return clone as T;
        }

        public static void Destroy(Object obj)
        {
            // Removal is immediate here, while Unity destroys at the end of the frame.
            if (obj is Component component)
                component.gameObject.components.Remove(component);
            else
                Engine.scene.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        public readonly Transform transform = new Transform();
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            // Only OnEnable is sent here; Unity calls Awake first.
            if (activeSelf)
                Engine.Call(component, "OnEnable");
            return component;
        }

        public void SetActive(bool value)
        {
            // Deactivating sends no OnDisable, unlike Unity.
            bool enabling = value && !activeSelf;
            activeSelf = value;
            if (enabling)
                SendMessage("OnEnable");
        }

        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToList())
                Engine.Call(component, methodName);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.scene.Where(obj => obj.activeSelf && obj.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public Component GetComponent(string type) => gameObject.components.Find(c => c.GetType().Name == type);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.jobs.Add(new Engine.Job { owner = this, name = methodName, at = Time.time + time, rate = repeatRate });

        public void CancelInvoke(string methodName) =>
            Engine.jobs.RemoveAll(job => job.owner == this && job.name == methodName);

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Job { owner = this, routine = routine });
    }

    /// <summary>Position only: a parent adds its position; rotation and scale are not modelled.</summary>
    public class Transform
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void Rotate(float x, float y, float z) =>
            eulerAngles = new Vector3(Wrap(eulerAngles.x + x), Wrap(eulerAngles.y + y), Wrap(eulerAngles.z + z));

        static float Wrap(float degrees) => (degrees % 360f + 360f) % 360f;
    }
}
