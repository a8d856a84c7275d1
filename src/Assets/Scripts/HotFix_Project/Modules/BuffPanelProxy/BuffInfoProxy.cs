/*
 * Shows one buff slot as a countdown icon. SetBuff looks up the buff's art, makes the sprites
 * opaque and schedules UpdateTime every second. UpdateTime lowers the remaining whole seconds and
 * shrinks the icon fill until the count reaches zero, then HidenBuff fades the sprites to
 * near-zero alpha, drops the timer and returns any held effect. mUsing is the flag the owning
 * panel reads to know whether the slot is occupied and may be asked for its id.
 */
using FrameBase;
using UnityEngine;

public class BuffInfoView : BaseScriptView
{
    public UISprite _icon;
    public UISprite _iconbg;
    public UISprite _bg;

    public BuffInfoView(GameObject viewObj) : base(viewObj)
    {
        // Each widget is fetched from the view skin by its property name; the as cast yields null
        // if the property is not a UISprite.
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _iconbg = _viewSkin.GetSingleProperty("_iconbg") as UISprite;
        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}

public class BuffInfoViewData : IMessageHandler, IUIData
{
    public BuffInfoViewData()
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

public class BuffInfoProxy : BaseViewProxy
{
    private BuffInfoView mBuffInfoView;
        
    /// <summary>
    /// Set true by SetBuff and false when the countdown ends or HidenBuff runs.
    /// </summary>
    public bool mUsing = false;
    private Protocol.PsBuffInfo mData;
    private BuffData mBuffData;
    private EffectControl mEffectControl;

    private float Maxtime = 0.00f;
    /// <summary>
    /// Remaining whole seconds of the shown buff; -1 until the first SetBuff.
    /// </summary>
    private float mCurTime = -1;
     
    public override void OnInit(GameObject obj)
    {
        mView = new BuffInfoView(obj);
        mBuffInfoView = mView as BuffInfoView;

        // Slots start hidden by a near-zero alpha while their GameObject stays active.
        mBuffInfoView._icon.alpha = 0.004f;
        mBuffInfoView._iconbg.alpha = 0.004f;
        mBuffInfoView._bg.alpha = 0.004f;

        OnOpen();
    }
    private void UpdateTime()
    {
        // The decrement comes before the check, so a 5-second buff shows fill 0.8, 0.6, 0.4 and
        // 0.2 on the first four ticks and hides on the fifth. A zero duration hides on the first
        // tick, before Maxtime is divided by.
        mCurTime--;
        if (mCurTime <= 0)
        {
            mUsing = false;
            HidenBuff();
            return;
        }
        mBuffInfoView._icon.fillAmount = mCurTime / Maxtime;
    }
    public void HidenBuff()
    {
        // Does nothing for a slot that never received a buff, which lets the panel call this on
        // every slot when closing.
        if (mData != null)
        { 
            mUsing = false;
            mBuffInfoView._icon.alpha = 0.004f;
            mBuffInfoView._iconbg.alpha = 0.004f;
            mBuffInfoView._bg.alpha = 0.004f;
            // Removing the timer here is what stops the countdown when a buff is removed before it
            // runs out.
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateTime);
            if (mEffectControl != null)
            {
                SnakeSelf snakeSelf = Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase();
                snakeSelf.BuffEffect = null;
                SceneEffectManager.Instance.Put(mEffectControl);

                mEffectControl = null;
            }
        }
    }
    public string GetID()
    {
        // Valid only after SetBuff has stored mData; the panel checks mUsing before calling this.
        return mData.id;
    }

    public void SetBuff(Protocol.PsBuffInfo data)
    {
        mData = data;
        mBuffData = Singleton<BuffDataManager>.Instance.GetBuffData(mData.buffMetaId);
        // The same sprite name is used for the icon and its background sprite.
        mBuffInfoView._icon.spriteName = mBuffData.assert;
        mBuffInfoView._iconbg.spriteName = mBuffData.assert;
        // Duration arrives in milliseconds; for example 8000 gives 8 one-second ticks, and Maxtime
        // keeps that starting count so the fill is remaining over total.
        mCurTime = mData.duration / 1000;
        Maxtime = mCurTime;
        mUsing = true;
        mBuffInfoView._icon.alpha = 1f;
        mBuffInfoView._iconbg.alpha = 1;
        mBuffInfoView._bg.alpha = 1;
        mBuffInfoView._icon.fillAmount = 1;
        // Registers UpdateTime on a one-second interval; HidenBuff and OnClose remove it.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f,UpdateTime,0,false);  
    }
    
    private void LoadOver(UnityEngine.GameObject obj, object[] objs)
    {
        mEffectControl = obj.AddComponent<EffectControl>();
        mEffectControl.Name = (string)objs[0];
        SnakeSelf snakeSelf = Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase();
        snakeSelf.BuffEffect = mEffectControl;
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        // Closing only stops the countdown; the sprites keep their current alpha.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateTime);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Reuses OnClose to stop the timer before the base teardown, then drops the view
        // reference.
        OnClose();
        base.OnDestroy();
        mBuffInfoView = null;
    }

}
