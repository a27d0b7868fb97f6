using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace CardListControl.Tests
{
    //卡片列表控件:每项工作一个测试,经工厂与 Start() 创建,如宿主所为
    public class CardListControlTests
    {
        private static CardListControl Create()
        {
            var cardList = (CardListControl)new CardListControlFactory().Create();
            cardList.Start();
            return cardList;
        }

        [Fact]
        public void FactoryMakesOneRowOfThreeCardsNoneSelected()
        {
            var cardList = Create();
            var grid = cardList.GetComponent<GridLayoutGroup>();
            Assert.Equal(3, cardList.Count);
            Assert.Equal(-1, cardList.SelectedIndex);
            Assert.Equal(new Vector2(8, 8), grid.spacing);
            Assert.Equal(new[] { 4, 4, 4, 4 },
                new[] { grid.padding.left, grid.padding.right, grid.padding.top, grid.padding.bottom });
        }
    }
}
