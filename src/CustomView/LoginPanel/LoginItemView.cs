/*
 * Shows one reward cell of the multi-day login panel and reacts to clicks and presses on it.
 * LoginItemView looks up the cell's widgets from its skin, and LoginItemProxy fills them from a
 * "goodsId|amount" string. SetData fills the cell in one of two display modes chosen by clickBtn,
 * 8 or 7, and stores the index it answers to. SetFaxData resets the cell to a plain icon whose
 * press shows goods details. After either call, SetSelect is called with the currently chosen
 * index to highlight or shrink the cell, and clicks send ChoseIndex back to LoginMoreDayProxy. In
 * mode 8, SetTexturePic(Texture2D) has to run before SetData, because SetData shows whatever
 * MyTexture holds at that moment.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class LoginItemView : BaseScriptView
{
    public UISprite _icon;
    public UISprite _rank;
    public GameObject _select;
    public UILabel _name;
    public GameObject _this;
    public UITexture _Tex;
    public UILabel _proper;
    public GameObject _properbg;
    public GameObject _namebg;
    /// <summary>
    /// Each widget is fetched by its own field name; a skin entry of another type leaves the field
    /// null through the `as` cast.
    /// </summary>
    public LoginItemView(GameObject viewObj) 
        : base(viewObj)
    {
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _rank = _viewSkin.GetSingleProperty("_rank") as UISprite;
        _select = _viewSkin.GetSingleProperty("_select") as GameObject;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _this = _viewSkin.GetSingleProperty("_this") as GameObject;
        _Tex = _viewSkin.GetSingleProperty("_Tex") as UITexture;
        _proper = _viewSkin.GetSingleProperty("_proper") as UILabel;
        _properbg = _viewSkin.GetSingleProperty("_properbg") as GameObject;
        _namebg = _viewSkin.GetSingleProperty("_namebg") as GameObject;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}

public class LoginItemViewData : IMessageHandler, IUIData
{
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

public class LoginItemProxy : FrameBase.BaseViewProxy
{
    LoginItemView mLoginItemView;
    LoginItemViewData mLoginItemViewData;
    /// <summary>
    /// When true, a click reports ChoseIndex to LoginMoreDayProxy.SetSelec; only SetData's Can
    /// argument sets it, and SetFaxData clears it.
    /// </summary>
    bool CanBtn;
    /// <summary>
    /// Display mode from SetData: 8 uses the picture and snake-selection clicks, 7 the atlas icon;
    /// SetFaxData stores -2, which matches neither check.
    /// </summary>
    int ClickBtn;
    /// <summary>
    /// Picture shown in mode 8 while the cell is not selected; only SetTexturePic(Texture2D)
    /// assigns it.
    /// </summary>
    Texture2D MyTexture;
    int UpdataIndex;
    /// <summary>
    /// Set on the first press-down so GoodShowProxy.SetData runs once per press, and cleared on
    /// release.
    /// </summary>
    bool FirPress;
    /// <summary>
    /// Only SetFaxData turns this on; SetData turns it off, so presses on a SetData cell do
    /// nothing.
    /// </summary>
    bool CanPress;
    /// <summary>
    /// Index compared against SetSelect's argument; it is -1 by default and after SetFaxData.
    /// </summary>
    int ChoseIndex = -1;
    /// <summary>
    /// 340x340 is used for a RenderTexture preview; NoSlectTex, 613x345, is used for the MyTexture
    /// picture in mode 8.
    /// </summary>
    Vector2 SlectTex = new Vector2(340,340);
    Vector2 NoSlectTex = new Vector2(613,345);
    string GoodID = string.Empty;

    public override void OnInit(GameObject obj)
    {
        mView = new LoginItemView(obj);
        mLoginItemView = mView as LoginItemView;
        UIEventListener.Get(mLoginItemView._this).onClick += OnClickThis;
		UIEventListener.Get(mLoginItemView._this).onPress += OnPressThis;
        CanBtn = false;
        OnOpen();
    }
    //设置图片
    public void SetTexturePic(Texture2D data)
    {
        MyTexture = data;
    }

    //设置图片
    public void SetTexturePic(RenderTexture data)
    {
        mLoginItemView._Tex.mainTexture = data;
        mLoginItemView._Tex.width = (int)SlectTex.x;
        mLoginItemView._Tex.height = (int)SlectTex.y;
    }
    void OnClickThis(GameObject go)
    {
        // The two checks are independent, so a cell with CanBtn true and ClickBtn 8 calls both
        // SetSelec and SetSelectSnake.
        if (CanBtn)
        {
            LoginMoreDayProxy.Instance.SetSelec(ChoseIndex);
        }
        if (ClickBtn == 8)
        {
            LoginMoreDayProxy.Instance.SetSelectSnake(ChoseIndex);
        }
    }
    public override void OnOpen()
    {
        base.OnOpen();
    }
    /// <summary>
    /// Example: with ChoseIndex 2, SetSelect(2) shows the highlight and tweens the scale to 1.3
    /// over 0.1 s; SetSelect(3) hides it and tweens back to 1.
    /// </summary>
    public void SetSelect(int i)
    {
        if (i == ChoseIndex)
        {
            mLoginItemView._select.SetActive(true);
            TweenScale.Begin(mLoginItemView._this, 0.1f, new Vector3(1.3f, 1.3f, 1.3f));
          
            
        }
        else
        {
            TweenScale.Begin(mLoginItemView._this, 0.1f, Vector3.one);
            
            mLoginItemView._select.SetActive(false);

        }
        // Only in mode 8 does deselection also replace any render texture on _Tex with MyTexture
        // at the unselected size.
        if (ClickBtn == 8 && i != ChoseIndex)
        {
            mLoginItemView._Tex.mainTexture = MyTexture;
            mLoginItemView._Tex.width = (int)NoSlectTex.x;
            mLoginItemView._Tex.height = (int)NoSlectTex.y;
        }
    }

    //刷新外形
    void SetTexture()
    {
        if (ChoseIndex == UpdataIndex)
        {
            

        }
        else if (ChoseIndex + 1 == UpdataIndex)
        {
            FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SetTexture);
        }
    }

    void OnPressThis(GameObject go, bool press)
    {
        if (CanPress)
        {
            if(press && !FirPress )
            {
                FirPress = true;
                GoodShowProxy.Instance.SetData(GoodID);
            }
            
            if (!press)
            {
                FirPress = false;
                GoodShowProxy.Instance.SetOver();
            }
        }
    }
    /// <summary>
    /// data must hold a '|' followed by an integer amount, or the [1] index or int.Parse throws;
    /// e.g. "id|3" shows the name plus "X3", "id|1" shows the name alone.
    /// </summary>
    public void SetFaxData(string data)
    {
        CanBtn = false;
        CanPress = true;
        FirPress = false;
        mLoginItemView._this.transform.localScale = Vector3.one;
        ChoseIndex = -1;
        ClickBtn = -2;
        mLoginItemView._select.SetActive(false);
        GoodID = data.Split('|')[0];
        string Amt = data.Split('|')[1];
        mLoginItemView._icon.gameObject.SetActive(true);
        mLoginItemView._Tex.gameObject.SetActive(false);
        mLoginItemView._rank.gameObject.SetActive(false);
        mLoginItemView._properbg.SetActive(false);
        mLoginItemView._namebg.SetActive(true);
        ChectUpAltas.Intance.GetGoodTypeAltas(GoodID, mLoginItemView._icon);
        if (int.Parse(Amt) > 1)
        {
            mLoginItemView._name.text = FrameBase.Singleton<GoodsDataManager>.Instance.GetGoodsName(GoodID) + "X" + Amt;
        }
        else
        {
            mLoginItemView._name.text = FrameBase.Singleton<GoodsDataManager>.Instance.GetGoodsName(GoodID);
        }
        
    }
    //设置数据
    public void SetData(string data,  bool Can =false, int Chose = -1, int clickBtn = -2)
    {
        CanPress = false;
        FirPress = false;
        
        CanBtn = Can;
        ChoseIndex = Chose;
        ClickBtn = clickBtn;
        mLoginItemView._this.transform.localScale = Vector3.one;
        mLoginItemView._select.SetActive(false);
        GoodID = data.Split('|')[0];
        string Amt = data.Split('|')[1];
        mLoginItemView._properbg.SetActive(false);
        // Mode 8 writes the goods name to both labels and ignores the amount.
        if (clickBtn == 8)
        {
            mLoginItemView._icon.gameObject.SetActive(false);
            mLoginItemView._Tex.gameObject.SetActive(true);
            mLoginItemView._Tex.mainTexture = MyTexture;
            mLoginItemView._namebg.SetActive(false);
            mLoginItemView._properbg.SetActive(true);
            string name = FrameBase.Singleton<GoodsDataManager>.Instance.GetGoodsName(GoodID); 
            mLoginItemView._name.text = mLoginItemView._proper.text = name;
            mLoginItemView._Tex.width = (int)NoSlectTex.x;
            mLoginItemView._Tex.height = (int)NoSlectTex.y;
        }
        else if (clickBtn == 7)
        {
            mLoginItemView._icon.gameObject.SetActive(true);
            mLoginItemView._Tex.gameObject.SetActive(false);
            //背景道具
            ChectUpAltas.Intance.GetGoodTypeAltas(GoodID, mLoginItemView._icon);
            // Goods of type 11 also show a rank sprite chosen by SetRuneRank; other types hide it.
            if (FrameBase.Singleton<GoodsDataManager>.Instance.GetGoodsType(GoodID) == 11)
            {
                mLoginItemView._rank.gameObject.SetActive(true);
                SetRuneRank(GoodID);
            }
            else
            {
                mLoginItemView._rank.gameObject.SetActive(false);
            }
            mLoginItemView._properbg.SetActive(true);
            mLoginItemView._namebg.SetActive(true);
            if (int.Parse(Amt) > 1)
            {
                mLoginItemView._proper.text = FrameBase.Singleton<GoodsDataManager>.Instance.GetGoodsName(GoodID) + "X" + Amt;
            }
            else
            {
                mLoginItemView._proper.text = FrameBase.Singleton<GoodsDataManager>.Instance.GetGoodsName(GoodID);
            }
            mLoginItemView._name.text = FrameBase.Singleton<GoodsDataManager>.Instance.GetGoodsDes(GoodID);
        }

         
    }

    /// <summary>
    /// Levels 1 to 5 map to their grade sprite; any other level leaves the previous sprite name in
    /// place.
    /// </summary>
    void SetRuneRank(string id)
    {
        switch(FrameBase.Singleton<GoodsDataManager>.Instance.GetGoodItemLv(id))
        {
            case 1:
                mLoginItemView._rank.spriteName = TextData.RuneGrade1;
                break;
            case 2:
                mLoginItemView._rank.spriteName = TextData.RuneGrade2;
                break;
            case 3:
                mLoginItemView._rank.spriteName = TextData.RuneGrade3;
                break;
            case 4:
                mLoginItemView._rank.spriteName = TextData.RuneGrade4;
                break;
            case 5:
                mLoginItemView._rank.spriteName = TextData.RuneGrade5;
                break;
           
        }

    }


    /// <summary>
    /// Unregisters SetTexture so the timer no longer calls into this cell after closing.
    /// </summary>
    public override void OnClose()
    {
        FrameBase.SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(SetTexture);
        base.OnClose();
    }
    /// <summary>
    /// Base cleanup runs first, then the proxy drops its view references.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        mLoginItemView = null;
        mLoginItemViewData = null;
    }
}
