/*
 * Shows a grid of selectable cards on a Unity GridLayoutGroup, keeping Row × Col card controls as
 * children and tracking which one is selected. Changes to Row or Col, and deserialization, go
 * through UpdateItems, which adds or destroys cards at the end of the list. Style changes resize
 * the grid cells and restyle every card. Each card is made by CreateCard, joined to the shared
 * ToggleGroup and wired so that any value change rescans the list and updates SelectedIndex, which
 * raises OnCardSelected only when the index changes. OnAwake has to run before cards are created,
 * since it fetches the ToggleGroup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Autofac;
using Common;
using Common._3dpControl;
using Inspector.UI;
using Newtonsoft.Json;
using OwnBuilt.UI;
using Pro.UI.Assets;
using UICommon;
using UICommon._3dpControl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using GridLayoutGroup = UnityEngine.UI.GridLayoutGroup;
using RangeAttribute = Inspector.UI.RangeAttribute;

namespace CardListControl
{
    //控件类
    [Register(typeof(IControl), "CardListControl")]
    public class CardListControl : Control, IListNestedControlDeserialize, ICardListControl
    {
        private GridLayoutGroup _gridLayoutGroup;

        private ToggleGroup _toggleGroup;

        /// <summary>
        /// One creator is shared by every list instance; each Create call yields a new card object
        /// that CreateCard then parents and mounts.
        /// </summary>
        private static readonly CardCreator CardCreator = new CardCreator();

        [InspectorLabel("卡片样式")]
        public Card.Style CardStyle
        {
            set
            {
                // Returns early when the style is unchanged; otherwise the cell size is set first,
                // so the grid matches the new card size before each card is restyled.
                if (!SetPropertyUtility.SetProperty(ref _cardStyle, value)) return;
                UpdateCellSize();
                UpdateStyle();
            }
            get => _cardStyle;
        }

        [InspectorLabel("行间距")]
        [Range(1, 30)]
        [DefaultValue(8f)]
        public float RowSpacing
        {
            get => GridLayoutGroup.spacing.x;
            set
            {
                // Clamped to 1–30 to match the Range attribute; spacing is a Vector2 struct, so it
                // is copied, edited and written back, because changing only the copy would not
                // reach the grid.
                value = Mathf.Clamp(value, 1, 30);
                var space = GridLayoutGroup.spacing;
                space.x = value;
                GridLayoutGroup.spacing = space;
            }
        }

        [InspectorLabel("列间距")]
        [Range(1, 30)]
        [DefaultValue(8f)]
        public float ColSpacing
        {
            // Reads and writes the y component of the grid spacing, with the same copy and
            // write-back as RowSpacing.
            get => GridLayoutGroup.spacing.y;
            set
            {
                value = Mathf.Clamp(value, 1, 30);
                var space = GridLayoutGroup.spacing;
                space.y = value;
                GridLayoutGroup.spacing = space;
            }
        }

        /// <summary>
        /// Backing field that JSON stores directly; Row itself is JsonIgnore, so loading sets this
        /// value without running UpdateItems, and OnDeserialized rebuilds the cards afterwards.
        /// </summary>
        [JsonProperty]
        [HideIn_Inspector]
        public int _row = 1;

        [JsonIgnore]
        [InspectorLabel("行")]
        [Range(1, 50)]
        public int Row
        {
            get => _row;
            set
            {
                // Clamped to 1–50; a changed value resizes the card list, e.g. Row 2→3 with Col 3
                // grows it from 6 to 9 cards.
                value = Mathf.Clamp(value, 1, 50);
                if (SetPropertyUtility.SetProperty(ref _row, value))
                    UpdateItems();
            }
        }

        [JsonProperty]
        [HideIn_Inspector]
        public int _col = 3;

        [JsonIgnore]
        [InspectorLabel("列")]
        [Range(1, 50)]
        public int Col
        {
            get => _col;
            set
            {
                value = Mathf.Clamp(value, 1, 50);
                // Only a changed value goes on: constraintCount is kept equal to Col before the
                // card count Col × Row is recomputed.
                if (!SetPropertyUtility.SetProperty(ref _col, value)) return;
                GridLayoutGroup.constraintCount = value;
                UpdateItems();
            }
        }

        [HideIn_Inspector]
        [InspectorLabel("左侧间隙")]
        [DefaultValue(4)]
        public int LeftPadding
        {
            get => GridLayoutGroup.padding.left;
            set
            {
                // Padding is copied, edited and assigned back through the property; the other
                // three padding properties do the same for their own side.
                var padding = GridLayoutGroup.padding;
                padding.left = value;
                GridLayoutGroup.padding = padding;
            }
        }

        [HideIn_Inspector]
        [InspectorLabel("右侧间隙")]
        [DefaultValue(4)]
        public int RightPadding
        {
            get => GridLayoutGroup.padding.right;
            set
            {
                var padding = GridLayoutGroup.padding;
                padding.right = value;
                GridLayoutGroup.padding = padding;
            }
        }

        [HideIn_Inspector]
        [InspectorLabel("上方间隙")]
        [DefaultValue(4)]
        public int TopPadding
        {
            get => GridLayoutGroup.padding.top;
            set
            {
                var padding = GridLayoutGroup.padding;
                padding.top = value;
                GridLayoutGroup.padding = padding;
            }
        }

        [HideIn_Inspector]
        [InspectorLabel("下方间隙")]
        [DefaultValue(4)]
        public int BotPadding
        {
            get => GridLayoutGroup.padding.bottom;
            set
            {
                var padding = GridLayoutGroup.padding;
                padding.bottom = value;
                GridLayoutGroup.padding = padding;
            }
        }

        //索引
        [HideIn_Inspector]
        public int SelectedIndex
        {
            get => _selectedIndex;
            private set
            {
                // Assigning the same index is ignored, so OnCardSelected fires only on an actual
                // change, including a change to -1 when nothing is selected.
                if (_selectedIndex == value)
                    return;
                _selectedIndex = value;
                OnCardSelected?.Invoke(SelectedIndex);
            }
        }
        
        [JsonIgnore]
        public CardSelectedEvent OnCardSelected { get; set; } = new CardSelectedEvent();

        public class CardSelectedEvent : UnityEvent<int>
        {
        }

        public List<CardControl.CardControl> Cards = new List<CardControl.CardControl>();
        public int Count => Cards.Count;
        private Card.Style _cardStyle = default;
        private int _selectedIndex = -1;
        /// <summary>
        /// Looked up with GetComponent on first use and cached.
        /// </summary>
        private GridLayoutGroup GridLayoutGroup => _gridLayoutGroup ?? (_gridLayoutGroup = GetComponent<GridLayoutGroup>());

        public CardControl.CardControl Get(int index)
        {
            return Cards[index];
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            // Cached here so that CreateCard can put every new card in the same ToggleGroup.
            _toggleGroup = transform.GetComponent<ToggleGroup>();
        }

        public override void OnDeserialized()
        {
            base.OnDeserialized();
            // After loading, _col and _row hold values that have not been applied yet, so the grid
            // constraint and card count are synced here.
            GridLayoutGroup.constraintCount = Col;
            UpdateItems();
        }

        protected override void OnAfterStart()
        {
            base.OnAfterStart();
            Refresh();
        }

        private void Refresh()
        {
            // Order: size the cells, match the card count, then push the current style onto every
            // card, including any that UpdateItems just made.
            UpdateCellSize();
            UpdateItems();
            UpdateStyle();
        }

        private void UpdateCellSize()
        {
            GridLayoutGroup.cellSize = CardUtils.GetCardSize(CardStyle);
        }

        private void UpdateItems()
        {
            int currentItemCount = Count;
            int newItemCount = Col * Row;
            if (currentItemCount > newItemCount)
            {
                // Removes from the end: with 8 cards and Row 2, Col 3 (6 wanted), i=8 removes
                // index 7, i=7 removes index 6, and then the loop stops; DestroyImmediate removes
                // each card's object at once.
                for (int i = currentItemCount; i > newItemCount; i--)
                {
                    int idx = i - 1;
                    var cardControl = Cards[idx];
                    Cards.RemoveAt(idx);
                    DestroyImmediate(cardControl.gameObject);
                }
            }
            else
            {
                for (var i = Cards.Count; i < newItemCount; i++)
                {
                    CardControl.CardControl card = CreateCard();
                    // New cards are created, given skin data and appended, so existing cards keep
                    // their indexes.
                    new CardControl.CardSkinSuite().UpdateData(card.gameObject, true);
                    Cards.Add(card);
                }
            }
            // Selection is rescanned after any resize, because removing the selected card would
            // leave SelectedIndex pointing past the list; it then becomes -1.
            CardSelectedListener(true);
        }
        
        private void CardSelectedListener(bool isOn)
        {
            // The isOn argument is unused; the index is always recomputed from all cards, so this
            // works as a listener for any card's value change.
            SelectedIndex = GetSelectedIndex();
        }

        private int GetSelectedIndex()
        {
            // Returns the position of the first card whose IsSelected is true, or -1 when no card
            // is selected or the list is empty.
            var index = -1;
            for (int i = 0; i < Cards.Count; i++)
            {
                if (!Cards[i].IsSelected) continue;
                index = i;
                break;
            }

            return index;
        }

        private void UpdateStyle()
        {
            foreach (var card in Cards)
                card.Style = CardStyle;
        }

        private CardControl.CardControl CreateCard()
        {
            // Parents the new card under the grid so the layout places it, then mounts a
            // CardControl on the same object.
            var card = CardCreator.Create().GetComponent<Card>();
            Utility.SetParentAndAlign(card.gameObject, _gridLayoutGroup.gameObject);
            var cardControl = card.gameObject.Mount<CardControl.CardControl>();
            cardControl.Style = CardStyle;
            // Every card reports its value changes to CardSelectedListener, starts unselected and
            // joins the shared ToggleGroup.
            cardControl.OnValueChanged.AddListener(CardSelectedListener);
            cardControl.IsSelected = false;
            cardControl.SetToggleGroup(_toggleGroup);
            return cardControl;
        }

        public IList OnListNestedControlDeserialize(Type memberType, string memberName, object existingList,
            int listCapacity, Newtonsoft.Json.Linq.JArray jArray)
        {
            // For the card list member, listCapacity new cards are appended to Cards, which is
            // returned for the deserializer to fill; for other member types Cards is returned with
            // no cards added.
            if (memberType == typeof(List<CardControl.CardControl>))
            {
                for (var i = 0; i < listCapacity; i++)
                {
                    CardControl.CardControl card = CreateCard();
                    Cards.Add(card);
                }
            }

            return Cards;
        }
    }
}
