/*
 * Tests one card-list behaviour per fact, creating each list through CardListControlFactory and
 * calling Start as the host does. Create(false) skips Start so that a list can be loaded first and
 * started afterwards. The checks read the stub grid, toggles, images and transform children that
 * the list drives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common._3dpControl;
using OwnBuilt.UI;
using Pro.UI.Assets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace CardListControl.Tests
{
    //卡片列表控件:每项工作一个测试,经工厂与 Start() 创建,如宿主所为
    public class CardListControlTests
    {
        private static CardListControl Create(bool start = true)
        {
            var cardList = (CardListControl)new CardListControlFactory().Create();
            if (start) cardList.Start();
            return cardList;
        }

        [Fact]
        public void FactoryMakesOneRowOfThreeCardsNoneSelected()
        {
            var cardList = Create();
            var grid = cardList.GetComponent<GridLayoutGroup>();
            Assert.Equal(3, cardList.Count);
            // -1 is the index reported when no card is selected.
            Assert.Equal(-1, cardList.SelectedIndex);
            Assert.Equal(new Vector2(8, 8), grid.spacing);
            Assert.Equal(new[] { 4, 4, 4, 4 },
                new[] { grid.padding.left, grid.padding.right, grid.padding.top, grid.padding.bottom });
        }

        [Fact]
        public void RowAndColMakeOrDestroyCardsAndClamp()
        {
            var cardList = Create();
            cardList.Row = 2;
            // Two rows of three columns give 2 × 3 = 6 cards, and every new card is expected to
            // carry the default skin colour.
            Assert.Equal(6, cardList.Count);
            Assert.All(cardList.Cards,
                card => Assert.Equal(CardControl.CardSkinSuite.DefaultColor, card.GetComponent<Image>().color));
            cardList.Col = 1;
            Assert.Equal(1, cardList.GetComponent<GridLayoutGroup>().constraintCount);
            // With Row 2 and Col 1 only two cards remain, and the removed cards must also leave
            // the grid's transform, so childCount drops to 2.
            Assert.Equal(2, cardList.Count);
            Assert.Equal(2, cardList.transform.childCount);
            cardList.Row = 0;
            cardList.Col = 99;
            // Row 0 is expected to clamp up to 1, and Col 99 to clamp down to 50.
            Assert.Equal((1, 50), (cardList.Row, cardList.Col));
        }

        [Fact]
        public void SpacingClampsAndPaddingLandsOnTheGrid()
        {
            var cardList = Create();
            cardList.RowSpacing = 100;
            cardList.ColSpacing = 0;
            cardList.LeftPadding = 7;
            var grid = cardList.GetComponent<GridLayoutGroup>();
            // Row spacing 100 is expected to clamp to 30 in x, and column spacing 0 to clamp to 1
            // in y.
            Assert.Equal(new Vector2(30, 1), grid.spacing);
            Assert.Equal(7, grid.padding.left);
        }

        [Fact]
        public void CardStyleSetsCellSizeAndEveryCard()
        {
            var cardList = Create();
            cardList.CardStyle = Card.Style.Large;
            // For Large (enum value 2) the cell size is (100 + 50·2, 140 + 70·2) = (200, 280).
            Assert.Equal(CardUtils.GetCardSize(Card.Style.Large), cardList.GetComponent<GridLayoutGroup>().cellSize);
            Assert.All(cardList.Cards, card => Assert.Equal(Card.Style.Large, card.Style));
        }

        [Fact]
        public void SelectingACardTurnsTheOthersOff()
        {
            var cardList = Create();
            var reported = new List<int>();
            cardList.OnCardSelected.AddListener(reported.Add);
            cardList.Get(1).IsSelected = true;
            cardList.Get(2).IsSelected = true;
            // Selecting card 2 turns card 1 off through the shared toggle group.
            Assert.Equal(new[] { false, false, true }, cardList.Cards.Select(card => card.IsSelected));
            Assert.Equal(2, cardList.SelectedIndex);
            cardList.Col = 2;
            // Turning card 1 off is not reported. Col 2 then removes card 2 from the single row,
            // so the selection is lost and -1 is reported.
            Assert.Equal(new[] { 1, 2, -1 }, reported);
        }

        [Fact]
        public void SaveAndLoadKeepGridAndSelection()
        {
            var cardList = Create();
            cardList.Row = 2;
            // Row 2 gives six cards, and index 4 is the second card of the second row.
            cardList.Get(4).IsSelected = true;
            var loaded = Create(false);
            // The target list is loaded before Start runs, the same order Program uses for its
            // loaded copy.
            ProjectFile.Load(loaded, ProjectFile.Save(cardList));
            loaded.Start();
            Assert.Equal((2, 3, 6, 4), (loaded.Row, loaded.Col, loaded.Count, loaded.SelectedIndex));
        }

        [Fact]
        public void EditorWritesLabelledPropertiesButNotHiddenPaddings()
        {
            var output = new StringWriter();
            // Redirects console output so that the editor's printed lines can be compared as one
            // string.
            Console.SetOut(output);
            var editor = new CardListControlEditor();
            editor.inspectorObject.TargetObject = Create();
            editor.OnStart();
            editor.OnInspectorGUI();
            // Only properties carrying an inspector label appear in the output; the padding
            // properties are expected to be hidden.
            Assert.Equal("卡片样式: Small\n行间距: 8\n列间距: 8\n行: 1\n列: 3\n", output.ToString());
        }
    }
}
