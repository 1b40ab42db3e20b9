// Stand-in for the Unity engine: objects, components and the transform hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // Takes effect at the end of the frame (Engine.Frame); a GameObject goes with its children.
        public static void Destroy(Object obj) => obj.destroyed = true;

        // Copies the original's GameObject with its components and their field values; returns the copy
        // of the original.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject from = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = new GameObject(from.name) { tag = from.tag };
            Object result = copy;
            foreach (Component c in from.components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                if (c == original) result = clone;
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return result;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        // Runs only while it and all its parents are active and none is destroyed.
        internal bool Live => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.Live);
        internal bool Gone => destroyed || (transform.parent != null && transform.parent.gameObject.Gone);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal bool Live => !destroyed && gameObject.Live;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        Transform m_parent;
        Vector3 m_localPosition;
        Quaternion m_localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => m_parent == null ? m_localPosition : m_parent.rotation * m_localPosition + m_parent.position;
            set => m_localPosition = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position);
        }

        public Quaternion rotation
        {
            get => m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation;
            set => m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value;
        }

        // Setting the parent keeps the world pose; from then on the child follows the parent.
        public Transform parent
        {
            get => m_parent;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                m_parent = value;
                position = p;
                rotation = r;
            }
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 up => rotation * new Vector3(0, 1, 0);

        // The axis is in the transform's own space.
        public void Rotate(Vector3 axis, float angle) => m_localRotation *= Quaternion.AngleAxis(angle, axis);

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude == 0) return;
            float yaw = MathF.Atan2(d.x, d.z), pitch = MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z));
            rotation = Quaternion.AngleAxis(yaw * 180 / MathF.PI, new Vector3(0, 1, 0))
                * Quaternion.AngleAxis(pitch * 180 / MathF.PI, new Vector3(1, 0, 0));
        }
    }
}
