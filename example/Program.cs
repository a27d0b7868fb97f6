/*
 * Builds an Autofac container by scanning the card-list assembly for Register attributes, then
 * drives one card list the way a host would. It prints the control's info, creates the list
 * through its keyed factory, applies command-line settings, runs the editor and prints the
 * resulting grid. Finally it saves the list to JSON and loads that JSON into a second list from
 * the same factory.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Autofac;
using Common;
using Common._3dpControl;
using Inspector.UI;

namespace Example
{
    //宿主的一份:按 Register 注册插件的类,创建、编辑、保存并载入卡片列表
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var builder = new ContainerBuilder();
            // A type may carry several Register attributes, and each one adds its own keyed
            // registration, so one class can be resolved under several keys and services.
            foreach (var type in typeof(CardListControl.CardListControl).Assembly.GetTypes())
            foreach (var register in type.GetCustomAttributes<RegisterAttribute>())
                builder.RegisterType(type).Keyed(register.Key, register.Service);
            var container = builder.Build();

            // The keys used here and below must match a Register key, because Autofac's
            // ResolveKeyed throws when nothing is registered under that key and service.
            var info = container.ResolveKeyed<IControlInfo>("CardListControlInfo");
            var catalog = info.GetType().GetCustomAttribute<ControlCatalogAttribute>();
            Console.WriteLine($"{info.Type} {info.ControlName} {info.Tooltip} {info.ThumbnailTexture.name} " +
                              $"{catalog.Type} {catalog.controlType}");

            var factory = container.ResolveKeyed<IControlFactory>("CardListControl");
            var cardList = (CardListControl.CardListControl)factory.Create();
            cardList.OnCardSelected.AddListener(index => Console.WriteLine($"OnCardSelected {index}"));
            // Start runs before the arguments are applied, as the tests do for a fresh list; the
            // loaded copy further down gets Start only after Load.
            cardList.Start();
            foreach (var arg in args)
            {
                // An argument such as "Row=2" gives the pair ("Row", "2"), and "select=4" selects
                // card 4; an argument with no '=' gives one element, so pair[1] throws.
                var pair = arg.Split('=');
                if (pair[0] == "select")
                {
                    cardList.Get(int.Parse(pair[1])).IsSelected = true;
                    continue;
                }

                // GetProperty matches the name case-sensitively and gives null for an unknown
                // name, so SetValue then throws.
                var property = cardList.GetType().GetProperty(pair[0]);
                // The converter parses in the invariant culture, so "RowSpacing=12" becomes the
                // int 12 and "CardStyle=Large" goes through the enum converter to
                // Card.Style.Large.
                property.SetValue(cardList,
                    TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(pair[1]));
            }

            // The cast to Editor is needed because IEditor has no members and inspectorObject is
            // declared only on Editor.
            var editor = (Editor)container.ResolveKeyed<IEditor>("CardListControlEditor");
            editor.inspectorObject.TargetObject = cardList;
            editor.OnStart();
            editor.OnInspectorGUI();

            Console.WriteLine($"Count {cardList.Count} SelectedIndex {cardList.SelectedIndex}");
            for (var i = 0; i < cardList.Count; i++)
                Console.WriteLine($"card {i}: {cardList.Get(i).Style} selected {cardList.Get(i).IsSelected}");
            Console.WriteLine($"grid children {cardList.transform.childCount}");

            var json = ProjectFile.Save(cardList);
            Console.WriteLine(json);
            var loaded = (CardListControl.CardListControl)factory.Create();
            ProjectFile.Load(loaded, json);
            loaded.Start();
            Console.WriteLine($"loaded: Row {loaded.Row} Col {loaded.Col} Count {loaded.Count} SelectedIndex {loaded.SelectedIndex}");
        }
    }
}
