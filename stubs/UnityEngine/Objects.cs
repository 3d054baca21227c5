// Stand-in for the Unity engine's scene objects and frame loop: game objects, components and
// transforms, and the messages (Awake, Start, Update, OnApplicationPause, OnApplicationQuit) that
// the Unity player sends to scripts. Only what the game's scripts and the player program use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Object {

        private string mName;

        public virtual string name {
            get { return mName; }
            set { mName = value; }
        }

        public static T FindObjectOfType<T>() where T : Object {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        // Components of type T on the objects that are active in the hierarchy.
        public static T[] FindObjectsOfType<T>() where T : Object {
            return GameObject.sAll.Where(go => go.activeInHierarchy).SelectMany(go => go.mComponents).OfType<T>().ToArray();
        }

        public static void DontDestroyOnLoad(Object target) {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.mKeep = true;
        }
    }

    public sealed class GameObject : Object {

        // Every object of the loaded scenes, in the order they were made.
        internal static readonly List<GameObject> sAll = new List<GameObject>();

        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mKeep;
        internal bool mUnloaded;
        private bool mActive = true;

        public int layer;

        public GameObject(string name) {
            this.name = name;
            sAll.Add(this);
            AddComponent(typeof(Transform));
        }

        public Transform transform {
            get { return (Transform)mComponents[0]; }
        }

        public bool activeInHierarchy {
            get { return mActive && !mUnloaded && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) {
            mActive = value;
        }

        public Component AddComponent(Type componentType) {
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.mGameObject = this;
            mComponents.Add(component);
            FrameLoop.Send(component, "Awake");
            return component;
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>() {
            return mComponents.OfType<T>().FirstOrDefault();
        }

        // Finds an active object by name, or by a path "a/b" whose last names must match.
        public static GameObject Find(string name) {
            string[] path = name.Split('/');
            foreach (GameObject gameObject in sAll) {
                Transform transform = gameObject.transform;
                int i = path.Length - 1;
                while (i >= 0 && transform != null && transform.name == path[i]) {
                    transform = transform.parent;
                    i--;
                }
                if (i < 0 && gameObject.activeInHierarchy) {
                    return gameObject;
                }
            }
            return null;
        }
    }

    public class Component : Object {

        internal GameObject mGameObject;

        public GameObject gameObject {
            get { return mGameObject; }
        }

        public Transform transform {
            get { return mGameObject.transform; }
        }

        public override string name {
            get { return mGameObject.name; }
            set { mGameObject.name = value; }
        }

        public T GetComponent<T>() {
            return mGameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        // The object's and its descendants' components, active or not.
        public T[] GetComponentsInChildren<T>() {
            List<T> found = new List<T>();
            transform.Collect(found);
            return found.ToArray();
        }
    }

    public class Transform : Component {

        private readonly List<Transform> mChildren = new List<Transform>();
        private Transform mParent;
        private Vector3 mLocalPosition;

        public Vector3 localScale = new Vector3(1, 1, 1);

        // Setting the parent keeps the world position, as Unity does.
        public Transform parent {
            get { return mParent; }
            set {
                Vector3 worldPosition = position;
                if (mParent != null) {
                    mParent.mChildren.Remove(this);
                }
                mParent = value;
                if (mParent != null) {
                    mParent.mChildren.Add(this);
                }
                position = worldPosition;
            }
        }

        public Vector3 position {
            get { return mParent == null ? mLocalPosition : mParent.position + mLocalPosition; }
            set { mLocalPosition = mParent == null ? value : value - mParent.position; }
        }

        // Finds a child by name or path, active or not.
        public Transform Find(string path) {
            Transform found = this;
            foreach (string name in path.Split('/')) {
                found = found.mChildren.FirstOrDefault(child => child.name == name);
                if (found == null) {
                    return null;
                }
            }
            return found;
        }

        internal void Collect<T>(List<T> found) {
            found.AddRange(gameObject.mComponents.OfType<T>());
            foreach (Transform child in mChildren) {
                child.Collect(found);
            }
        }
    }

    public class MonoBehaviour : Component {

        internal bool mStarted;
    }

    /// <summary>
    /// The Unity player's frame loop, which the player program drives.
    /// </summary>
    public static class FrameLoop {

        private static readonly List<IEnumerator> sCoroutines = new List<IEnumerator>();

        // One frame: Start for scripts that have not started, then Update, then the coroutines.
        public static void Frame(float deltaTime) {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<IEnumerator> running = new List<IEnumerator>(sCoroutines);
            foreach (MonoBehaviour behaviour in Behaviours()) {
                if (!behaviour.mStarted && behaviour.gameObject.activeInHierarchy) {
                    behaviour.mStarted = true;
                    IEnumerator routine = Send(behaviour, "Start") as IEnumerator;
                    if (routine != null && routine.MoveNext()) {
                        sCoroutines.Add(routine);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours()) {
                if (behaviour.gameObject.activeInHierarchy) {
                    Send(behaviour, "Update");
                }
            }
            foreach (IEnumerator routine in running) {
                if (!routine.MoveNext()) {
                    sCoroutines.Remove(routine);
                }
            }
        }

        // Sends a message such as OnApplicationPause to every script on an active object.
        public static void SendToAll(string message, params object[] args) {
            foreach (MonoBehaviour behaviour in Behaviours()) {
                if (behaviour.gameObject.activeInHierarchy) {
                    Send(behaviour, message, args);
                }
            }
        }

        // Calls the script's method of that name, if it has one; an exception is logged, as Unity
        // does, and the frame goes on.
        internal static object Send(Component target, string message, params object[] args) {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try {
                return method == null ? null : method.Invoke(target, args);
            } catch (TargetInvocationException e) {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        private static List<MonoBehaviour> Behaviours() {
            return GameObject.sAll.SelectMany(go => go.mComponents).OfType<MonoBehaviour>().ToList();
        }
    }
}
