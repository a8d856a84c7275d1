/*
 * Holds the widget references of a flower-gifting panel and passes on the server's reply to a
 * gift. SendFlowerView fills every public field in its constructor by asking _viewSkin for the
 * entry whose key equals the field name, using an as-cast, so a missing key or a wrong component
 * type leaves that field null instead of throwing. SendFlowerViewData listens for the
 * S2C_ROLE_SEND_FLOWER protocol id and, on receipt, raises GameEventDefine.Action_ReceiveFlower
 * with no payload; the proxy that owns both objects subscribes to that event while the panel is
 * open. RegistMessageHandler must run before replies can arrive, and UnRegistMessageHandler must
 * run when the owner is torn down.
 */
using UnityEngine;
using FrameBase;
using Protocol;
/// <summary>
/// Holds scene references only; it adds nothing to BaseScriptView's behaviour, and the proxy does
/// all click wiring and text updates.
/// </summary>
public class SendFlowerView : BaseScriptView
{

    /// <summary>
    /// Clickable slots for the four gift types; the proxy attaches a click handler to each, and
    /// slot order 1 to 4 lines up with gift ids "1" to "4".
    /// </summary>
    public GameObject _flower1;
    public GameObject _flower2;
    public GameObject _flower3;
    public GameObject _flower4;

    /// <summary>
    /// Clickable slots for the five send quantities, ordered to match the quantity table the proxy
    /// fills, so slot 1 pairs with the first entry and slot 5 with the last.
    /// </summary>
    public GameObject _flowerNumber1;
    public GameObject _flowerNumber2;
    public GameObject _flowerNumber3;
    public GameObject _flowerNumber4;
    public GameObject _flowerNumber5;

    /// <summary>
    /// Highlight objects for the gift slots; the proxy reads back whichever one is active as the
    /// current gift, so at most one should be active at a time.
    /// </summary>
    public GameObject _flower1Spr;
    public GameObject _flower2Spr;
    public GameObject _flower3Spr;
    public GameObject _flower4Spr;

    /// <summary>
    /// Highlight objects for the quantity slots, read back the same way: the active one decides how
    /// many are sent.
    /// </summary>
    public GameObject FlowerNumber1Spr;
    public GameObject FlowerNumber2Spr;
    public GameObject FlowerNumber3Spr;
    public GameObject FlowerNumber4Spr;
    public GameObject FlowerNumber5Spr;

    /// <summary>
    /// Message field; the proxy prefills it with the chosen gift's default leave words and sends
    /// its text with the gift.
    /// </summary>
    public UIInput _inputValue;

    /// <summary>
    /// Recipient card: head, frame and grade icons, name and grade labels, the total cost label and
    /// its currency icon, plus the send and close buttons.
    /// </summary>
    public UISprite _headspr;
    public UISprite _HeadframSpr;
    public UISprite _GradeSpr;
    public UILabel _NameLab;
    public UILabel _GreadLab;
    public UILabel _MoneyLab;
    public GameObject _GiveBtn;
    public GameObject _ExitBtn;
    public UISprite _MoneySpr;

    //栏目中鲜花价格
    public UILabel _flowerPopLab1;
    public UILabel _flowerPopLab2;
    public UILabel _flowerPopLab3;
    public UILabel _flowerPopLab4;
    /// <summary>
    /// Per-slot currency icon and price label; the icon name comes from the gift's currency code.
    /// </summary>
    public UISprite _flowerValueSpr1;
    public UISprite _flowerValueSpr2;
    public UISprite _flowerValueSpr3;
    public UISprite _flowerValueSpr4;
    public UILabel _flowerValue1;
    public UILabel _flowerValue2;
    public UILabel _flowerValue3;
    public UILabel _flowerValue4;
    /// <summary>
    /// Per-slot count of that gift item already in the player's bag, refreshed on open and after
    /// each successful send.
    /// </summary>
    public UILabel _flowerhaveLab1;
    public UILabel _flowerhaveLab2;
    public UILabel _flowerhaveLab3;
    public UILabel _flowerhaveLab4;
    /// <summary>
    /// Per-slot display name, looked up from the gift's item meta id.
    /// </summary>
    public UILabel _flowerName1;
    public UILabel _flowerName2;
    public UILabel _flowerName3;
    public UILabel _flowerName4;

    /// <summary>
    /// Full-screen backdrop; the proxy resizes it to the screen size times the UI scale factor.
    /// </summary>
    public UISprite _bg;

