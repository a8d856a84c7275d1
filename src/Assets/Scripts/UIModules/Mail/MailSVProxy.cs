/*
 * Runs the mail list scroll view. OnInit builds the view and creates one MailPreProxy for each of
 * six fixed row objects before opening. SetData gives the mail list and those six row proxies to
 * the MailWrap, then resets scrolling and grid layout. OnDestroy tears down the rows before the
 * base teardown.
 */
using UnityEngine;
using Protocol;
using System.Collections.Generic;

public class MailSVProxy : FrameBase.BaseViewProxy
{
	/// <summary>
	/// The m mail SV view.
	/// </summary>
	private MailSVView mMailSVView;
	/// <summary>
	/// The m mail SV view data.
	/// </summary>
	private MailSVViewData mMailSVViewData;
    private MailPreProxy[] mailpres;



	public MailSVProxy ()
	{
	
	}
	
	public override void OnInit(GameObject obj)
	{
		mView = new MailSVView(obj);
		mMailSVView = mView as MailSVView;
		mMailSVViewData = new MailSVViewData();
        // The array size must match the six InitItem calls below and the six row slots in
        // MailSVView.
        mailpres = new MailPreProxy[6];
        InitItem(mMailSVView._item0, 0);
        InitItem(mMailSVView._item1, 1);
        InitItem(mMailSVView._item2, 2);
        InitItem(mMailSVView._item3, 3);
        InitItem(mMailSVView._item4, 4);
		InitItem(mMailSVView._item5, 5);
		OnOpen ();
	}
	
    public void SetData(List<PsEmail> EmailList,bool goonsend=false)
    {
        mMailSVView._wrap.GoOnSend = goonsend;
        mMailSVView._wrap.SetData(EmailList, mailpres);
        // Turning the wrap off and on again makes Unity call its OnDisable and OnEnable with the
        // new data in place.
        mMailSVView._wrap.enabled = false;
        mMailSVView._wrap.enabled = true;
        // Scrolls back to the start and asks the grid to lay its children out again on its next
        // update.
        mMailSVView._scrollview.ResetPosition();
        mMailSVView._grid.repositionNow = true;
    }

    private void InitItem(GameObject obj, int index)
    {
        MailPreProxy mailpre = new MailPreProxy();
        mailpre.OnInit(obj);
        mailpres[index] = mailpre;
    }

	/// <summary>
	/// 打开界面 
	/// </summary>
	public override void OnOpen()
	{
		base.OnOpen();
	}
	
    /// <summary>
    /// 关闭界面
    /// </summary>
	public override void OnClose()
	{
		base.OnClose();
	
	}
	
	public override void OnDestroy()
	{
		// Each row proxy is destroyed and dropped before the base teardown, so no row is left
		// holding its view.
		OnClose ();
		for (int i = 0, count = mailpres.Length; i < count; i++)
		{
			mailpres[i].OnDestroy();
			mailpres[i] = null;
		}
		mailpres = null;
		base.OnDestroy();
		mMailSVView=null;
		mMailSVViewData=null;
	}
}
