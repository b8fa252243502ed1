// Stand-in for the Unity engine, not the engine: scene objects and components, only the members that
// the game's scripts and the example call. Nothing is drawn and no sound is played.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>A new object "(Clone)" at the root, with copies of the original's components.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.SetActive(original.activeSelf);
            copy.components.Clear();
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is Transform transform)
                {
                    transform.parent = null;
                    transform.children = new List<Transform>();
                }
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.awoken = behaviour.started = false;
                }
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>Takes the object out of the scene and its parent at once, not at the frame's end.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.transform.SetParent(null, false);
                Engine.objects.Remove(gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            // UI objects carry a RectTransform, and every object here is a UI object.
            components.Add(new RectTransform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Itself first, then its children, depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null)
            {
                return own;
            }
            foreach (var child in transform.children)
            {
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Vector3 eulerAngles;
        public Transform parent { get; internal set; }
        internal List<Transform> children = new List<Transform>();

        public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    /// <summary>The stand-in keeps one position: the anchored position is its x and y.</summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => position;
            set => position = new Vector3(value.x, value.y, position.z);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the coroutine to its first yield at once; the frame loop goes on with it.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    /// <summary>No sound is played: that is the device's part.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public void Play() { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    /// <summary>Blank placeholder: a name and nothing else.</summary>
    public class AudioClip : Object { }

    /// <summary>Blank placeholder: a name and nothing else.</summary>
    public class Sprite : Object { }

    /// <summary>Records the clip it is asked to play; nothing is animated, that is the renderer's part.</summary>
    public class Animation : Behaviour
    {
        public string playing;
        public int plays;
        public void Play() => Play("default clip");
        public void Play(string animation)
        {
            playing = animation;
            plays++;
        }
    }
}
