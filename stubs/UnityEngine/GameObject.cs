// Stand-in for Unity's GameObject: components, activation and the hierarchy through its Transform.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        // A prefab is an asset: it is never active in the scene, but its clones are.
        internal bool isPrefab;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Attach(new Transform());
            PlayerLoop.Register(this);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject => this;

        public bool activeSelf { get; private set; }

        public bool activeInHierarchy => activeSelf && !isPrefab && !destroyed
            && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool before = activeInHierarchy;
            activeSelf = value;
            if (activeInHierarchy && !before) PlayerLoop.Activate(transform);
            else if (before && !activeInHierarchy) PlayerLoop.Deactivate(transform);
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            if (component is Transform t) transform = t;
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.type) == null) AddComponent(require.type);
            }
            var component = (Component)Activator.CreateInstance(type, true);
            FillSerialized(component, 0);
            Attach(component);
            if (activeInHierarchy) PlayerLoop.Wake(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.Where(c => c).OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => c && type.IsInstanceOfType(c));
        }
    }
}
