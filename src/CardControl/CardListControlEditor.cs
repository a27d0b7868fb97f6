/*
 * Inspector editor registered for CardListControl; on start it keeps the inspected object cast to
 * CardListControl, which is null if the target is another type, and it draws the default
 * inspector.
 */
using Autofac;
using Common._3dpControl;
using Inspector.UI;
using Pro.UI.Assets;
using UnityEngine;
using UnityEngine.UI;

namespace CardListControl
{
    //控件编辑器
    [CustomEditor(typeof(CardListControl))]
    [Register(typeof(IEditor), "CardListControlEditor")]
    public class CardListControlEditor : Editor
    {
        private CardListControl _cardList;

        public override void OnStart()
        {
            base.OnStart();
            _cardList = inspectorObject.TargetObject as CardListControl;
        }

        public override void OnInspectorGUI()
        {
            base.OnInspectorGUI();
        }
    }
}
