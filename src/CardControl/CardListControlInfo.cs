/*
 * Describes the card list control for the control catalog under the Display category, with the
 * type key CardListControl matching the factory and control registration name, plus a tooltip,
 * display name and thumbnail.
 */
using Autofac;
using Common;
using Common._3dpControl;
using UnityEngine;

namespace CardListControl
{
    //控件信息描述类
    [ControlCatalog(Type = ControlCatalogAttribute.CatalogType.Display,
        controlType = ControlCatalogAttribute.ControlType.ObUiControl)]
    [Register(typeof(IControlInfo), "CardListControlInfo")]
    public class CardListControlInfo : IControlInfo
    {
        public const string ControlType = "CardListControl";
        public string Type => ControlType;
        public Texture2D ThumbnailTexture => ResourceLoader.GetThumbnail("ImageControl");
        public string Tooltip => "卡片列表控件";
        public string ControlName => "卡片列表";
    }
}
