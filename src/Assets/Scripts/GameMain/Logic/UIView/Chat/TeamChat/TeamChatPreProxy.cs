/*
 * Shows a one-line preview of a single team chat message. SetData writes the sender name followed
 * by a colon, then shows either the message text or the voice icon, placed just to the right of
 * the name label. It measures the name label's position and width before choosing which element to
 * show. The voice icon sits on the name's baseline, and the text sits 6 units lower.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class TeamChatPreProxy : BaseViewProxy
{
    TeamChatPreView mTeamChatPreView;

    public GcChatMessageReceive mData;
    /// <summary>
    /// x1 and x2 hold the name label's local x and its width, so x1 + x2 is where the content
    /// starts; y1 is 6 units below the label's y and y2 is level with it.
    /// </summary>
    private float x1;
    private float x2;
    private float y1;
    private float y2;
    public override void OnInit(UnityEngine.GameObject obj)
    {
        mView = new TeamChatPreView(obj);
        mTeamChatPreView = mView as TeamChatPreView;
        OnOpen();
    }

    public void SetData(GcChatMessageReceive data)
    {
        mData = data;
        mTeamChatPreView._name.text = mData.senderInfo.name + ":";
        x1 = mTeamChatPreView._name.transform.localPosition.x;
        x2 = mTeamChatPreView._name.width;
        y1 = mTeamChatPreView._name.transform.localPosition.y - 6f;
        y2 = mTeamChatPreView._name.transform.localPosition.y;
        // A null or empty voiceId marks a text message. Any other value hides the text label and
        // shows the voice icon instead.
        if (data.voiceId == null || data.voiceId.Length == 0)
        {
            SetInfo();
        }
        else
        {
            if (mTeamChatPreView._content.gameObject.activeInHierarchy)
            {
                mTeamChatPreView._content.gameObject.SetActive(false);
            }
            if (!mTeamChatPreView._voice.activeInHierarchy)
            {
                mTeamChatPreView._voice.SetActive(true);
            }
            mTeamChatPreView._voice.transform.localPosition = new Vector3(x1 + x2, y2, 0f);
        }
    }

    private void SetInfo()
    {
        if (!mTeamChatPreView._content.gameObject.activeInHierarchy)
        {
            mTeamChatPreView._content.gameObject.SetActive(true);
        }
        if (mTeamChatPreView._voice.activeInHierarchy)
        {
            mTeamChatPreView._voice.SetActive(false);
        }
        // Text longer than 8 characters keeps its first 7 plus five dots. For example, a
        // 10-character message shows 7 characters and the dots, while an 8-character one is shown
        // whole.
        if (mData.content.Length > 8)
        {
            mTeamChatPreView._content.text = mData.content.Substring(0, 7) + ".....";
        }
        else
        {
            mTeamChatPreView._content.text = mData.content;
        }
        mTeamChatPreView._content.transform.localPosition = new Vector3(x1 + x2, y1, 0f);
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
        mTeamChatPreView = null;
    }
}
