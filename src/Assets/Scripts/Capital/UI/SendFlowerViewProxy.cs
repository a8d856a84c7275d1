/*
 * Drives the flower-gifting panel: the player picks one of four gifts and one of five quantities,
 * sees the cost of whatever the bag cannot cover, and sends the gift to a chosen role. OnInit
 * builds the view and the network bridge, wires every click and then closes the panel; a caller
 * opens it through one of the SetData overloads, which fills the recipient card and calls OnOpen
 * to load the bag list and reset to gift "1" with quantity 1. The current choice lives in two
 * places that must agree: which highlight object is active, and the fields data and GoodNumber.
 * Each click handler moves the highlights first and then recomputes the cost label, which
 * GiveBtnOnClick later parses to check the player's funds. A reply from the server arrives as
 * Action_ReceiveFlower, which refreshes the bag counts.
 */
using UnityEngine;
using FrameBase;
using Protocol;
using System.Collections.Generic;
public class SendFlowerProxy : BaseViewProxy
{
    /// <summary>
    /// Set at the end of OnInit so other code can reach the panel; null until the panel is
    /// initialised.
    /// </summary>
    public static SendFlowerProxy Instnace=null;
    private SendFlowerView mSendFlowerView = null;
    private SendFlowerViewData mSendFlowerViewData = null;

    /// <summary>
    /// Role id of the recipient, taken from whichever SetData overload ran last and sent with the
    /// gift.
    /// </summary>
    private string mRoleID;

    /// <summary>
    /// Head-frame effect instance attached under the frame sprite; InspectEffect reuses or replaces
    /// it.
    /// </summary>
    private GameObject FrameEffect=null;
    /// <summary>
    /// Bag list taken in OnOpen; JudgeGoods and JudgeBagHave search it linearly by goods id.
    /// </summary>
    List<PsGoodsInfo> good;
    /// <summary>
    /// Gift record for the current choice; set by the gift click handlers, by SelectGiftNumber and
    /// by OnOpen.
    /// </summary>
    GiftData data;

    /// <summary>
    /// Index i of MyGoods pairs with Ids[i], and index i of MyGoodNumber pairs with numberType[i];
    /// OnInit fills all four arrays, and their lengths bound the selection loops.
    /// </summary>
    private GameObject[] MyGoods = new GameObject[4];
    private GameObject[] MyGoodNumber = new GameObject[5];
    private string[] Ids = new string[4];
    private int[] numberType = new int[5];
    /// <summary>
    /// Quantity to send; -1 until the first selection, afterwards a numberType value, or 0 when
    /// SelectGift finds no quantity highlight active.
    /// </summary>
    private int GoodNumber = -1;

