/*
 * Public surface of the card list: style, spacing, grid size, card access by index and the
 * read-only selected index.
 */
using OwnBuilt.UI;

namespace CardListControl
{
    public interface ICardListControl
    {
        Card.Style CardStyle { set; get; }

        //两个卡片之间的水平间距,单位:像素
        float RowSpacing { set; get; }

        //两个卡片之间的垂直间距
        float ColSpacing { set; get; }

        //每列的数量
        int Row { set; get; }

        //每行的数量
        int Col { set; get; }

        int Count { get; }

        CardControl.CardControl Get(int index);

        //索引
        int SelectedIndex { get; }
    }
}
