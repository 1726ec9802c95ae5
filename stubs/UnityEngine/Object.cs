// Stand-in for the Unity engine: objects, game objects and components, run in one process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // Уничтоженный объект равен null
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        // Копия объекта с детьми; ссылки внутрь копируемой иерархии указывают на копию
        public static Object Instantiate(Object original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            // Casts to GameObject, so passing a component throws InvalidCastException here, while
            // Unity clones the component's whole game object and returns the copied component.
            GameObject copy = ((GameObject)original).Clone(map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            copy.name = original.name + "(Clone)";
            copy.Enable();
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        /// <summary>
        /// Takes effect at once in this stub, so the object compares equal to null and leaves its
        /// parent immediately; Unity delays destruction to the end of the frame and also offers a
        /// delayed overload.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.transform.SetParent(null);
                gameObject.MarkDestroyed();
            }
            else
            {
                Component component = (Component)obj;
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }

        // Копируются публичные поля скриптов и всё состояние компонентов движка
        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Script fields are copied only when public, so private fields marked
                    // SerializeField keep their defaults in the copy, unlike Unity.
                    if ((field.IsPublic || type.Assembly == typeof(Object).Assembly) && !field.IsNotSerialized)
                    {
                        field.SetValue(to, Remap(field.GetValue(from), map));
                    }
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object[] array)
            {
                Object[] copy = (Object[])array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy[i] = (Object)Remap(copy[i], map);
                }
                return copy;
            }
            return value is Object obj && map.ContainsKey(obj) ? map[obj] : value;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            // Each object gets a RectTransform here, where Unity's constructor gives a plain
            // Transform.
            Attach(new RectTransform());
            PlayerLoop.objects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            Attach(component);
            if (activeInHierarchy && component is MonoBehaviour behaviour)
            {
                behaviour.Enable();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was)
            {
                Enable();
            }
            else if (!activeInHierarchy)
            {
                PlayerLoop.StopInactive();
            }
        }

        // Awake и OnEnable для всех скриптов, ставших активными
        internal void Enable()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in Hierarchy().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Enable();
                }
            }
        }

        internal IEnumerable<GameObject> Hierarchy()
        {
            return new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Hierarchy()));
        }

        internal void MarkDestroyed()
        {
            foreach (GameObject gameObject in Hierarchy().ToList())
            {
                gameObject.destroyed = true;
                gameObject.components.ForEach(component => component.destroyed = true);
                PlayerLoop.objects.Remove(gameObject);
            }
        }

        internal GameObject Clone(Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(name);
            copy.active = active;
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (Component component in components.Skip(1))
            {
                map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType(), true));
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(map).transform.SetParent(copy.transform);
            }
            return copy;
        }

        private Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                PlayerLoop.behaviours.Add(behaviour);
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }
}
