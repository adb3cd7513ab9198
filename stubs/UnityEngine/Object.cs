// Stand-in for the Unity engine, not the engine's code: objects, components and behaviours, written
// from what the scripts in src/ call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// The object is marked at once (Find misses it) and leaves the world when the frame ends.
        /// </summary>
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).destroyed = true;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.transform.position = position;
            copy.SetActive(false);
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    // MemberwiseClone copies fields as they are, so a copied script's references
                    // to the original's components still point at the original, unlike Unity,
                    // which redirects them to the clone's own components.
                    copy.Attach(component.CopyTo(copy));
                }
            }
            // The copy is always made active, even from an inactive original, unlike Unity, where
            // a clone keeps the original's active state.
            copy.SetActive(true);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Activating wakes the behaviours not yet awake; deactivating stops the object's coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value)
            {
                Engine.coroutines.RemoveAll(routine => routine.owner.gameObject == this);
                return;
            }
            foreach (Component component in components.ToArray())
            {
                (component as MonoBehaviour)?.Wake();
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
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (activeSelf && component is MonoBehaviour behaviour)
            {
                behaviour.Wake();
            }
        }

        /// <summary>
        /// Calls the named method on every behaviour of the object that has it, as the engine's
        /// physics, clips and UI do.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour)
                {
                    Engine.Call(component, methodName, value);
                }
            }
        }

        /// <summary>
        /// Finds inactive objects too, but not destroyed ones.
        /// </summary>
        public static GameObject Find(string name)
        {
            // Unity's GameObject.Find returns only active objects, so an inactive match found here
            // gives null there.
            return Engine.objects.Find(found => found.name == name && !found.destroyed);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CopyTo(GameObject target)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = target;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Engine.Call(this, "Awake");
            }
        }

        /// <summary>
        /// Runs the body at once up to its first yield; the frames run the rest.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Routine running = new Engine.Routine { owner = this, body = routine };
            Engine.coroutines.Add(running);
            running.Step();
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, due = Time.time + time });
        }

        internal override Component CopyTo(GameObject target)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyTo(target);
            copy.awoken = false;
            copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);

        public void LookAt(Transform target)
        {
            Vector3 toward = target.position - position;
            forward = toward * (1f / Vector3.Distance(target.position, position));
        }
    }
}
