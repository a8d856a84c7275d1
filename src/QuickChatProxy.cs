/*
 * Drives the team quick-chat popup. The five buttons share OnClickChat and a background click
 * closes it. SetTwoLab sizes the background and lays out the buttons for the room type.
 * OnClickChat sends the chosen phrase to the team at most once every 10 seconds of real time, and
 * OnOpen replays the slide-in tween on each opening.
 */
using Protocol;
using UnityEngine;

public class QuickChatProxy : FrameBase.BaseViewProxy
{
    private QuickChatView mQuickChatView;
    private float mCoolTime;
    private Vector2 ThreeNum = new Vector2(340, 270);//三国快捷聊天
    private Vector2 FourNum = new Vector2(340, 360);//二国快捷聊天
    public QuickChatProxy()
    {
    }
    public override void OnInit(GameObject obj)
    {
        this.mView = new QuickChatView(obj);
        this.mQuickChatView = (this.mView as QuickChatView);
        UIEventListener.Get(this.mQuickChatView._button0).onClick = this.OnClickChat;
        UIEventListener.Get(this.mQuickChatView._button1).onClick = this.OnClickChat;
        UIEventListener.Get(this.mQuickChatView._button2).onClick = this.OnClickChat;
        UIEventListener.Get(this.mQuickChatView._button3).onClick = this.OnClickChat;
        UIEventListener.Get(this.mQuickChatView._button4).onClick = this.OnClickChat;
        UIEventListener.Get(this.mQuickChatView._bg).onClick = this.OnClickBG;
        this.OnOpen();
    }

    public void OnClickBG(GameObject obj)
    {
        this.OnClose();
    }

    /// <summary>
    /// FIGHT shows buttons 0-3 at y -59, -143, -230, -312 on a 340x360 background. MATCH hides
    /// button1 and moves buttons 0, 2 and 3 into the first three slots on a 340x270 background.
    /// Button1 is re-enabled for FIGHT because an earlier MATCH layout may have hidden it. Any
    /// other room type leaves the layout unchanged.
    /// </summary>
    public void SetTwoLab(PsRoomType data)
    {
        //修改聊天背景UI  聊天字数消息量需为4个
        if (data == PsRoomType.FIGHT)
        {
            mQuickChatView._spr.width = (int)FourNum.x;
            mQuickChatView._spr.height = (int)FourNum.y;
            this.mQuickChatView._button4.SetActive(false);
            this.mQuickChatView._button1.SetActive(true);
            this.mQuickChatView._button0.transform.localPosition = new Vector3(-178, -59, 0);
            this.mQuickChatView._button1.transform.localPosition = new Vector3(-178, -143, 0);
            this.mQuickChatView._button2.transform.localPosition = new Vector3(-178, -230, 0);
            this.mQuickChatView._button3.transform.localPosition = new Vector3(-178, -312, 0);
        }
        //修改聊天背景UI  聊天字数消息量需为3个
        else if (data == PsRoomType.MATCH)
        {
            mQuickChatView._spr.width = (int)ThreeNum.x;
            mQuickChatView._spr.height = (int)ThreeNum.y;
            this.mQuickChatView._button4.SetActive(false);
            this.mQuickChatView._button1.SetActive(false);
            this.mQuickChatView._button0.transform.localPosition = new Vector3(-178, -59, 0);
            this.mQuickChatView._button2.transform.localPosition = new Vector3(-178, -143, 0);
            this.mQuickChatView._button3.transform.localPosition = new Vector3(-178, -230, 0);
        }
    }
    //快捷聊天点击
    public void OnClickChat(GameObject obj)
    {
        string tappId = FrameBase.Singleton<SceneSnakeManager>.Instance.GetTeamPlayerElementID();
        // With no teammate id, nothing is sent and the popup stays open.
        if (tappId == null) return;
        //限制十秒发送一次聊天 
        if (mCoolTime == 0)
        {
            // Zero means nothing has been sent yet. Example: a send at 100 s, then a click at 105
            // s is blocked (5 < 10), and a click at 111 s sends and restamps the time.
            this.mCoolTime = Time.realtimeSinceStartup;
        }
        else if ((Time.realtimeSinceStartup - this.mCoolTime) < 10f)
        {
            // A blocked click still closes the popup without sending.
            this.OnClose();
            return;
        }
        else
        {
            this.mCoolTime = Time.realtimeSinceStartup;
        }

        // The message reads "<button name>-<player name> :<button label text>" and goes to team
        // battle chat with the teammate's element id.
        FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SentChat(PsChatRoomType.CHAT_TEAM_BATTLE, obj.name + "-" + FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.Name + " :" + obj.GetComponentInChildren<UILabel>().text, tappId);
        this.OnClose();
    }
    public override void OnOpen()
    {
        //把动画重置  关闭再开启时重置播放动画
        this.mQuickChatView._tweenPos.ResetToBeginning();
        // Resetting first makes each reopening replay the tween from its start.
        this.mQuickChatView._tweenPos.PlayForward();
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        this.mQuickChatView = null;
    }
}
