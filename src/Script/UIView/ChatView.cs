/*
 * Holds references to every widget of the chat window. The constructor looks each one up in the
 * view skin by a key that matches the field name exactly. The proxies read and write these fields
 * directly.
 */
using UnityEngine;

public class ChatView:BaseScriptView
{
    public GameObject ExitChatBtn;	//退出聊天栏按钮	
	public GameObject EmptyBtn;	//空白区(test用)
	public UIScrollBar WordScrollBar;	//聊天内容滚动条
	public UIScrollView WordScrollView;	//聊天内容滚动视图
	public UITable WordTable;	//发送的聊天信息布告板（会自动根据信息量自动伸缩大小）
	public GameObject SendBtn;	//发送按钮
	public UIInput SendInput;	//输入信息框
	public GameObject NoticeParent;	//聊天信息收到特效父节点	
	public UISprite NoticeBox;	//聊天信息收到特效外框						
	public UISprite WordBtn;	//世界按钮	
	public UILabel WordBtnLab;	//世界二级菜单button
	public UISprite SiLiaoBtn;	//私聊按钮
	public UILabel SiLiaoBtnLab;	//私聊二级菜单button
	public UISprite GongHuiBtn;	//公会按钮
	public UILabel GongHuiBtnLab;	//公会二级菜单button
	public UISprite TeamBtn;	//小队按钮
	public UILabel TeamBtnLab;	//小队二级菜单button
	public GameObject TeamBG; //小队底板图片	
	public GameObject WordBG;	//世界底板图片
	public GameObject SiLiaoBG;	//私聊底板图片	
	public GameObject GongHuiBG;	//公会底板图片	
		
	/// <summary>
	/// Assigned from the skin key "WorldVoice"; nothing else in this class reads it.
	/// </summary>
	public GameObject WorldVoice;

	public TweenPosition TweenPos;	//聊天出现Tween

	/// <summary>
	/// Right and Left are transforms taken from the skin; this class only stores them.
	/// </summary>
	public Transform Right;
	public Transform Left;
	/// <summary>
	/// Panel taken from the skin under the key "ThisSVPanel".
	/// </summary>
	public UIPanel ThisSVPanel;

	/// <summary>
	/// Background texture, with the alpha tween stored in _bgtween.
	/// </summary>
	public UITexture _bg;
	public TweenAlpha _bgtween;

	public GameObject _ScrollBG;
	public GameObject _ScrollBG1;
	/// <summary>
	/// Object taken from the skin under the key "_SilChatRed".
	/// </summary>
	public GameObject _SilChatRed;
	public UIPanel _voiceBG;
	public UILabel _LabSend;
	public UILabel _LabDes;
	/// <summary>
	/// Each lookup is cast with "as", so a skin entry of the wrong type leaves its field null
	/// instead of throwing. Keys must stay in step with the skin's property names.
	/// </summary>
	public ChatView(GameObject viewObj):base(viewObj)
    {
        ExitChatBtn=_viewSkin.GetSingleProperty("ExitChatBtn") as GameObject;
		EmptyBtn=_viewSkin.GetSingleProperty("EmptyBtn") as GameObject;
		WordScrollBar=_viewSkin.GetSingleProperty("WordScrollBar") as UIScrollBar;
		WordScrollView=_viewSkin.GetSingleProperty("WordScrollView") as UIScrollView;
		WordTable=_viewSkin.GetSingleProperty("WordTable") as UITable;
		SendBtn=_viewSkin.GetSingleProperty("SendBtn") as GameObject;
		SendInput=_viewSkin.GetSingleProperty("SendInput") as UIInput;
		NoticeParent=_viewSkin.GetSingleProperty("NoticeParent") as GameObject;
		NoticeBox=_viewSkin.GetSingleProperty("NoticeBox") as UISprite;
		WordBtn=_viewSkin.GetSingleProperty("WordBtn") as UISprite;
		WordBtnLab=_viewSkin.GetSingleProperty("WordBtnLab") as UILabel;
		SiLiaoBtn=_viewSkin.GetSingleProperty("SiLiaoBtn") as UISprite;
		SiLiaoBtnLab=_viewSkin.GetSingleProperty("SiLiaoBtnLab") as UILabel;
		GongHuiBtn=_viewSkin.GetSingleProperty("GongHuiBtn") as UISprite;
		GongHuiBtnLab=_viewSkin.GetSingleProperty("GongHuiBtnLab") as UILabel;
		TeamBtn=_viewSkin.GetSingleProperty("TeamBtn") as UISprite;
		TeamBtnLab=_viewSkin.GetSingleProperty("TeamBtnLab") as UILabel;
		TeamBG=_viewSkin.GetSingleProperty("TeamBG") as GameObject;
		WordBG=_viewSkin.GetSingleProperty("WordBG") as GameObject;
		SiLiaoBG=_viewSkin.GetSingleProperty("SiLiaoBG") as GameObject;
		GongHuiBG=_viewSkin.GetSingleProperty("GongHuiBG") as GameObject;
		WorldVoice=_viewSkin.GetSingleProperty("WorldVoice") as GameObject;
		TweenPos=_viewSkin.GetSingleProperty("TweenPos") as TweenPosition;
		Right=_viewSkin.GetSingleProperty("Right") as Transform;
		Left=_viewSkin.GetSingleProperty("Left") as Transform;
		ThisSVPanel=_viewSkin.GetSingleProperty("ThisSVPanel") as UIPanel;
		_bg=_viewSkin.GetSingleProperty("_bg") as UITexture;
		_bgtween=_viewSkin.GetSingleProperty("_bgtween") as TweenAlpha;
		_ScrollBG=_viewSkin.GetSingleProperty("_ScrollBG") as GameObject;
		_ScrollBG1=_viewSkin.GetSingleProperty("_ScrollBG1") as GameObject;
		_SilChatRed=_viewSkin.GetSingleProperty("_SilChatRed") as GameObject;
		_voiceBG=_viewSkin.GetSingleProperty("_voiceBG") as UIPanel;
		_LabSend=_viewSkin.GetSingleProperty("_LabSend") as UILabel;
		_LabDes=_viewSkin.GetSingleProperty("_LabDes") as UILabel;
    }
	/// <summary>
	/// Adds no cleanup of its own; the widget references are left to the base class.
	/// </summary>
	public override void Dispose ()
	{
        base.Dispose();
	}
}
