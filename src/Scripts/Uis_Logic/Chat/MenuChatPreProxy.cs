/*
 * Fills one compact chat preview row: the sender's name followed by a colon, plus an icon sprite
 * chosen by whether the message came from the world room. Next to the name it shows either
 * truncated text or a voice marker. SetmData must come after OnInit, because it reads label
 * positions from the view built there.
 */
using System;
using FrameBase;
using UnityEngine;
using Protocol;
using Object = UnityEngine.Object;

/// <summary>
/// 聊天窗口数据类
/// </summary>
public class MenuChatPreProxy : BaseViewProxy
{
    MenuChatPreView mMenuChatPreView;

    public GcChatMessageReceive mData;

    float x1;

    float x2;

    float y1;

    float y2;

    public override void OnInit(GameObject obj)
    {

        mView = new MenuChatPreView(obj);
        mMenuChatPreView = mView as MenuChatPreView;
        OnOpen();

    }

    public void SetmData(GcChatMessageReceive data)
    {
        mData = data;
        mMenuChatPreView.NameLab.text = mData.senderInfo.name + ":";
        // x1 + x2, the name label's x plus its width, is where the content or voice marker starts.
        // Text sits 6 units below the name's y, and the voice marker sits level with it.
        x1 = mMenuChatPreView.NameLab.transform.localPosition.x;
        x2 = mMenuChatPreView.NameLab.width;
        y1 = mMenuChatPreView.NameLab.transform.localPosition.y-6;
        y2 = mMenuChatPreView.NameLab.transform.localPosition.y;

        // A message counts as text when voiceId is null or empty; otherwise it is shown as voice.
        if (data.voiceId == null || data.voiceId.Length == 0)
        {
            if (data.roomId == GlobalMessageHandler.WordChatID)
            {
                mMenuChatPreView._sprite.spriteName = TextData.ChatWordSpr;
                SetInfo();
            }
            else
            {
                mMenuChatPreView._sprite.spriteName = TextData.ChatSiLiaoSpr;
                SetInfo();
                
             }

        }
        else
        {
            if (data.roomId == GlobalMessageHandler.WordChatID)
            {
                mMenuChatPreView._sprite.spriteName = TextData.ChatWordSpr;
            }
            else
            {
                mMenuChatPreView._sprite.spriteName = TextData.ChatSiLiaoSpr;
            }

            // Voice rows hide the text label and show the marker, the reverse of what SetInfo does
            // for text.
            if (mMenuChatPreView.ContentLab.gameObject.activeInHierarchy)
            {
                mMenuChatPreView.ContentLab.gameObject.SetActive(false);
            }

            if (!mMenuChatPreView.Voice.activeInHierarchy)
            {
                mMenuChatPreView.Voice.SetActive(true);
            }

            mMenuChatPreView.Voice.transform.localPosition = new Vector3(x1+x2,y2,0);
            
     
        }



    }

    private void SetInfo()
    {
        if (!mMenuChatPreView.ContentLab.gameObject.activeInHierarchy)
        {
            mMenuChatPreView.ContentLab.gameObject.SetActive(true);
        }

        if (mMenuChatPreView.Voice.activeInHierarchy)
        {
            mMenuChatPreView.Voice.SetActive(false);
        }

        // Messages over 20 characters keep their first 19 and gain seven dots, so a 25-character
        // message shows 19 characters then ".......". A message of exactly 20 characters is shown
        // whole.
        if (mData.content.Length > 20)
        {
            mMenuChatPreView.ContentLab.text = mData.content.Substring(0, 19) + ".......";
        }
        else
        {
            mMenuChatPreView.ContentLab.text = mData.content;
        }



        mMenuChatPreView.ContentLab.transform.localPosition = new Vector3(x1+x2,y1,0);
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
        mMenuChatPreView = null;
    }
}
