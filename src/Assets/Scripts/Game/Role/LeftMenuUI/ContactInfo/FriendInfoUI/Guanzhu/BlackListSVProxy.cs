/*
 * Wraps the list view and its seven pooled item objects, each in a GuanZhuPreProxy stored at the
 * matching index. OnInitState calls OnClose on every row.
 */
using UnityEngine;
using FrameBase;

public class BlackListSVProxy :BaseViewProxy
{
    private BlackListSVView mBlackListSVView;
    GuanZhuPreProxy[] mGuanZhuPres;
    public BlackListSVProxy()
    {

    }
    public override void OnInit(GameObject obj)
    {
        mView = new BlackListSVView(obj);
        mBlackListSVView = mView as BlackListSVView;
        // The array has to exist before InitItem writes into it; its length of seven matches the
        // seven _item fields of the view.
        mGuanZhuPres = new GuanZhuPreProxy[7];
        InitItem(mBlackListSVView._item0, 0);
        InitItem(mBlackListSVView._item1, 1);
        InitItem(mBlackListSVView._item2, 2);
        InitItem(mBlackListSVView._item3, 3);
        InitItem(mBlackListSVView._item4, 4);
        InitItem(mBlackListSVView._item5, 5);
        InitItem(mBlackListSVView._item6, 6);
        OnOpen();
    }

    private void InitItem(GameObject obj,int index)
    {
        GuanZhuPreProxy pro = new GuanZhuPreProxy();
        pro.OnInit(obj);
        mGuanZhuPres[index] = pro;
    }

    public void OnInitState()
    {
        for (int i = 0; i < mGuanZhuPres.Length; i++)
        {
            mGuanZhuPres[i].OnClose();
        }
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
        mBlackListSVView = null;
    }
}
