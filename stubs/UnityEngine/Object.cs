// A stand-in for the Unity engine, written from what src/ calls: the base of every engine object,
// its identity (a destroyed object compares equal to null) and Instantiate's cloning.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Clones the object's GameObject with its children and their components. Fields that point
        /// into the original's tree point at the matching clones; other references stay as they are.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, clones);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in clones)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields((Component)pair.Key, (Component)pair.Value, clones);
            }
            foreach (Object clone in clones.Values)
            {
                // Awake runs, but OnEnable does not, unlike Unity, which calls OnEnable after
                // Awake on an active clone.
                if (clone is MonoBehaviour && ((MonoBehaviour)clone).gameObject.active)
                    Host.Call((MonoBehaviour)clone, "Awake");
            }
            return clones[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> clones)
        {
            GameObject copy = new GameObject(source.name);
            copy.active = source.active;
            copy.transform.CopyFrom(source.transform, parent);
            clones[source] = copy;
            clones[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (component is Transform)
                    continue;
                Component clone = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.Attach(clone);
                clones[component] = clone;
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, copy.transform, clones);
            return copy;
        }

        static void CopyFields(Component source, Component copy, Dictionary<Object, Object> clones)
        {
            for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsDefined(typeof(NonSerializedAttribute)))
                        continue;
                    object value = field.GetValue(source);
                    Object clone;
                    if (value is Object && clones.TryGetValue((Object)value, out clone))
                        value = clone;
                    // Arrays and other non-engine references are shared with the original here,
                    // and private fields are copied too. Unity gives a clone its own serialized
                    // arrays and lists, and copies no private field that lacks SerializeField.
                    field.SetValue(copy, value);
                }
            }
        }

        /// <summary>Takes effect at the end of the frame, with the object's children.</summary>
        public static void Destroy(Object obj)
        {
            Host.Destroy(obj);
        }

        static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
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

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }
}
