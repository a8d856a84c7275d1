/*
 * Declares a notice view that binds three tip objects, a UIPanel and a centre object from its skin
 * by property name. It also declares a data class whose message-handler and UI-data members have
 * empty bodies, so it registers for no messages and ignores any it receives.
 */
using UnityEngine;

namespace FrameBase
{
    public class BulltinNoticeView : BaseScriptView
    {
        public GameObject TipsOne;
        public GameObject TipsTwo;
        public GameObject TipsThree;
        public UIPanel _thisPanel;
        public GameObject _Center;

        public BulltinNoticeView(GameObject viewObj)
            : base(viewObj)
        {
            // Each `as` cast leaves its field null when the skin entry has another type.
            TipsOne = _viewSkin.GetSingleProperty("TipsOne") as GameObject;
            TipsTwo = _viewSkin.GetSingleProperty("TipsTwo") as GameObject;
            TipsThree = _viewSkin.GetSingleProperty("TipsThree") as GameObject;
            _thisPanel = _viewSkin.GetSingleProperty("_thisPanel") as UIPanel;
            _Center = _viewSkin.GetSingleProperty("_Center") as GameObject;


        }

        public override void Dispose()
        {
            base.Dispose();
        }

    }

    public class BulltinNoticeViewData : IMessageHandler, IUIData
    {
        public BulltinNoticeViewData()
        {

        }

        public void RegistMessageHandler()
        {
        }

        public void UnRegistMessageHandler()
        {
        }

        public void HandleMessage(object message, int id)
        {
        }


    }
}
