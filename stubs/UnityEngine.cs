// Plain stand-in for the Unity engine, which can't run here: the members that are called.
// Poses are stored as set, with no hierarchy maths.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z);

    public record struct Quaternion(float x, float y, float z, float w)
    {
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public class Object
    {
        public string name;

        // Copies the whole tree; a public field that points inside it points at its copy.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copie = new Dictionary<Object, Object>();
            // A Component passed as original makes this throw NullReferenceException, unlike
            // Unity, which clones its GameObject and returns the copied component.
            var copia = (original as GameObject).Copia(copie);
            foreach (var coppia in copie)
            {
                foreach (var campo in coppia.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    var valore = campo.GetValue(coppia.Key);
                    // Only public fields are copied here; Unity also copies private fields marked
                    // SerializeField.
                    campo.SetValue(coppia.Value, valore is Object o && copie.ContainsKey(o) ? copie[o] : valore);
                }
            }
            copia.transform.position = position;
            copia.transform.rotation = rotation;
            return copia as T;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public bool activeSelf { get; private set; } = true;

        public Transform transform => GetComponent<Transform>();

        // Turning an inactive object on calls OnEnable of its enabled scripts.
        public void SetActive(bool value)
        {
            bool acceso = value && !activeSelf;
            activeSelf = value;
            // Here deactivating calls no OnDisable and children's scripts get no OnEnable, unlike
            // Unity, which also runs Awake on first activation.
            if (!acceso) return;
            foreach (var script in components.OfType<Behaviour>().Where(b => b.enabled).ToArray())
            {
                script.GetType().GetMethod("OnEnable", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(script, null);
            }
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            // Unity calls Awake and OnEnable when a script is added to an active object; this stub
            // calls neither.
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Copia(Dictionary<Object, Object> copie)
        {
            var copia = new GameObject(name) { activeSelf = activeSelf };
            copie[this] = copia;
            foreach (var component in components)
            {
                copie[component] = component is Transform ? copia.transform : copia.AddComponent(component.GetType());
            }
            foreach (var figlio in transform.children)
            {
                figlio.gameObject.Copia(copie).transform.parent = copia.transform;
            }
            return copia;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var trovati = new List<Component>();
            void Visita(Transform t)
            {
                if (!includeInactive && !t.gameObject.activeSelf) return;
                trovati.AddRange(t.gameObject.components.Where(type.IsInstanceOfType));
                foreach (var figlio in t.children) Visita(figlio);
            }
            Visita(transform);
            return trovati.ToArray();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform padre;
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => padre;
            set
            {
                padre?.children.Remove(this);
                padre = value;
                padre?.children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }
}