    public UIPanel _paneldepth;
    /// <summary>
    /// Overlay object that the proxy hides each time the panel is filled with a recipient.
    /// </summary>
    public GameObject _black;
    public SendFlowerView(GameObject viewObj)
        : base(viewObj)
    {
        // Each key string must match both the skin's property name and the expected component
        // type; a mismatch surfaces later as a null reference wherever the proxy first touches
        // that field.
        _flower1 = _viewSkin.GetSingleProperty("_flower1") as GameObject;
        _flower2 = _viewSkin.GetSingleProperty("_flower2") as GameObject;
        _flower3 = _viewSkin.GetSingleProperty("_flower3") as GameObject;
        _flower4 = _viewSkin.GetSingleProperty("_flower4") as GameObject;

        _flowerNumber1 = _viewSkin.GetSingleProperty("_flowerNumber1") as GameObject;
        _flowerNumber2 = _viewSkin.GetSingleProperty("_flowerNumber2") as GameObject;
        _flowerNumber3 = _viewSkin.GetSingleProperty("_flowerNumber3") as GameObject;
        _flowerNumber4 = _viewSkin.GetSingleProperty("_flowerNumber4") as GameObject;
        _flowerNumber5 = _viewSkin.GetSingleProperty("_flowerNumber5") as GameObject;

        _flower1Spr = _viewSkin.GetSingleProperty("_flower1Spr") as GameObject;
        _flower2Spr = _viewSkin.GetSingleProperty("_flower2Spr") as GameObject;
        _flower3Spr = _viewSkin.GetSingleProperty("_flower3Spr") as GameObject;
        _flower4Spr = _viewSkin.GetSingleProperty("_flower4Spr") as GameObject;

        FlowerNumber1Spr = _viewSkin.GetSingleProperty("FlowerNumber1Spr") as GameObject;
        FlowerNumber2Spr = _viewSkin.GetSingleProperty("FlowerNumber2Spr") as GameObject;
        FlowerNumber3Spr = _viewSkin.GetSingleProperty("FlowerNumber3Spr") as GameObject;
        FlowerNumber4Spr = _viewSkin.GetSingleProperty("FlowerNumber4Spr") as GameObject;
        FlowerNumber5Spr = _viewSkin.GetSingleProperty("FlowerNumber5Spr") as GameObject;

        _inputValue = _viewSkin.GetSingleProperty("_inputValue") as UIInput;

        _headspr = _viewSkin.GetSingleProperty("_headspr") as UISprite;
        _HeadframSpr = _viewSkin.GetSingleProperty("_HeadframSpr") as UISprite;
        _GradeSpr = _viewSkin.GetSingleProperty("_GradeSpr") as UISprite;
        _NameLab = _viewSkin.GetSingleProperty("_NameLab") as UILabel;
        _GreadLab = _viewSkin.GetSingleProperty("_GreadLab") as UILabel;
        _MoneyLab = _viewSkin.GetSingleProperty("_MoneyLab") as UILabel;
        _GiveBtn = _viewSkin.GetSingleProperty("_GiveBtn") as GameObject;
        _ExitBtn = _viewSkin.GetSingleProperty("_ExitBtn") as GameObject;
        _MoneySpr = _viewSkin.GetSingleProperty("_MoneySpr") as UISprite;

        _flowerPopLab1 = _viewSkin.GetSingleProperty("_flowerPopLab1") as UILabel;
        _flowerPopLab2 = _viewSkin.GetSingleProperty("_flowerPopLab2") as UILabel;
        _flowerPopLab3 = _viewSkin.GetSingleProperty("_flowerPopLab3") as UILabel;
        _flowerPopLab4 = _viewSkin.GetSingleProperty("_flowerPopLab4") as UILabel;

        _flowerValueSpr1 = _viewSkin.GetSingleProperty("_flowerValueSpr1") as UISprite;
        _flowerValueSpr2 = _viewSkin.GetSingleProperty("_flowerValueSpr2") as UISprite;
        _flowerValueSpr3 = _viewSkin.GetSingleProperty("_flowerValueSpr3") as UISprite;
        _flowerValueSpr4 = _viewSkin.GetSingleProperty("_flowerValueSpr4") as UISprite;
        _flowerValue1 = _viewSkin.GetSingleProperty("_flowerValue1") as UILabel;
        _flowerValue2 = _viewSkin.GetSingleProperty("_flowerValue2") as UILabel;
        _flowerValue3 = _viewSkin.GetSingleProperty("_flowerValue3") as UILabel;
        _flowerValue4 = _viewSkin.GetSingleProperty("_flowerValue4") as UILabel;


        _flowerhaveLab1 = _viewSkin.GetSingleProperty("_flowerhaveLab1") as UILabel;
        _flowerhaveLab2 = _viewSkin.GetSingleProperty("_flowerhaveLab2") as UILabel;
        _flowerhaveLab3 = _viewSkin.GetSingleProperty("_flowerhaveLab3") as UILabel;
        _flowerhaveLab4 = _viewSkin.GetSingleProperty("_flowerhaveLab4") as UILabel;

        _flowerName1 = _viewSkin.GetSingleProperty("_flowerName1") as UILabel;
        _flowerName2 = _viewSkin.GetSingleProperty("_flowerName2") as UILabel;
        _flowerName3 = _viewSkin.GetSingleProperty("_flowerName3") as UILabel;
        _flowerName4 = _viewSkin.GetSingleProperty("_flowerName4") as UILabel;


        _bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
        _paneldepth = _viewSkin.GetSingleProperty("_paneldepth") as UIPanel;
        _black = _viewSkin.GetSingleProperty("_black") as GameObject;

    }

    /// <summary>
    /// Only forwards to the base; the fields keep their references.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}


/// <summary>
/// Connects the network layer to the event system for this panel's send reply only.
/// </summary>
public class SendFlowerViewData : IMessageHandler, IUIData
{

    public SendFlowerViewData()
    {

    }



    /// <summary>
    /// Pairs with UnRegistMessageHandler; the proxy registers in OnInit and unregisters in
    /// OnDestroy.
    /// </summary>
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler((int)GameProtocol.S2C_ROLE_SEND_FLOWER, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler((int)GameProtocol.S2C_ROLE_SEND_FLOWER, this);
    }

    /// <summary>
    /// The message body is ignored, so listeners learn only that a send reply came back, not what
    /// was sent; any other id is dropped.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
        switch ((GameProtocol)id)
        {
            case GameProtocol.S2C_ROLE_SEND_FLOWER:
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ReceiveFlower, null);
                break;
            default:
                break;
        }
    }
}
