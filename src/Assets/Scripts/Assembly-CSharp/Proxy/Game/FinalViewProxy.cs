/*
 * Runs the results screen. OnInit builds the view and one proxy for each of the three pages, then
 * opens the screen. OnInitData takes the fight result, closes the later pages, gives the result to
 * the second page and the rank page, and opens either the first page or, for PUBG, the second page
 * directly. While the screen is open it listens for Action_ChangePanel, and ChangePanel uses that
 * event's argument to choose the next step. Instance is set in OnInit and cleared in OnDestroy.
 */
using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// 结算界面: 第一页排名(FirstPanel), 第二页奖励与经验(SecondPanel), 最后段位积分(FightFinalFourth).
/// 页面由 Action_ChangePanel 切换: 无参数 第一页到第二页; 0 第二页"继续"到段位页; 1 第二页"匹配"(组队模式)再来一局.
/// </summary>
public class FinalViewProxy : BaseViewProxy
{
    public static FinalViewProxy Instance;

    public SecondPanelProxy mSecondPanelProxy;

    private FinalView mFinalView;
    private FirstPanelProxy mFirstPanelProxy;
    private FightFinalFourthProxy mFightFinalFourthProxy;
    private GcRoomFightResult mResult;

    public FinalViewProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new FinalView(obj);
        mFinalView = mView as FinalView;

        mFirstPanelProxy = new FirstPanelProxy();
        mFirstPanelProxy.OnInit(mFinalView._FirstPanel);
        mSecondPanelProxy = new SecondPanelProxy();
        mSecondPanelProxy.OnInit(mFinalView._SecondPanel);
        mFightFinalFourthProxy = new FightFinalFourthProxy();
        mFightFinalFourthProxy.OnInit(mFinalView._FourthPanel);

        // Instance is assigned only after all three page proxies exist, just before OnOpen starts
        // listening.
        Instance = this;
        OnOpen();
    }

    /// <summary>
    /// 战斗结果 GcRoomFightResult
    /// </summary>
    public override void OnInitData(object obj)
    {
        mResult = obj as GcRoomFightResult;
        // Both later pages are closed before the new result comes in, so that only the page chosen
        // below is open.
        mSecondPanelProxy.OnClose();
        mFightFinalFourthProxy.OnClose();
        mSecondPanelProxy.InitResult(mResult);
        mFightFinalFourthProxy.SetData(mResult);
        if (mResult.type == PsRoomType.PUBG)
        {
            // 第一页没有吃鸡模式的排名
            mFirstPanelProxy.OnClose();
            ShowSecondPanel();
        }
        else
        {
            mFirstPanelProxy.OnOpen();
            mFirstPanelProxy.InitResult(mResult);
        }
    }

    private void ShowSecondPanel()
    {
        mSecondPanelProxy.OnOpen();
        mSecondPanelProxy.SetAddExp();
    }

    /// <summary>
    /// A non-null argument is unboxed to int, so any other boxed type throws. Null moves from page
    /// one to page two. 0 moves from page two to the rank page. Any other int re-enters FinalScene
    /// with the stored result.
    /// </summary>
    private void ChangePanel(object obj)
    {
        if (obj == null)
        {
            mFirstPanelProxy.OnClose();
            ShowSecondPanel();
        }
        else if ((int)obj == 0)
        {
            mSecondPanelProxy.OnClose();
            mFightFinalFourthProxy.OnOpen();
            mFightFinalFourthProxy.AddExp();
        }
        else
        {
            SingletonExtendMono<GameSceneManager>.Instance.EnterScene<FinalScene>(SceneType.FinalScene.ToString(), mResult, false);
        }
    }

    public override void OnOpen()
    {
        // The listener is added here and removed in OnClose, so page switches act only while the
        // screen is open. OnInit calls OnOpen, so listening starts at init.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ChangePanel, ChangePanel);
        base.OnOpen();
    }

    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ChangePanel, ChangePanel);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose runs first, so the listener is gone before the page proxies are destroyed and
        // the fields are cleared.
        OnClose();
        mFirstPanelProxy.OnDestroy();
        mSecondPanelProxy.OnDestroy();
        mFightFinalFourthProxy.OnDestroy();
        base.OnDestroy();
        Instance = null;
        mFirstPanelProxy = null;
        mSecondPanelProxy = null;
        mFightFinalFourthProxy = null;
        mFinalView = null;
    }
}
