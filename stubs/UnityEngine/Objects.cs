// Stand-in for Unity 4's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform):
// the members the game's scripts call, plus AddComponent for the host that builds the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        static bool IsNull(Object o)
        {
            return (object)o == null || o.destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull)
                return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        internal Object CopyFields()
        {
            return (Object)MemberwiseClone();
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = source.Clone(null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in copy.AllComponents())
                PlayerLoop.RemapFields(component, map);
            PlayerLoop.AddToScene(copy);
            PlayerLoop.WakeUp();
            return original is GameObject ? copy : (Object)map[original];
        }

        /// <summary>
        /// Only the delayed overload exists here, while Unity also has Destroy(obj) with no delay.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            PlayerLoop.DestroyLater(obj, t);
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        Transform ownTransform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.owner = this;
            components.Add(ownTransform);
            if (inScene)
                PlayerLoop.objects.Add(this);
        }

        public Transform transform { get { return ownTransform; } }

        public bool active
        {
            get { return activeSelf; }
            // Only flips the flag, while Unity also sends OnEnable or OnDisable to the behaviours
            // on the object and its children when active changes.
            set { activeSelf = value; }
        }

        internal bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
        public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }
        public GUITexture guiTexture { get { return (GUITexture)GetComponent(typeof(GUITexture)); } }

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
                if (type.IsInstanceOfType(component))
                    return component;
            return null;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponentInChildren(Type type)
        {
            if (!activeInHierarchy)
                return null;
            Component found = GetComponent(type);
            for (int i = 0; found == null && i < transform.children.Count; i++)
                found = transform.children[i].gameObject.GetComponentInChildren(type);
            return found;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.owner = this;
            PlayerLoop.SetSerializedDefaults(component);
            components.Add(component);
            // The component is queued on PlayerLoop.awakeQueue instead of getting Awake before
            // AddComponent returns, as it does in Unity.
            PlayerLoop.awakeQueue.Add(component);
            return component;
        }

        /// <summary>
        /// Matches the whole name only, while Unity's Find also takes a slash-separated path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in PlayerLoop.objects)
                if (gameObject.name == name && gameObject.activeInHierarchy)
                    return gameObject;
            return null;
        }

        internal IEnumerable<Component> AllComponents()
        {
            foreach (Component component in components)
                yield return component;
            foreach (Transform child in transform.children)
                foreach (Component component in child.gameObject.AllComponents())
                    yield return component;
        }

        internal GameObject Clone(Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(name, false);
            copy.activeSelf = activeSelf;
            map[this] = copy;
            map[transform] = copy.transform;
            Transform t = copy.transform;
            t.localPosition = transform.localPosition;
            t.localRotation = transform.localRotation;
            t.localScale = transform.localScale;
            if (parent != null)
            {
                t.parentTransform = parent;
                parent.children.Add(t);
            }
            foreach (Component component in components)
            {
                if (component is Transform)
                    continue;
                Component clone = (Component)component.CopyFields();
                clone.owner = copy;
                clone.started = false;
                clone.awake = false;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in transform.children)
                child.gameObject.Clone(t, map);
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awake;
        internal bool started;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public T GetComponent<T>() where T : Component
        {
            return owner.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (awake && gameObject.activeInHierarchy)
                    PlayerLoop.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.timers.Add(new PlayerLoop.Timer { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return PlayerLoop.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine)
        {
            return PlayerLoop.StartCoroutine(this, routine);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // World position and rotation are kept but localScale is left unchanged, so under
                // a scaled parent the world scale shifts, while Unity's parent setter also adjusts
                // the local scale to keep it.
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get
            {
                if (parentTransform == null)
                    return localPosition;
                return parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
            }
            set
            {
                if (parentTransform == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 scale = parentTransform.lossyScale;
                Vector3 local = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
                localPosition = new Vector3(Divide(local.x, scale.x), Divide(local.y, scale.y), Divide(local.z, scale.z));
            }
        }

        static float Divide(float value, float scale)
        {
            return scale == 0f ? 0f : value / scale;
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : Quaternion.Multiply(parentTransform.rotation, localRotation); }
            set { localRotation = parentTransform == null ? value : Quaternion.Multiply(Quaternion.Inverse(parentTransform.rotation), value); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public int GetChildCount()
        {
            return children.Count;
        }

        /// <summary>
        /// Looks only at direct children by exact name, while Unity's FindChild also accepts a
        /// slash-separated path to deeper children.
        /// </summary>
        public Transform FindChild(string name)
        {
            foreach (Transform child in children)
                if (child.name == name)
                    return child;
            return null;
        }

        public void Rotate(Vector3 eulerAngles)
        {
            localRotation = Quaternion.Multiply(localRotation, Quaternion.Euler(eulerAngles));
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle));
        }

        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }
    }

    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
