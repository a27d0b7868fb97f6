/*
 * Builds card list controls: Create takes a template object from CardListUtil and passes it to
 * Mount, which adds and initializes a CardListControl and sets spacing of 8 in both directions and
 * padding of 4 on all four sides.
 */
using Autofac;
using Common._3dpControl;
using OwnBuilt.UI;
using UICommon._3dpControl;
using UnityEngine;

namespace CardListControl
{
    //控件工程类
    [Register(typeof(IControlFactory), "CardListControl")]
    public class CardListControlFactory : IControlFactory
    {
        public IControl Create()
        {
            var controlTemplate = CardListUtil.Create();
            return Mount(controlTemplate);
        }

        public IControl Mount(GameObject controlTemplate)
        {
            var cardList = controlTemplate.AddComponentAndInitialize<CardListControl>();
            cardList.ColSpacing = 8;
            cardList.RowSpacing = 8;
            cardList.TopPadding = cardList.BotPadding = cardList.RightPadding = cardList.LeftPadding = 4;
            return cardList;
        }
    }
}
