/*
 * Binds the joystick's ball, background, arrow and arrow sprite from the skin. The proxy only
 * creates the view, opens it at init and drops its typed reference on destroy, so no input
 * handling runs in this code.
 */
using UnityEngine;
using FrameBase;

public class JoyStickView : BaseScriptView
{
    public GameObject _ball;

    public GameObject _bg;

    public GameObject _arrow;

    public UISprite _arrowItem;

    public JoyStickView(GameObject viewObj)
        : base(viewObj)
    {
        _ball = _viewSkin.GetSingleProperty("_ball") as GameObject;
        _bg = _viewSkin.GetSingleProperty("_bg") as GameObject;
        _arrow = _viewSkin.GetSingleProperty("_arrow") as GameObject;
        _arrowItem = _viewSkin.GetSingleProperty("_arrowItem") as UISprite;
    }

    public override void Dispose()
    {
        base.Dispose();
    }

}
public class JoyStickProxy : BaseViewProxy
{
    private JoyStickView mJoyStickView;

    public JoyStickProxy()
    {
        
    }

    public override void OnInit(GameObject obj)
    {
        mView = new JoyStickView(obj);
        mJoyStickView = mView as JoyStickView;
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
        mJoyStickView = null;
    }

}
