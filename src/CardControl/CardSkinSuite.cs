/*
 * Gives a card's Image the opaque white default colour when isDefault is true, and leaves the card
 * unchanged otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CardControl
{
    //卡片皮肤:新建的卡片取默认皮肤
    public class CardSkinSuite
    {
        public static readonly Color DefaultColor = new Color { r = 1, g = 1, b = 1, a = 1 };

        public void UpdateData(GameObject card, bool isDefault)
        {
            if (isDefault)
                card.GetComponent<Image>().color = DefaultColor;
        }
    }
}
