/*
 * Waiting screen whose label cycles through three waiting texts. OnOpen registers UpDataTime with
 * TimeEventManger using 1.0f and resets to the first text; OnClose removes it again. OnDestroy
 * calls OnClose first, so the time event is removed before the view reference is cleared.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class LoadReceiveProxy : BaseViewProxy
{
    private LoadReceiveView mLoadReceiveView;
    private int mStep = 0;
    public LoadReceiveProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new LoadReceiveView(obj);
        mLoadReceiveView = mView as LoadReceiveView;
        float scale = UIManager.Instance.GetScalePre();
        mLoadReceiveView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mLoadReceiveView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        mLoadReceiveView._bg.transform.localScale = Vector3.one;
        OnOpen();
    }



    public override void OnOpen()
    {
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1.0f, UpDataTime);
        mLoadReceiveView._str.text = TextData.Waiting1;
        mStep = 0;
        base.OnOpen();
    }

    void UpDataTime()
    {
        // The step goes 0 to 1 to 2 and back to 0, showing Waiting3, then Waiting2, then Waiting1.
        if (mStep == 0)
        {
            mStep = 1;
            mLoadReceiveView._str.text = TextData.Waiting3;
        }
        else if (mStep == 1)
        {
            mStep = 2;
            mLoadReceiveView._str.text = TextData.Waiting2;
        }
        else if (mStep == 2)
        {
            mStep = 0;
            mLoadReceiveView._str.text = TextData.Waiting1;
        }
    }


    public override void OnClose()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();
        mLoadReceiveView = null;
    }
}
