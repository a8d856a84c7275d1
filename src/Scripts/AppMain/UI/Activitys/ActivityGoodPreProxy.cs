/*
 * Shows one reward preview slot. SetData parses a "goodsId|count" string into a quality frame, an
 * icon and an "X<count>" label. Pressing the frame shows the GoodShowProxy detail for that goods
 * until the press is released.
 */
using UnityEngine;
using Protocol;

public class ActivityGoodPreProxy : FrameBase.BaseViewProxy
{
    ActivityGoodPreView mActivityGoodPreView;
    ActivityGoodPreViewData mActivityGoodPreViewData;
    /// <summary>
    /// Tracks whether a press is in progress, so each press shows the detail once and each release
    /// hides it once.
    /// </summary>
    bool FirPress = false;
    string GoodID;
    public ActivityGoodPreProxy()
    {

    }

    #region IViewProxy 成员

    public override void OnInit(GameObject obj)
    {
        mView = new ActivityGoodPreView(obj);
        mActivityGoodPreView = mView as ActivityGoodPreView;
        UIEventListener.Get(mActivityGoodPreView._qua.gameObject).onPress += OnPressIcon;
        OnOpen();
    }
    void OnPressIcon(GameObject go, bool press)
    {
        if (press && !FirPress)
        {
            FirPress = true;
            GoodShowProxy.Instance.SetData(GoodID);
        }

        if (!press && FirPress)
        {
            FirPress = false;
            GoodShowProxy.Instance.SetOver();
        }
    }
    public void SetData(string data)
    {
        // Expects at least two '|' fields; for example "1001|5" shows goods 1001 with the label
        // "X5". Temp[0] is also kept in GoodID for the press detail.
        string[] Temp = data.Split('|');
        GoodID = Temp[0];
        mActivityGoodPreView._qua.spriteName = GetGrameQuality(FrameBase.Singleton<GoodsDataManager>.Instance.GetGoodsQuality(Temp[0]).ToString());
        ChectUpAltas.Intance.GetGoodTypeAltas(Temp[0], mActivityGoodPreView._icon);

        mActivityGoodPreView._lab.text = "X" + Temp[1];
       
    }

    /// <summary>
    /// Maps the quality number, given as a string, to a frame sprite. Qualities 3, 4 and 5 get
    /// their own frames; 1, 2 and any other value share GetAwardFrameSpr2.
    /// </summary>
    string GetGrameQuality(string id)
    {
        if (id == "1")
        {
            return TextData.GetAwardFrameSpr2;
        }
        else if (id == "2")
        {
            return TextData.GetAwardFrameSpr2;
        }
        else if (id == "3")
        {
            return TextData.GetAwardFrameSpr3;
        }
        else if (id == "4")
        {
            return TextData.GetAwardFrameSpr4;
        }
        else if (id == "5")
        {
            return TextData.GetAwardFrameSpr5;
        }
        else
        {
            return TextData.GetAwardFrameSpr2;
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
        mActivityGoodPreView = null;
        mActivityGoodPreViewData = null;
    }

    #endregion


}
