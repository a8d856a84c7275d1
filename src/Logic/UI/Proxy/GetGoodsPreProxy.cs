/*
 * Shows one earned goods item. SetData fills the icon, the quality frame, the "name X count" label
 * and an optional title badge from GoodsDataManager, and stores the goods id in goodid. Every
 * later step uses that id, so SetData must run before a press, ChectIsBox or SetTween. Pressing
 * the icon opens GoodShowProxy details and releasing it closes them. SetTween passes the id and
 * this view's world position to PopGoodsShowProxy, opening that popup first when none exists.
 */
using FrameBase;

public class GetGoodsPreProxy : BaseViewProxy
{
    private GetGoodsPreView mGetGoodsPreView;

    /// <summary>
    /// Tracks whether a press is in progress. Repeated press-down events call SetData only once,
    /// and a release with no prior press does nothing.
    /// </summary>
    private bool FirPress;

    private string goodid;

    public GetGoodsPreProxy()
    {
    }

    public override void OnInit(UnityEngine.GameObject obj)
    {
        mView = new GetGoodsPreView(obj);
        mGetGoodsPreView = mView as GetGoodsPreView;

        UIEventListener.Get(mGetGoodsPreView._goodspr.gameObject).onPress += OnPressGood;

        OnOpen();
    }

    private void OnPressGood(UnityEngine.GameObject go, bool press)
    {
        if (press && !FirPress)
        {
            FirPress = true;
            GoodShowProxy.Instance.SetData(goodid);
        }
        if (!press && FirPress)
        {
            FirPress = false;
            GoodShowProxy.Instance.SetOver();
        }
    }

    /// <summary>
    /// True only when GoodsDataManager reports type 5 for goodid.
    /// </summary>
    public bool ChectIsBox()
    {
        if (Singleton<GoodsDataManager>.Instance.GetGoodsType(goodid) == 5)
        {
            return true;
        }
        return false;
    }

    public void SetTween()
    {
        // With no popup yet, the popup is opened first. The SetFinalBoxShow call is deferred to
        // OverFun, which ShowPopUI receives as its callback.
        if (PopGoodsShowProxy.Instance == null)
        {
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<PopGoodsShowProxy>(UI_SkinID.UI_PopGoodsShow, OverFun);
        }
        else
        {
            PopGoodsShowProxy.Instance.SetFinalBoxShow(goodid, mGetGoodsPreView.gameObject.transform.position);
        }
    }

    private void OverFun(UIInfo b)
    {
        PopGoodsShowProxy.Instance.SetFinalBoxShow(goodid, mGetGoodsPreView.gameObject.transform.position);
    }

    public void SetData(string id, string num, Protocol.PsTitleType data = Protocol.PsTitleType.TITLE_UNKNOW)
    {
        goodid = id;
        ChectUpAltas.Intance.GetGoodTypeAltas(id, mGetGoodsPreView._goodspr);
        mGetGoodsPreView._goodquaspr.spriteName = GetGrameQuality(Singleton<GoodsDataManager>.Instance.GetGoodsQuality(id).ToString());
        mGetGoodsPreView._goodlab.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(id) + "X " + num;
        mGetGoodsPreView._gettitle.gameObject.SetActive(false);

        // Unknown leaves the title hidden. MVP shows the MVP sprite, and any other title type
        // shows the general title sprite.
        if (data == Protocol.PsTitleType.TITLE_UNKNOW)
        {
            mGetGoodsPreView._gettitle.gameObject.SetActive(false);
        }
        else if (data == Protocol.PsTitleType.TITLE_MVP)
        {
            mGetGoodsPreView._gettitle.gameObject.SetActive(true);
            mGetGoodsPreView._gettitle.spriteName = TextData.FightResultMVP;
        }
        else
        {
            mGetGoodsPreView._gettitle.gameObject.SetActive(true);
            mGetGoodsPreView._gettitle.spriteName = TextData.FightResultTitle;
        }
    }

    /// <summary>
    /// Takes the quality as text. "1", "2" and any unmatched value, such as "0" or "7", give
    /// GetAwardFrameSpr2, while "3" to "5" each pick their own frame.
    /// </summary>
    private string GetGrameQuality(string id)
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
        return TextData.GetAwardFrameSpr2;
    }

    /// <summary>
    /// Integer form of the same mapping, except that types outside 1 to 5 give string.Empty instead
    /// of the Spr2 frame.
    /// </summary>
    private string GetGoodsFrameSpr(int type)
    {
        if (type == 1)
        {
            return TextData.GetAwardFrameSpr2;
        }
        else if (type == 2)
        {
            return TextData.GetAwardFrameSpr2;
        }
        else if (type == 3)
        {
            return TextData.GetAwardFrameSpr3;
        }
        else if (type == 4)
        {
            return TextData.GetAwardFrameSpr4;
        }
        else if (type == 5)
        {
            return TextData.GetAwardFrameSpr5;
        }

        return string.Empty;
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
        mGetGoodsPreView = null;
    }
}
