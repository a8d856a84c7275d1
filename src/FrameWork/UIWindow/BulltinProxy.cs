/*
 * Defines a bulletin view that binds a content label, a title label and a button from its skin,
 * and a proxy whose lifecycle hooks defer to the base class. OnInit only calls OnOpen, and
 * OnDestroy runs base teardown before clearing its view field.
 */
using UnityEngine;

namespace FrameBase
{
    public class BulltinView : BaseScriptView
    {
        public UILabel ContentLabel;
        public UILabel TitleLabel;
        public GameObject BulltinBtn;


        public BulltinView(GameObject viewObj)
            : base(viewObj)
        {
            ContentLabel = _viewSkin.GetSingleProperty("ContentLabel") as UILabel;
            TitleLabel = _viewSkin.GetSingleProperty("TitleLabel") as UILabel;
            BulltinBtn = _viewSkin.GetSingleProperty("BulltinBtn") as GameObject;
        }

        public override void Dispose()
        {
            base.Dispose();
        }

    }

    public class BulltinProxy : BaseViewProxy
    {
        private BulltinView mBulltinView;

        public BulltinProxy()
        {

        }

        public override void OnInit(GameObject obj)
        {
            OnOpen();
        }

        public override void OnOpen()
        {
            base.OnOpen();
        }

        public override void OnClose()
        {
            base.OnClose();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            mBulltinView = null;
        }



    }
}
