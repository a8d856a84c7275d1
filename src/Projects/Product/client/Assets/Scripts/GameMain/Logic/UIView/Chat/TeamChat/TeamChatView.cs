/*
 * Holds references to the team chat window's widgets, each looked up from the view skin in the
 * constructor. TeamChatProxy uses them to wire the send and voice buttons, read the input, and
 * fill the message table.
 */
using UnityEngine;
using FrameBase;
public class TeamChatView : BaseScriptView
{
    public GameObject _VoiceBtn; //语音发送按钮
    public GameObject _SendBtn; //发送按钮
    public UIInput _chatinput;  //输入槽
    public UIScrollView _ScrollView;  //ScrollView
    public UITable _table;
    public UIScrollBar _ScrollBar;

    public GameObject _Notice; //_Notice
    public UILabel _NoticeName; //_NoticeName
    public UISprite _NoticeSex; //_NoticeSex
    public GameObject _AddFriendBtn; //_AddFriendBtn
    public GameObject _ChatFriendBtn; //_ChatFriendBtn
    public GameObject _SendFlower; //_SendFlower

    /// <summary>
    /// _Right and _Left hold idle chat items for the local player's messages and for other players'
    /// messages. TeamChatProxy moves items between these holders and _table.
    /// </summary>
    public Transform _Right;
    public Transform _Left;
    public GameObject _voiceBG;

    public UILabel _LabDes;


    /// <summary>
    /// Each lookup uses a key identical to its field name and casts with as, so a missing or
    /// differently typed skin entry leaves that field null rather than throwing.
    /// </summary>
    public TeamChatView(GameObject viewObj) : base(viewObj)
    {
        _VoiceBtn = _viewSkin.GetSingleProperty("_VoiceBtn") as GameObject;
        _SendBtn = _viewSkin.GetSingleProperty("_SendBtn") as GameObject;
        _chatinput = _viewSkin.GetSingleProperty("_chatinput") as UIInput;
        _ScrollView = _viewSkin.GetSingleProperty("_ScrollView") as UIScrollView;
        _table = _viewSkin.GetSingleProperty("_table") as UITable;
        _ScrollBar = _viewSkin.GetSingleProperty("_ScrollBar") as UIScrollBar;

        _Notice = _viewSkin.GetSingleProperty("_Notice") as GameObject;
        _NoticeName = _viewSkin.GetSingleProperty("_NoticeName") as UILabel;
        _NoticeSex = _viewSkin.GetSingleProperty("_NoticeSex") as UISprite;
        _AddFriendBtn = _viewSkin.GetSingleProperty("_AddFriendBtn") as GameObject;
        _ChatFriendBtn = _viewSkin.GetSingleProperty("_ChatFriendBtn") as GameObject;
        _SendFlower = _viewSkin.GetSingleProperty("_SendFlower") as GameObject;

        _Right = _viewSkin.GetSingleProperty("_Right") as Transform;
        _Left = _viewSkin.GetSingleProperty("_Left") as Transform;
        _voiceBG = _viewSkin.GetSingleProperty("_voiceBG") as GameObject;
        _LabDes = _viewSkin.GetSingleProperty("_LabDes") as UILabel;

    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
