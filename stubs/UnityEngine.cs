// 替身:Unity 引擎,只存值
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Unlike Unity, which destroys the object at once, this stub only detaches the object from
        /// its parent, which lowers the old parent's childCount.
        /// </summary>
        public static void DestroyImmediate(Object obj) => (obj as GameObject)?.transform.SetParent(null);
    }

    public class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }

        /// <summary>
        /// Unity runs Awake inside AddComponent, but this stub never does;
        /// AddComponentAndInitialize calls it explicitly.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        private readonly List<Transform> _children = new List<Transform>();
        public Transform parent { get; private set; }
        public int childCount => _children.Count;

        public void SetParent(Transform newParent)
        {
            parent?._children.Remove(this);
            parent = newParent;
            newParent?._children.Add(this);
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Texture2D : Object
    {
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
    }

    public struct Color
    {
        public float r, g, b, a;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        private UnityAction<T0> _calls;
        public void AddListener(UnityAction<T0> call) => _calls += call;
        public void Invoke(T0 arg0) => _calls?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 cellSize, spacing;
        public RectOffset padding = new RectOffset();
        public int constraintCount;
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> Toggles = new List<Toggle>();
    }

    //开关:同组内打开一个,其余关闭
    public class Toggle : MonoBehaviour
    {
        private bool _isOn;
        private ToggleGroup _group;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public ToggleGroup group
        {
            get => _group;
            set
            {
                _group?.Toggles.Remove(this);
                _group = value;
                value?.Toggles.Add(this);
            }
        }

        public bool isOn
        {
            get => _isOn;
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                if (value && _group != null)
                    foreach (var other in _group.Toggles.Where(t => t != this).ToList())
                        other.isOn = false;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Image : MonoBehaviour
    {
        /// <summary>
        /// The colour defaults to all zeros here, whereas Unity's Image starts white.
        /// </summary>
        public Color color;
    }
}
