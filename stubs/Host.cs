// 替身:加载控件的宿主平台
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Common._3dpControl;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using OwnBuilt.UI;
using UICommon._3dpControl;
using UnityEngine;
using UnityEngine.UI;

namespace Autofac
{
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(Type service, string key)
        {
            Service = service;
            Key = key;
        }

        public Type Service { get; }
        public string Key { get; }
    }
}

namespace Common
{
    public class ControlCatalogAttribute : Attribute
    {
        public enum CatalogType { Display }

        public enum ControlType { ObUiControl }

        public CatalogType Type { get; set; }
        public ControlType controlType { get; set; }
    }

    public static class ResourceLoader
    {
        public static Texture2D GetThumbnail(string name) => new Texture2D { name = name };
    }
}

namespace Common._3dpControl
{
    public interface IControl
    {
    }

    public interface IControlFactory
    {
        IControl Create();
        IControl Mount(GameObject controlTemplate);
    }

    public interface IControlInfo
    {
        string Type { get; }
        Texture2D ThumbnailTexture { get; }
        string Tooltip { get; }
        string ControlName { get; }
    }

    public interface IListNestedControlDeserialize
    {
        IList OnListNestedControlDeserialize(Type memberType, string memberName, object existingList,
            int listCapacity, JArray jArray);
    }

    public interface IEditor
    {
    }

    //工程文件:控件与 JSON
    public static class ProjectFile
    {
        private static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings
            { ContractResolver = new DeclaredMembersResolver() });

        public static string Save(Control control) => JObject.FromObject(control, Serializer).ToString();

        public static void Load(Control control, string json)
        {
            var jObject = JObject.Parse(json);
            var contract = (JsonObjectContract)Serializer.ContractResolver.ResolveContract(control.GetType());
            foreach (var property in contract.Properties)
            {
                if (!(jObject[property.PropertyName] is JArray items) ||
                    !(control is IListNestedControlDeserialize nested)) continue;
                jObject.Remove(property.PropertyName);
                var list = nested.OnListNestedControlDeserialize(property.PropertyType, property.UnderlyingName,
                    property.ValueProvider.GetValue(control), items.Count, items);
                for (var i = 0; i < items.Count; i++)
                    Serializer.Populate(items[i].CreateReader(), list[i]);
            }

            Serializer.Populate(jObject.CreateReader(), control);
            control.OnDeserialized();
        }

        private class DeclaredMembersResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType) =>
                base.GetSerializableMembers(objectType).FindAll(m => m.DeclaringType == objectType);
        }
    }
}

namespace UICommon
{
    public static class SetPropertyUtility
    {
        public static bool SetProperty<T>(ref T currentValue, T newValue)
        {
            if (EqualityComparer<T>.Default.Equals(currentValue, newValue)) return false;
            currentValue = newValue;
            return true;
        }
    }

    public static class Utility
    {
        public static void SetParentAndAlign(GameObject child, GameObject parent) =>
            child.transform.SetParent(parent.transform);
    }
}

namespace UICommon._3dpControl
{
    public class Control : MonoBehaviour, IControl
    {
        protected virtual void OnAwake()
        {
        }

        protected virtual void OnAfterStart()
        {
        }

        public virtual void OnDeserialized()
        {
        }

        public void Awake() => OnAwake();

        public void Start() => OnAfterStart();
    }

    public static class ControlExtensions
    {
        public static T AddComponentAndInitialize<T>(this GameObject gameObject) where T : Control, new()
        {
            var control = gameObject.AddComponent<T>();
            control.Awake();
            return control;
        }

        public static T Mount<T>(this GameObject gameObject) where T : Control, new() =>
            gameObject.AddComponentAndInitialize<T>();
    }
}

namespace Inspector.UI
{
    public class InspectorLabelAttribute : Attribute
    {
        public InspectorLabelAttribute(string label) => Label = label;
        public string Label { get; }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class HideIn_InspectorAttribute : Attribute
    {
    }

    public class CustomEditorAttribute : Attribute
    {
        public CustomEditorAttribute(Type type)
        {
        }
    }

    public class InspectorObject
    {
        public object TargetObject { get; set; }
    }

    //检查器
    public class Editor : IEditor
    {
        public InspectorObject inspectorObject = new InspectorObject();

        public virtual void OnStart()
        {
        }

        public virtual void OnInspectorGUI()
        {
            var target = inspectorObject.TargetObject;
            foreach (var property in target.GetType().GetProperties())
            {
                var label = property.GetCustomAttribute<InspectorLabelAttribute>();
                if (label != null && property.GetCustomAttribute<HideIn_InspectorAttribute>() == null)
                    Console.WriteLine($"{label.Label}: {property.GetValue(target)}");
            }
        }
    }
}

namespace OwnBuilt.UI
{
    public class Card : MonoBehaviour
    {
        public enum Style { Small, Medium, Large }

        public Style style;
    }

    public static class CardListUtil
    {
        public static GameObject Create()
        {
            var list = new GameObject("CardList");
            list.AddComponent<GridLayoutGroup>().constraintCount = 3;
            list.AddComponent<ToggleGroup>();
            return list;
        }
    }
}

namespace Pro.UI.Assets
{
    public class CardCreator
    {
        public GameObject Create()
        {
            var card = new GameObject("Card");
            card.AddComponent<Card>();
            card.AddComponent<Toggle>();
            card.AddComponent<Image>();
            return card;
        }
    }

    public static class CardUtils
    {
        public static Vector2 GetCardSize(Card.Style style) => new Vector2(100 + 50 * (int)style, 140 + 70 * (int)style);
    }
}
