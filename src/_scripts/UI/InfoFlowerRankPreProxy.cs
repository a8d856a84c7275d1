/*
 * Fills one row of a friend flower ranking. OnInit wraps the given UI object in an
 * InfoFlowerRankPreView and leaves the row hidden. SetData then writes a player's name, formatted
 * count, rank medal and head and frame icons into that view's widgets.
 */
using FrameBase;
using Protocol;
using System;
using UnityEngine;

public class InfoFlowerRankPreProxy : FrameBase.BaseViewProxy {
    private InfoFlowerRankPreView mInfoFlowerRankPreView;
    int ranNum;
    public InfoFlowerRankPreProxy() { }

        public override void OnInit(GameObject obj) {
        mView = new InfoFlowerRankPreView(obj);

        mInfoFlowerRankPreView = mView as InfoFlowerRankPreView;

        // Closing straight after building the view keeps the row hidden until its owner opens it.
        OnClose();
    }

    public void SetData(PsFriendFlowerInfo mData,int number)
    {
        ranNum = number;
        mInfoFlowerRankPreView._name.text = mData.roleName;
        mInfoFlowerRankPreView._number.text = ShowNumText.Intance.ByNumToString(mData.count);

        // Only ranks 1, 2 and 3 show the medal sprite, each with its own sprite name; any other
        // rank, including 0 or a negative number, hides it.
        if (ranNum == 1)
        {
            mInfoFlowerRankPreView._rankSpr.gameObject.SetActive(true);
            mInfoFlowerRankPreView._rankSpr.spriteName = "ph_jin";
        }
        else if (ranNum == 2)
        {
            mInfoFlowerRankPreView._rankSpr.gameObject.SetActive(true);
            mInfoFlowerRankPreView._rankSpr.spriteName = "ph_yin";
        }
        else if (ranNum == 3)
        {
            mInfoFlowerRankPreView._rankSpr.gameObject.SetActive(true);
            mInfoFlowerRankPreView._rankSpr.spriteName = "ph_tong";
        }
        else
        {
            mInfoFlowerRankPreView._rankSpr.gameObject.SetActive(false);
        }

        // face is split on commas into head then frame. With fewer than two parts, a random face
        // string from FaceManager is split in its place, and parts 0 and 1 are then read as head
        // and frame.
        string[] faceIcon = mData.face.Split(',');

        if (faceIcon == null || faceIcon.Length < 2)
        {

            faceIcon = FrameBase.Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }

        mInfoFlowerRankPreView._headSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(faceIcon[0]);

        mInfoFlowerRankPreView._headframeSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(faceIcon[1]);
        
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
        mInfoFlowerRankPreView = null;
    }
}
