// Stand-in for the Unity engine: UnityEngine.GameObject (active state, components, Find, SendMessage)
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal Transform _transform;
        internal bool _activeSelf = true;
        // true for prefab templates (and objects being cloned): no lifecycle, not part of the scene
        internal bool _isAsset;
        internal bool _dontDestroy;

        /// <summary>
        /// A plain field, so any number is stored; Unity's layer property rejects values outside 0
        /// to 31 with an error.
        /// </summary>
        public int layer;
        private string _tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, new Type[0])
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            _isAsset = Engine._assetMode > 0;
            _transform = new Transform();
            _transform._gameObject = this;
            _components.Add(_transform);
            if (!_isAsset)
            {
                Engine.Register(this);
            }
            if (components != null)
            {
                foreach (Type t in components)
                {
                    AddComponent(t);
                }
            }
        }

        public GameObject gameObject { get { return this; } }

        public Transform transform { get { return _transform; } }

        public string tag
        {
            get { return _tag; }
            // Any string is accepted here and null becomes "Untagged"; Unity throws when a tag
            // that is not defined in the project is assigned.
            set { _tag = value ?? "Untagged"; }
        }

        #region Active state

        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!_activeSelf) return false;
                Transform p = _transform._parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        [Obsolete("use activeSelf / SetActive")]
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value || _destroyed) return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            bool now = activeInHierarchy;
            if (was != now && !_isAsset)
            {
                Engine.OnActiveChanged(this, now);
            }
        }

        #endregion

        #region Components

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent: " + componentType + " is not a component type");
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(_transform is RectTransform))
                {
                    UpgradeToRectTransform();
                }
                return _transform;
            }
            foreach (object a in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                // Only the first type named by RequireComponent is added in this stub; Unity also
                // adds the second and third types the attribute can name.
                Type req = ((RequireComponent)a).m_Type0;
                if (req != null && GetComponent(req) == null) AddComponent(req);
            }
            if (typeof(UnityEngine.UI.Graphic).IsAssignableFrom(componentType) && !(_transform is RectTransform))
            {
                UpgradeToRectTransform();
            }
            // DisallowMultipleComponent is not checked, so a second instance of such a type is
            // added here; Unity refuses it.
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c._gameObject = this;
            _components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !_isAsset)
            {
                Engine.RegisterBehaviour(mb);
                if (activeInHierarchy)
                {
                    Engine.Activate(mb);
                }
            }
            return c;
        }

        // UI graphics live on a RectTransform: swap the plain Transform for one, keeping place and children
        internal void UpgradeToRectTransform()
        {
            Transform old = _transform;
            RectTransform rt = new RectTransform();
            rt._gameObject = this;
            rt._localPosition = old._localPosition;
            rt._localRotation = old._localRotation;
            rt._localScale = old._localScale;
            rt._parent = old._parent;
            if (old._parent != null)
            {
                int i = old._parent._children.IndexOf(old);
                old._parent._children[i] = rt;
            }
            foreach (Transform child in old._children)
            {
                child._parent = rt;
                rt._children.Add(child);
            }
            old._children.Clear();
            _components[_components.IndexOf(old)] = rt;
            _transform = rt;
            old._destroyed = true;
        }

        public Component GetComponent(Type type)
        {
            if (type == null) return null;
            foreach (Component c in _components)
            {
                if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T GetComponent<T>()
        {
            object c = GetComponent(typeof(T));
            return c == null ? default(T) : (T)c;
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in _components)
            {
                if (type.IsInstanceOfType(c)) list.Add(c);
            }
            return list.ToArray();
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in _components)
            {
                if (c is T) list.Add((T)(object)c);
            }
            return list.ToArray();
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (Transform t in _transform.AllInTree())
            {
                GameObject go = t.gameObject;
                if (!includeInactive && !go.activeInHierarchy) continue;
                Component c = go.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            object c = GetComponentInChildren(typeof(T), includeInactive);
            return c == null ? default(T) : (T)c;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            foreach (Transform t in _transform.AllInTree())
            {
                GameObject go = t.gameObject;
                if (!includeInactive && !go.activeInHierarchy) continue;
                list.AddRange(go.GetComponents<T>());
            }
            return list.ToArray();
        }

        public Component GetComponentInParent(Type type, bool includeInactive)
        {
            for (Transform t = _transform; t != null; t = t._parent)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T GetComponentInParent<T>() { return GetComponentInParent<T>(false); }

        public T GetComponentInParent<T>(bool includeInactive)
        {
            object c = GetComponentInParent(typeof(T), includeInactive);
            return c == null ? default(T) : (T)c;
        }

        #endregion

        #region Legacy component shortcuts

        public Animation animation { get { return GetComponent<Animation>(); } }

        #endregion

        #region Messages

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in _components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb._destroyed) continue;
                if (Engine.CallMessage(mb, methodName, value)) received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        #endregion

        #region Find

        // Find by name ("Panel") or path ("UIRoot/Camera/Panel", a leading "/" means from a root) over active objects
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name.StartsWith("/");
            string path = rooted ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            string rest = slash < 0 ? null : path.Substring(slash + 1);
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (go.name != first) continue;
                if (rooted && go._transform._parent != null) continue;
                if (!go.activeInHierarchy) continue;
                if (rest == null) return go;
                Transform t = go._transform.Find(rest);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        #endregion
    }
}
