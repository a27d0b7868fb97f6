/*
 * Reaches a card's Card and Toggle components through properties: Style maps to the card's style,
 * and IsSelected maps to the toggle's on state. The change event is kept out of JSON, and
 * SetToggleGroup puts the toggle into a group. Every access looks the component up again, so the
 * card must carry both components.
 */
using Newtonsoft.Json;
using OwnBuilt.UI;
using UICommon._3dpControl;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CardControl
{
    //卡片控件:挂在 CardCreator 创建的卡片上
    public class CardControl : Control
    {
        public Card.Style Style
        {
            get => GetComponent<Card>().style;
            set => GetComponent<Card>().style = value;
        }

        public bool IsSelected
        {
            get => GetComponent<Toggle>().isOn;
            set => GetComponent<Toggle>().isOn = value;
        }

        [JsonIgnore]
        public UnityEvent<bool> OnValueChanged => GetComponent<Toggle>().onValueChanged;

        public void SetToggleGroup(ToggleGroup group)
        {
            GetComponent<Toggle>().group = group;
        }
    }
}