    public override void OnInit(GameObject obj)
    {
        mView = new SendFlowerView(obj);
        mSendFlowerView = mView as SendFlowerView;

        mSendFlowerViewData = new SendFlowerViewData();
        mSendFlowerViewData.RegistMessageHandler();

        // Stretches the backdrop to cover the screen in UI units: a 1920 by 1080 screen with a
        // scale of 0.5 gives a 960 by 540 sprite, rounded up.
        float scalePer = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mSendFlowerView._bg.height = UnityEngine.Mathf.CeilToInt(UnityEngine.Screen.height * scalePer);
        mSendFlowerView._bg.width = UnityEngine.Mathf.CeilToInt(UnityEngine.Screen.width * scalePer);
        mSendFlowerView._bg.transform.localScale = Vector3.one;

        UIEventListener.Get(mSendFlowerView._GiveBtn.gameObject).onClick += GiveBtnOnClick;
        UIEventListener.Get(mSendFlowerView._ExitBtn.gameObject).onClick += OnClickExitBtn;

        UIEventListener.Get(mSendFlowerView._flower1.gameObject).onClick += OnClickFlower1;
        UIEventListener.Get(mSendFlowerView._flower2.gameObject).onClick += OnClickFlower2;
        UIEventListener.Get(mSendFlowerView._flower3.gameObject).onClick += OnClickFlower3;
        UIEventListener.Get(mSendFlowerView._flower4.gameObject).onClick += OnClickFlower4;

        UIEventListener.Get(mSendFlowerView._flowerNumber1.gameObject).onClick += OnClcikFlowerNumber1;
        UIEventListener.Get(mSendFlowerView._flowerNumber2.gameObject).onClick += OnClcikFlowerNumber2;
        UIEventListener.Get(mSendFlowerView._flowerNumber3.gameObject).onClick += OnClcikFlowerNumber3;
        UIEventListener.Get(mSendFlowerView._flowerNumber4.gameObject).onClick += OnClcikFlowerNumber4;
        UIEventListener.Get(mSendFlowerView._flowerNumber5.gameObject).onClick += OnClcikFlowerNumber5;

        MyGoods[0] = mSendFlowerView._flower1Spr;
        MyGoods[1] = mSendFlowerView._flower2Spr;
        MyGoods[2] = mSendFlowerView._flower3Spr;
        MyGoods[3] = mSendFlowerView._flower4Spr;

        MyGoodNumber[0] = mSendFlowerView.FlowerNumber1Spr;
        MyGoodNumber[1] = mSendFlowerView.FlowerNumber2Spr;
        MyGoodNumber[2] = mSendFlowerView.FlowerNumber3Spr;
        MyGoodNumber[3] = mSendFlowerView.FlowerNumber4Spr;
        MyGoodNumber[4] = mSendFlowerView.FlowerNumber5Spr;

        Ids[0] = "1";
        Ids[1] = "2";
        Ids[2] = "3";
        Ids[3] = "4";

        numberType[0] = 1;
        numberType[1] = 9;
        numberType[2] = 99;
        numberType[3] = 520;
        numberType[4] = 999;

        // Gift prices, names and charm values are written once here; bag counts change, so OnOpen
        // fills them instead.
        OnInitGoods();

        // The panel starts hidden and is shown only through SetData, which calls OnOpen.
        Instnace = this;
        OnClose();
    }
    /// <summary>
    /// Looks up gift records "1" to "4" and writes each one's charm bonus, currency icon, price and
    /// item name into the matching slot; the four records are used without checks, so GiftManager
    /// must hold all four ids.
    /// </summary>
    private void OnInitGoods()
    {
        GiftManager gift = Singleton<GiftManager>.Instance;
        GoodsDataManager goods = Singleton<GoodsDataManager>.Instance;

        GiftData data1 = gift.GetGiftData("1");
        GiftData data2 = gift.GetGiftData("2");
        GiftData data3 = gift.GetGiftData("3");
        GiftData data4 = gift.GetGiftData("4");


        mSendFlowerView._flowerPopLab1.text = "+" + data1.charm;
        mSendFlowerView._flowerPopLab2.text = "+" + data2.charm;
        mSendFlowerView._flowerPopLab3.text = "+" + data3.charm;
        mSendFlowerView._flowerPopLab4.text = "+" + data4.charm;


        mSendFlowerView._flowerValueSpr1.spriteName = SetSpr(data1.currency);
        mSendFlowerView._flowerValueSpr2.spriteName = SetSpr(data2.currency);
        mSendFlowerView._flowerValueSpr3.spriteName = SetSpr(data3.currency);
        mSendFlowerView._flowerValueSpr4.spriteName = SetSpr(data4.currency);

        mSendFlowerView._flowerValue1.text = data1.price + string.Empty;
        mSendFlowerView._flowerValue2.text = data2.price + string.Empty;
        mSendFlowerView._flowerValue3.text = data3.price + string.Empty;
        mSendFlowerView._flowerValue4.text = data4.price + string.Empty;

        mSendFlowerView._flowerName1.text = goods.GetGoodsName(data1.itemMetaId);
        mSendFlowerView._flowerName2.text = goods.GetGoodsName(data2.itemMetaId);
        mSendFlowerView._flowerName3.text = goods.GetGoodsName(data3.itemMetaId);
        mSendFlowerView._flowerName4.text = goods.GetGoodsName(data4.itemMetaId);

    }
    /// <summary>
    /// Maps each gift id to its bag item id and shows how many of that item the bag list holds, 0
    /// for an item not in the bag; good must already be set, which OnOpen does first.
    /// </summary>
    private void SetGoodNum()
    {
        GiftManager gift = Singleton<GiftManager>.Instance;
        mSendFlowerView._flowerhaveLab1.text = JudgeGoods(gift.GetGiftItemID("1")) + string.Empty;
        mSendFlowerView._flowerhaveLab2.text = JudgeGoods(gift.GetGiftItemID("2")) + string.Empty;
        mSendFlowerView._flowerhaveLab3.text = JudgeGoods(gift.GetGiftItemID("3")) + string.Empty;
        mSendFlowerView._flowerhaveLab4.text = JudgeGoods(gift.GetGiftItemID("4")) + string.Empty;
    }
    /// <summary>
    /// Turns a currency code into a sprite name: 1 and any unlisted code give "300001", 2 gives
    /// "300003", 3 gives "300002"; the parameter is a float, so only exact whole values match.
    /// </summary>
    private string SetSpr(float index)
    {
        if (index == 1)
        {
            return "300001";
        }
        else if (index == 2)
        {
            return "300003";
        }
        else if (index == 3)
        {
            return "300002";
        }
        return "300001";
    }
    /// <summary>
    /// Activates the quantity highlight at Index and deactivates the rest, so JudgeNum later finds
    /// exactly that one; an Index outside 0 to 4 leaves all of them off.
    /// </summary>
    private void DefaultNumState(int Index)
    {
        int Count = MyGoodNumber.Length;
        for (int i = 0; i < Count; i++)
        {
            if (i == Index)
            {
                MyGoodNumber[i].SetActive(true);
            }
            else
            {
                MyGoodNumber[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Callback for the asynchronous load started in InspectEffect; data carries the parent
    /// transform, the render depth offset and the scale, in that order. The casts unbox, so the
    /// depth must arrive as an int and the scale as a float, which the 1 and 0.4f literals in
    /// InspectEffect satisfy.
    /// </summary>
    private void LoadHeadEffect(Object obj, params object[] data)
    {
        Transform parent = data[0] as Transform;

        FrameEffect = GameObject.Instantiate(obj) as GameObject;

        Transform it = FrameEffect.transform;
        it.SetParent(parent.transform);
        it.localPosition = CommonUtil.V3Zero;
        it.localScale = CommonUtil.V3One;
        int childCount = it.childCount;
        Transform child;
        float scalar = (float)data[2];
        Vector3 scale = new Vector3(scalar, scalar, scalar);
        UIEffectQueue queue;
        int depth = (int)data[1];
        // Each top-level child of the effect is scaled, for example to 0.4 on every axis, and
        // given a UIEffectQueue tied to the frame sprite's object with the depth offset, so it
        // draws relative to that widget.
        for (int i = 0; i < childCount; i++)
        {
            child = it.GetChild(i);
            child.transform.localScale = scale;
            queue = child.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = parent.gameObject;
            queue.rendererOffset = depth;
        }
    }
    /// <summary>
    /// Shows the head-frame effect for a face id. If the current instance's name contains the
    /// effect path for that id, it is restarted by toggling it off and on; otherwise the old one is
    /// destroyed and the new one loaded, and LoadHeadEffect places it under the frame sprite.
    /// </summary>
    private void InspectEffect(string id)
    {
        if (null != FrameEffect)
        {
            if (FrameEffect.name.Contains(Singleton<FaceManager>.Instance.GetEffect(id)))
            {
                FrameEffect.SetActive(false);
                FrameEffect.SetActive(true);
            }
            else
            {
                GameObject.DestroyImmediate(FrameEffect);
                SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, mSendFlowerView._HeadframSpr.transform, 1, 0.4f);
            }
        }
        else
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, mSendFlowerView._HeadframSpr.transform, 1, 0.4f);
        }
    }
    /// <summary>
    /// Removes the current effect at once; the field still holds the destroyed object, but Unity's
    /// overloaded null comparison treats it as null, so InspectEffect loads afresh.
    /// </summary>
    private void DestoryEffect()
    {
        if (null != FrameEffect)
        {
            GameObject.DestroyImmediate(FrameEffect);
        }
    }

    /// <summary>
    /// Same as DefaultNumState for the four gift highlights.
    /// </summary>
    private void DefaultGiftState(int Index)
    {
        int Count = MyGoods.Length;
        for (int i = 0; i < Count; i++)
        {
            if (i == Index)
            {
                MyGoods[i].SetActive(true);
            }
            else
            {
                MyGoods[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Reads the current gift back from the highlights, returning the Ids entry of the first active
    /// one, or logging and returning an empty string when none is active; activeInHierarchy also
    /// needs every parent active, so a choice is found only while the panel is shown.
    /// </summary>
    private string JudgeGift()
    {
        int Count = MyGoods.Length;
        for (int i = 0; i < Count; i++)
        {
            if (MyGoods[i].activeInHierarchy)
            {
                return Ids[i];
            }
        }
        Debug.LogError("?");
        return string.Empty;
    }
    /// <summary>
    /// Same lookup for the quantity, returning the matching numberType value (the third highlight
    /// gives 99), or 0 when none is active.
    /// </summary>
    private int JudgeNum()
    {
        int Count = MyGoodNumber.Length;
        for (int i = 0; i < Count; i++)
        {
            if (MyGoodNumber[i].activeInHierarchy)
            {
                return numberType[i];
            }
        }

        Debug.LogError("?");
        return 0;
    }

    /// <summary>
    /// Fills the recipient card from a friend record and opens the panel. face is read as two
    /// comma-separated ids, head then frame: "12,34" gives icons for "12" and "34", and a value
    /// with fewer than two parts falls back to a random face from FaceManager. The score is cast to
    /// int for the grade lookups.
    /// </summary>
    public void SetData(PsFriendInfo msg)
    {
        mRoleID = msg.roleId;

        mSendFlowerView._NameLab.text = msg.name;
        mSendFlowerView._GreadLab.text = Singleton<BeltManager>.Instance.GetGradeName((int)msg.score);
        mSendFlowerView._GradeSpr.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon((int)msg.score);
        string[] headId = msg.face.Split(',');
        if (headId == null || headId.Length < 2)
        {
            headId = Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }
        mSendFlowerView._headspr.spriteName = Singleton<FaceManager>.Instance.GetIcon(headId[0]);
        mSendFlowerView._HeadframSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(headId[1]);

        mSendFlowerView._black.SetActive(false);
        OnOpen();
    }

    /// <summary>
    /// Same as the friend overload, for a role record whose score goes to the grade lookups without
    /// a cast.
    /// </summary>
    public void SetData(PsRoleInfo msg)
    {
        mRoleID = msg.roleId;

        mSendFlowerView._NameLab.text = msg.name;
        mSendFlowerView._GreadLab.text = Singleton<BeltManager>.Instance.GetGradeName(msg.score);
        mSendFlowerView._GradeSpr.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon(msg.score);
        string[] headId = msg.face.Split(',');
        if (headId == null || headId.Length < 2)
        {
            headId = Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }
        mSendFlowerView._headspr.spriteName = Singleton<FaceManager>.Instance.GetIcon(headId[0]);
        mSendFlowerView._HeadframSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(headId[1]);

        mSendFlowerView._black.SetActive(false);
        OnOpen();

    }

    /// <summary>
    /// Returns the bag count for a goods id from the bag list, or 0 when the id is absent; the
    /// first match wins.
    /// </summary>
    private int JudgeGoods(string id)
    {
        int Count = good.Count;
        for (int i = 0; i < Count; i++)
        {
            if (id == good[i].goodsId)
            {
                return good[i].goodsCount;
            }
        }
        return 0;
    }
    /// <summary>
    /// Returns how many of the item must still be paid for to reach GoodNumber after using what the
    /// bag holds: with GoodNumber 9 and 4 in the bag it returns 5, with 12 in the bag 0, and with
    /// the item absent all 9. The cost label shows price times this result.
    /// </summary>
    private int JudgeBagHave(string id)
    {
        int Count = good.Count;
        for (int i = 0; i < Count; i++)
        {
            if (id == good[i].goodsId)
            {
                if (good[i].goodsCount >= GoodNumber)
                {
                    return 0;
                }
                return GoodNumber - good[i].goodsCount;
            }
        }
        return GoodNumber;
    }
    /// <summary>
    /// Runs after a gift click, which has already moved the highlight and set data; the quantity
    /// comes from the active quantity highlight. It resets the message to the gift's default leave
    /// words, replacing any typed text; with no quantity active, the cost shows 0 and the message
    /// is cleared.
    /// </summary>
    private void SelectGift()
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        GoodNumber = JudgeNum();
        if (GoodNumber > 0)
        {
            if (data.currency == 1)
            {
                mSendFlowerView._MoneySpr.spriteName = "300001";
            }
            else
            {
                mSendFlowerView._MoneySpr.spriteName = "300003";
            }
            mSendFlowerView._MoneyLab.text = (data.price * JudgeBagHave(data.itemMetaId)) + string.Empty;
            mSendFlowerView._inputValue.value = data.leaveWords;
        }
        else
        {
            Debug.LogError("?");
            if (data.currency == 1)
            {
                mSendFlowerView._MoneySpr.spriteName = "300001";
            }
            else
            {
                mSendFlowerView._MoneySpr.spriteName = "300003";
            }
            mSendFlowerView._MoneyLab.text = "0";
            mSendFlowerView._inputValue.value = string.Empty;
        }
    }
    /// <summary>
    /// Runs after a quantity click, which has already set GoodNumber; the gift comes from the
    /// active gift highlight and replaces data before the cost and message are recomputed.
    /// </summary>
    private void SelectGiftNumber()
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        string id = JudgeGift();
        data = Singleton<GiftManager>.Instance.GetGiftData(id);
        if (data.currency == 1)
        {
            mSendFlowerView._MoneySpr.spriteName = "300001";
        }
        else
        {
            mSendFlowerView._MoneySpr.spriteName = "300003";
        }
        mSendFlowerView._MoneyLab.text = (data.price * JudgeBagHave(data.itemMetaId)) + string.Empty;
        mSendFlowerView._inputValue.value = data.leaveWords;
    }
    /// <summary>
    /// Each gift handler moves the highlight and sets data before SelectGift runs, because
    /// SelectGift takes the gift from data and reads only the quantity from the highlights.
    /// </summary>
    private void OnClickFlower1(GameObject go)
    {
        DefaultGiftState(0);
        data = Singleton<GiftManager>.Instance.GetGiftData(Ids[0]);
        SelectGift();
    }
    private void OnClickFlower2(GameObject go)
    {
        DefaultGiftState(1);
        data = Singleton<GiftManager>.Instance.GetGiftData(Ids[1]);
        SelectGift();
    }
    private void OnClickFlower3(GameObject go)
    {
        DefaultGiftState(2);
        data = Singleton<GiftManager>.Instance.GetGiftData(Ids[2]);
        SelectGift();
    }
    private void OnClickFlower4(GameObject go)
    {
        DefaultGiftState(3);
        data = Singleton<GiftManager>.Instance.GetGiftData(Ids[3]);
        SelectGift();
    }
    /// <summary>
    /// Each quantity handler sets the highlight and GoodNumber before SelectGiftNumber, which reads
    /// the gift from the gift highlights.
    /// </summary>
    private void OnClcikFlowerNumber1(GameObject go)
    {
        DefaultNumState(0);
        GoodNumber = numberType[0];
        SelectGiftNumber();
    }
    private void OnClcikFlowerNumber2(GameObject go)
    {
        DefaultNumState(1);
        GoodNumber = numberType[1];
        SelectGiftNumber();
    }
    private void OnClcikFlowerNumber3(GameObject go)
    {
        DefaultNumState(2);
        GoodNumber = numberType[2];
        SelectGiftNumber();
    }
    private void OnClcikFlowerNumber4(GameObject go)
    {
        DefaultNumState(3);
        GoodNumber = numberType[3];
        SelectGiftNumber();
    }
    private void OnClcikFlowerNumber5(GameObject go)
    {
        DefaultNumState(4);
        GoodNumber = numberType[4];
        SelectGiftNumber();
    }
    private void OnClickExitBtn(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        OnClose();
    }

    /// <summary>
    /// Shows the pay panel centred and closes this one.
    /// </summary>
    void OpenPay()
    {
        UIManager mUIManager = SingletonExtendMono<UIManager>.Instance;
        mUIManager.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel, UIAnchorType.Center, false, true, null);
        OnClose();
    }


    /// <summary>
    /// Checks the player's funds against the cost shown in the label, read back with int.Parse, so
    /// the label must hold an integer string here. Currency 1 is compared with Money and currency 2
    /// with Diamond; with enough funds the request goes out with the recipient, gift id, GoodNumber
    /// and the message, and otherwise a tip is shown. Any other currency code does nothing. The
    /// panel stays open, and ReceiveFlower reports the server's reply later.
    /// </summary>
    void GiveBtnOnClick(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        GiftManager gift = Singleton<GiftManager>.Instance;
        NetMessageSendManager NetMsg = Singleton<NetMessageSendManager>.Instance;
        TipsProxy tip = TipsProxy.Instance;

        if (gift.GetGiftCurrency(data.id) == 1f)
        {
            if (Singleton<PlayerInfoManager>.Instance.Money >= int.Parse(mSendFlowerView._MoneyLab.text))
            {
                NetMsg.SendFlower(mRoleID, data.id, GoodNumber, mSendFlowerView._inputValue.value);
            }
            else
            {
                tip.SetData("点券不足");
            }
        }
        else if (gift.GetGiftCurrency(data.id) == 2f)
        {
            if (Singleton<PlayerInfoManager>.Instance.Diamond >= int.Parse(mSendFlowerView._MoneyLab.text))
            {
                NetMsg.SendFlower(mRoleID, data.id, GoodNumber, mSendFlowerView._inputValue.value);
            }
            else
            {
                tip.SetData("点券不足");
            }
        }

    }

    /// <summary>
    /// Takes the bag list before anything reads it, subscribes to the reply event and resets the
    /// choice to the first gift and quantity 1, matching the highlights set here; the opening cost
    /// is therefore 0 if the bag holds at least one of the item, otherwise the gift's price.
    /// </summary>
    public override void OnOpen()
    {
        good = GlobalBagManager.BagOther;
        SetGoodNum();
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveFlower, new EventManager.Action(ReceiveFlower));
        DefaultNumState(0);
        DefaultGiftState(0);
        data = Singleton<GiftManager>.Instance.GetGiftData("1");
        GoodNumber = 1;
        mSendFlowerView._inputValue.value = Singleton<GiftManager>.Instance.GetGiftData("1").leaveWords;
        mSendFlowerView._MoneyLab.text = (data.price * JudgeBagHave(data.itemMetaId)) + string.Empty;
        base.OnOpen();
    }
    /// <summary>
    /// Runs on the reply event: shows the success tip and refreshes the per-slot counts from the
    /// bag list; the cost label is not recomputed here.
    /// </summary>
    private void ReceiveFlower(object obj)
    {
        TipsProxy.Instance.SetData(TextData.GiveFlowerSuccess);
        SetGoodNum();
    }
    /// <summary>
    /// Passes a new delegate for the same method and instance as the one added in OnOpen, and such
    /// delegates compare equal in .NET; OnInit also calls this before any subscription exists.
    /// </summary>
    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveFlower, new EventManager.Action(ReceiveFlower));
        base.OnClose();
    }
    /// <summary>
    /// Closes first so the event listener is removed, then unregisters the network handler before
    /// dropping the references.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        mSendFlowerViewData.UnRegistMessageHandler();
        base.OnDestroy();
        mSendFlowerView = null;
        mSendFlowerViewData = null;
    }
}
