/*
 * Controls the fragment-exchange panel. On open it reads the bag's dresses and fragments. It
 * builds a list of fragment IDs, ordered by quality 1 to 5, that the player owns and that some
 * owned dress names. It hands that list to a child exchangeScrollProxy. Items report selection
 * changes through the Action_ExchangeCanSP event, which updates the counter label and the selected
 * ID list. The exchange button sends that list. The event listener is added in OnOpen and removed
 * in OnClose.
 */
using UnityEngine;
using FrameBase;
using Protocol;
using System.Collections.Generic;

public class exchangespProxy : BaseViewProxy
{	
	private	exchangespView mexchangespView = null;

    private exchangeScrollProxy mexchangeScrollProxy = null;

    private List<PsDressInfo> Mygoods;
    private List<PsGoodsInfo> MygoodsSuiPian;

    public override void OnInit(GameObject obj)
            {	
  		mView = new exchangespView(obj);
		mexchangespView = mView as exchangespView;
        // The child list lives on the scroll-view panel and is destroyed in OnDestroy.
        mexchangeScrollProxy = new exchangeScrollProxy();
        mexchangeScrollProxy.OnInit(mexchangespView._scrolllview.gameObject);
        float scale = SingletonExtendMono<UIManager>.Instance.GetScalePre();
		// Stretches the background to the screen size times the UI scale factor.
		mexchangespView._bg.height =Mathf.CeilToInt(Screen.height * scale);
		mexchangespView._bg.width =Mathf.CeilToInt(Screen.width * scale);
		
		UIEventListener.Get(mexchangespView._exit).onClick += ExitBtn;
		UIEventListener.Get(mexchangespView._exchange).onClick += ExChangeBtn;
        OnOpen();
            }

    void ExitBtn(GameObject go)
    {
        OnClose();
    }

    void ExChangeBtn(GameObject go)
    {
        // Sends the selected IDs if there are any, otherwise shows a tip. The selection is cleared
        // afterwards in both cases.
        if (exchangSpID != null && exchangSpID.Count>0)
        {
            Singleton<NetMessageSendManager>.Instance.SendUniversalChip(exchangSpID);
        }
        else
        {
            TipsProxy.Instance.SetData(TextData.NotExchangeSp);
        }
        if (exchangSpID.Count > 0)
        {
            exchangSpID.Clear();
        }
        
        
    }

    public string GetNumSP()
    {
        return mexchangespView._num.text;
    }

    /// <summary>
    /// Fragment IDs currently selected for exchange, filled by ExchangeCanSP.
    /// </summary>
    private List<string> exchangSpID = new List<string>();

    public override void OnOpen()
    {
        MygoodsSuiPian = GlobalBagManager.BagSp;
        Mygoods = GlobalBagManager.DressList;
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ExchangeCanSP, ExchangeCanSP);
        // Keeps the scroll panel drawn one depth above this panel.
        mexchangespView._scrolllview.depth = mexchangespView._thisPanel.depth + 1;
        // Resets the counter and selection each time the panel opens.
        mexchangespView._num.text = "0";
        if (exchangSpID.Count > 0) 
        { 
            exchangSpID.Clear();
        }
        SetSP();
        base.OnOpen();      
    }

    /// <summary>
    /// The payload is "count,id". The count is added to the label; a positive count adds the ID,
    /// and any other count removes one occurrence of it. For example, "1,x" then "-1,x" leaves the
    /// label at its old value with x not selected.
    /// </summary>
    private void ExchangeCanSP(object obj)
    {
        string str = obj.ToString();
        int tempInt = int.Parse(str.Split(',')[0]);
        mexchangespView._num.text = ((int.Parse(mexchangespView._num.text)) + tempInt) + "";
        if (tempInt > 0) 
        {
            exchangSpID.Add(str.Split(',')[1]);
        } 
        else
        {
            exchangSpID.Remove(str.Split(',')[1]);
        }
    }

    private List<string> CanExchangeSP = new List<string>();

    public void SetSP()
    {
        if ((CanExchangeSP.Count != 0)||(CanExchangeSP != null) )
        {
            CanExchangeSP.Clear();
        }
        // With no dress list or no fragments, an empty list is passed so every item closes.
        if (Mygoods == null || MygoodsSuiPian.Count < 1)
        {
            mexchangeScrollProxy.SetData(CanExchangeSP);
            return;
        }
        // One pass per quality value, so the list ends up grouped by quality ascending.
        SetSortByQun(1);
        SetSortByQun(2);
        SetSortByQun(3);
        SetSortByQun(4);
        SetSortByQun(5);
        mexchangeScrollProxy.SetData(CanExchangeSP);
    }

    /// <summary>
    /// Keeps owned dresses whose obtain type is 2. For each, it takes the text before the first ';'
    /// and then before the first '|' of obtainParam as a fragment goods ID. If that goods has
    /// quality Num and the bag holds it with a count above 0, the ID is appended. Two dresses
    /// naming the same fragment add it twice.
    /// </summary>
    private void SetSortByQun(int Num)
    {
        int tempint = Mygoods.Count;
        int tempint1 = MygoodsSuiPian.Count;
        for (int i = 0; i < tempint; i++)
        {
            if (Singleton<DressDataManager>.Instance.GetDressObtype(Mygoods[i].dressId) == 2)
            {
                Dress temp = Singleton<DressDataManager>.Instance.GetDressID(Mygoods[i].dressId);
                string SpQuel = temp.obtainParam.Split(';')[0].Split('|')[0];
                if (Singleton<GoodsDataManager>.Instance.GetGoodsQuality(SpQuel) == Num)
                {
                    for (int j = 0; j < tempint1; j++)
                    {
                        if (MygoodsSuiPian[j].goodsId == SpQuel)
                        {
                            if (MygoodsSuiPian[j].goodsCount > 0)
                            {
                                CanExchangeSP.Add(SpQuel);
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ExchangeCanSP, ExchangeCanSP);
        base.OnClose();

    }

    /// <summary>
    /// Removes the event listener and destroys the child list before the base teardown.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        mexchangeScrollProxy.OnDestroy();
        base.OnDestroy();

		mexchangespView = null;
    }

}
