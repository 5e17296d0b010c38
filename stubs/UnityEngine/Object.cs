// Stand-in for Unity's UnityEngine.Object: identity that reads as null once destroyed,
// Destroy at the end of the frame, Instantiate and the scene queries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Reference identity only, unlike Unity, where a destroyed object also equals null.
        /// </summary>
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
            return name + " (" + GetType().Name + ")";
        }

        public static void Destroy(Object obj)
        {
            PlayerLoop.QueueDestroy(obj);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneHierarchy(source, parent, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopySerialized(from, pair.Value, map);
                }
            }
            PlayerLoop.Activate(clone.transform);
            return (T)map[original];
        }

        private static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name);
            clone.SetActive(source.activeSelf);
            clone.transform.SetParent(parent);
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localScale = source.transform.localScale;
            map[source] = clone;
            map[source.transform] = clone.transform;
            foreach (Component component in source.components)
            {
                if (component is Transform) continue;
                var copy = (Component)Activator.CreateInstance(component.GetType(), true);
                clone.Attach(copy);
                map[component] = copy;
            }
            for (int i = 0; i < source.transform.childCount; i++)
            {
                CloneHierarchy(source.transform.GetChild(i).gameObject, clone.transform, map);
            }
            return clone;
        }

        private static void CopySerialized(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in SerializedFields(from.GetType()))
            {
                field.SetValue(to, DeepCopy(field.GetValue(from), map));
            }
        }

        private static object DeepCopy(object value, Dictionary<Object, Object> map)
        {
            if (value == null || value is string || value is Delegate || value.GetType().IsValueType) return value;
            if (value is Object obj) return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(DeepCopy(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(DeepCopy(item, map));
                return copy;
            }
            // Nested objects get every field copied, private ones too, unlike Unity, which copies
            // only serialized fields.
            object result = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(value.GetType());
            for (Type t = value.GetType(); t != null; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(result, DeepCopy(field.GetValue(value), map));
                }
            }
            return result;
        }

        // The fields that Unity serializes: public or [SerializeField], not static, const or readonly.
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute))
                        && !typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        yield return field;
                    }
                }
            }
        }

        // Unity's loader leaves serialized arrays, lists, strings, events and [Serializable]
        // classes empty rather than null.
        internal static void FillSerialized(object target, int depth)
        {
            foreach (FieldInfo field in SerializedFields(target.GetType()))
            {
                Type type = field.FieldType;
                if (field.GetValue(target) != null || depth > 7) continue;
                object value = null;
                if (type == typeof(string)) value = string.Empty;
                else if (type.IsArray) value = Array.CreateInstance(type.GetElementType(), 0);
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(type);
                else if (type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false)
                    && !typeof(Object).IsAssignableFrom(type) && type.Namespace?.StartsWith("System") != true)
                {
                    value = type.GetConstructor(Type.EmptyTypes) != null
                        ? Activator.CreateInstance(type)
                        : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                    FillSerialized(value, depth + 1);
                }
                if (value != null) field.SetValue(target, value);
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return PlayerLoop.AllComponents().Where(c => c.gameObject.activeInHierarchy).OfType<T>().ToArray();
        }
    }
}
