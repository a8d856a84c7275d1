/*
 * Drives the mail window: it builds the view, wires its buttons, requests the mail list when
 * opened and reacts to server results that arrive as EventManager events. Server data lands in
 * TmpEmailList, SortEmail rebuilds EmailList from it in display order, and each handler then
 * toggles the empty-state widgets and hands EmailList to the MailSVProxy list. An Action_MailMas
 * event stores the chosen mail in MailMas and fills the detail panel, and the detail buttons send
 * reward or delete requests for MailMas. OnInit ends by calling OnOpen, and OnDestroy calls
 * OnClose, which removes OnOpen's listeners, before it releases the message handler.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using Protocol;
public class MailProxy : BaseViewProxy
{
	MailView mMailView;
	MailViewData mMailViewData;
	GameObject AwardPre;
	PsEmail MailMas;
	
	/// <summary>
	/// Passed with Startindex to SendMailNum in OnOpen as the start index and count of the mail
	/// request.
	/// </summary>
	int Count=40;
	int Startindex=0;
	List<GetPayGoods> PopDes=new List<GetPayGoods>();
	MailSVProxy mmailsvproxy;
	/// <summary>
	/// Local positions for the detail panel buttons, chosen by SetBtn: left and right when both
	/// buttons show, center when only delete shows.
	/// </summary>
	Vector3 Posleft=new Vector3(-215,-235,0);
	Vector3 Posright=new Vector3(221,-235,0);
	Vector3 Poscenter=new Vector3(0,-235,0);
	
	FirstGoodsPreProxy[] mGoods;

	/// <summary>
	/// Mails in display order, rebuilt by SortEmail from TmpEmailList; this is the list the scroll
	/// view shows and the one-key buttons scan.
	/// </summary>
	public List<Protocol.PsEmail> EmailList=new List<Protocol.PsEmail>();
	/// <summary>
	/// Working list that server data lands in; handlers edit it and then call SortEmail to
	/// regenerate EmailList.
	/// </summary>
	public List<Protocol.PsEmail> TmpEmailList=new List<Protocol.PsEmail>();

	bool isFirst=true;
	
	
	/// <summary>
	/// Clip center and size for the detail scroll view, fed to finalClipRegion as x, y, width,
	/// height: the top pair (190 high) is used when a mail shows rewards, the center pair (372
	/// high) otherwise.
	/// </summary>
	Vector2 ClickTopC=new Vector2(5,110);
	Vector2 ClickTopS=new Vector2(1050,190);

	Vector2 ClickCenterC=new Vector2(5,13);
	Vector2 ClickCenterS=new Vector2(1050,372);



	#region override
	public override void OnInit (GameObject obj)
	{
	
		mView = new MailView (obj);
		mMailView = mView as MailView;
		
		mMailViewData=new MailViewData();

		mmailsvproxy=new MailSVProxy();
		mmailsvproxy.OnInit(mMailView.ScrollView.gameObject);

		// Sizes the background to the screen in UI units by multiplying the pixel size by the UI
		// scale factor, rounding up.
		float scalePre = SingletonExtendMono<UIManager>.Instance.GetScalePre ();
		mMailView.bg.height=Mathf.CeilToInt(Screen.height*scalePre);		
		mMailView.bg.width=Mathf.CeilToInt(Screen.width*scalePre);	
		mMailView.bg.transform.localScale=Vector3.one;

		 // Five reward slots, one per _item view; GetMailMas fills at most this many from a mail's
		 // items.
		 mGoods= new FirstGoodsPreProxy [5];
		InitItem (mMailView._item0 , 0);
		InitItem (mMailView._item1 , 1);
		InitItem (mMailView._item2 , 2);
		InitItem (mMailView._item3 , 3);
		InitItem (mMailView._item4 , 4);
		
		AwardPre = SingletonExtendMono<ResourceManager>.Instance.LoadResources(UIResourceDefine.UIPrefabPath[UI_SkinID.UI_MailAwardPre], LoadType.Type_UI, TextData.Asset_Prefab) as GameObject;

		// Paired with UnRegistMessageHandler in OnDestroy.
		mMailViewData.RegistMessageHandler();

		UIEventListener.Get(mMailView.ExitMailBtn.gameObject).onClick+= OnClickExitMailBtn;
		UIEventListener.Get(mMailView.OneKeyDeleteBtn.gameObject).onClick+= OnClickOneKeyDeleteBtn;
		UIEventListener.Get(mMailView.OneKeyGetBtn.gameObject).onClick+= OnClickOneKeyGetBtn;

		UIEventListener.Get(mMailView.ExitClickMailBtn.gameObject).onClick+= OnClickExitClickMailBtn;
		UIEventListener.Get(mMailView.ClickMailGetGoodsBtn.gameObject).onClick+= OnClickClickMailGetGoodsBtn;
		UIEventListener.Get(mMailView.ClickMailDelectMailBtn.gameObject).onClick+= OnClickClickMailDelectMailBtn;
		// Opening here means the listeners and the first mail request start as soon as the view is
		// built.
		isFirst=true;
		OnOpen ();
	}

	void InitItem(GameObject go,int index)
	{
		FirstGoodsPreProxy mgoodpreproxy= new FirstGoodsPreProxy ();
		mgoodpreproxy.OnInit(go);
		mGoods[index] = mgoodpreproxy;
	}
	#endregion

	#region  Onclick
	void OnClickExitMailBtn(GameObject go){

		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		
		// Empties and disables the grid, then broadcasts the current NewMailNum through
		// Action_ChangeNewMailNumber before closing the window.
		if (mMailView.MailGrid.mDatas != null)
			mMailView.MailGrid.mDatas.Clear();


		mMailView.MailGrid.enabled=false;

		Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ChangeNewMailNumber,Singleton<PlayerInfoManager>.Instance.NewMailNum);

		SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Mail);
	
	}
	
	void OnClickOneKeyDeleteBtn(GameObject go){
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

		// Looks for any mail that is not status 3 and still has items. If one exists, delete-all
		// goes through a confirm popup whose confirm handler sends the request; otherwise the
		// request is sent at once. Both paths zero NewMailNum.
		bool IsCanReceive=false;
		for(int i=0;i<EmailList.Count;i++)
		{
			if(EmailList[i].status!=3&&EmailList[i].items!=null&&EmailList[i].items.Count>0)
			{
				IsCanReceive=true;
				break;
			}
		}
		
		if(IsCanReceive){
			PopNotProxy.Instance.SetData(TextData.Wating,TextData.Confirm,TextData.DeleteMailTips,OnClickPopDeleteAllMailBtn,null);
		}
		else
		{
			Singleton<NetMessageSendManager>.Instance.SendDelectAllMail(Singleton<PlayerInfoManager>.Instance.RoleId);
			Singleton<PlayerInfoManager>.Instance.NewMailNum =0;
		}
	}
		
	void OnClickOneKeyGetBtn(GameObject go){
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");

		// Sums type 5 goods across every mail not at status 3 that has items. The bag's type 5
		// count plus Num must not exceed GetBoxIndex. Example: 5 in the bag and 2 in mails with a
		// limit of 6 gives 7 > 6, so only a tip is shown; with a limit of 8 the request is sent.
		bool IsHave=false;
		int count=EmailList.Count;
		int Num=0;
		bool IsBox=false;
		for(int i=0;i<count;i++)
		{
			if(EmailList[i].status!=3&&EmailList[i].items!=null&&EmailList[i].items.Count>0)
			{
				IsHave=true;
				int listcount=EmailList[i].items.Count;
				for (int j=0;j< listcount ;j++)
				{
					if(Singleton<GoodsDataManager>.Instance.GetGoodsType(EmailList[i].items[j].metaId)==5)
					{
						Num++;
						IsBox=true;
					}
				}
			}
		}
		if (IsHave){
			if(IsBox){
				if(GetBoxNumByBag()+Num>GetBoxIndex()){
					TipsProxy.Instance.SetData("宝箱栏位不足,不可领取");
				}else{
					Singleton<NetMessageSendManager>.Instance.SendRewardAllMail(Singleton<PlayerInfoManager>.Instance.RoleId);
				}
			}else{
				Singleton<NetMessageSendManager>.Instance.SendRewardAllMail(Singleton<PlayerInfoManager>.Instance.RoleId);
			}
		}
		else{
			TipsProxy.Instance.SetData("无可领取奖品");
		}
	}

	void OnClickClickMailGetGoodsBtn(GameObject go){
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
			// Counts type 5 goods over all five reward slots, including slots GetMailMas did not
			// fill. It then applies the same capacity check as the one-key path before requesting
			// this mail's reward.
			bool islitbag=false;
			int leng=mGoods.Length;
			int littlebagnum=0;
			for (int i =0 ; i<leng ; i++) {
				if (mGoods [i].Goodtype ==5) {
					littlebagnum++;
					islitbag=true;
				}
			
			}
		if(islitbag)
		{
			if(GetBoxNumByBag()+littlebagnum>GetBoxIndex()){
				TipsProxy.Instance.SetData("宝箱栏位不足,不可领取");
			}else{
				Singleton<NetMessageSendManager>.Instance.SendRewardMail(MailMas.roleId,MailMas.id);
			}
		}else{
			Singleton<NetMessageSendManager>.Instance.SendRewardMail(MailMas.roleId,MailMas.id);
		}
	}

	void OnClickClickMailDelectMailBtn(GameObject go){
	Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");	
		// Status 3 mails and status 2 mails without items are deleted directly. A status 2 mail
		// with items, or a mail of any other status, goes through the confirm popup, whose confirm
		// sends the same delete.
		if(MailMas.status==3)
			{
			Singleton<NetMessageSendManager>.Instance.SendDelectMail(MailMas.roleId,MailMas.id);
		}
		else if(MailMas.status==2)
		{
			if (MailMas.items!=null && MailMas.items.Count>0)
			{
				PopNotProxy.Instance.SetData(TextData.Cancel,TextData.Confirm,TextData.DeleteMailTips, OnClickPopDeleteMailBtn,null);
				return;
			}else
			{
				Singleton<NetMessageSendManager>.Instance.SendDelectMail(MailMas.roleId,MailMas.id);
			}
		}else
		{
			PopNotProxy.Instance.SetData(TextData.Cancel,TextData.Confirm,TextData.DeleteMailTips, OnClickPopDeleteMailBtn,null);
		}
	}

	void OnClickExitClickMailBtn(GameObject go){
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		// Hides the detail panel and calls ClearType on every reward slot, the same reset
		// DelectMail does after a deletion.
		mMailView.ClickMailPanel.gameObject.SetActive(false);
		int length=mGoods.Length;
		for (int i = 0; i < length; i++) {
			mGoods[i].ClearType();
		}
	}
	/// <summary>
	/// Confirm callback of the reward popup; it returns the mail list scroll to its start.
	/// </summary>
	void OnClickExitGetGoodsBtn()
	{		
		mMailView.ScrollView.ResetPosition();	
	}

	void OnClickPopDeleteMailBtn(){
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		Singleton<NetMessageSendManager>.Instance.SendDelectMail(MailMas.roleId,MailMas.id);
		PopNotProxy.Instance.OnClose();
	}
	void OnClickPopDeleteAllMailBtn(){
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		Singleton<PlayerInfoManager>.Instance.NewMailNum =0;
		Singleton<NetMessageSendManager>.Instance.SendDelectAllMail(Singleton<PlayerInfoManager>.Instance.RoleId);
		PopNotProxy.Instance.OnClose();
	}
	#endregion

		
	/// <summary>
	/// Clears the shown list, so the empty-state branch below is taken and the scroll view receives
	/// an empty list.
	/// </summary>
	void OneKeyDelectGoods(object obj){

		EmailList.Clear();
		if(EmailList==null||EmailList.Count<1)
		{
			mMailView._isNull.SetActive(true);	
			mMailView.OneKeyGetBtn.SetActive(false);	
			mMailView.OneKeyDeleteBtn.SetActive(false);	
			mMailView.ScrollView.gameObject.SetActive(false);	
		}
		else{
			mMailView._isNull.SetActive(false);		
			mMailView.OneKeyGetBtn.SetActive(true);
			mMailView.OneKeyDeleteBtn.SetActive(true);			
			mMailView.ScrollView.gameObject.SetActive(true);	
		}	
		
		mmailsvproxy.SetData(EmailList,false);
	}

	/// <summary>
	/// Closes all five reward slots and hides both reward sections; GetMailMas calls it before
	/// refilling so no slot keeps a previous mail's item.
	/// </summary>
	void CloseAward()
	{
		int length = mGoods.Length;
		for (int i = 0; i < length; i++) {
			mGoods[i].OnClose();
		}
		mMailView._HaveAward.SetActive(false);
		mMailView._HaveAward1.SetActive(false);
	}
	
	
	/// <summary>
	/// Reads activeInHierarchy to pick positions, so callers must set both buttons' active state
	/// before calling it.
	/// </summary>
	void SetBtn()
	{
		if (mMailView.ClickMailGetGoodsBtn.activeInHierarchy && mMailView.ClickMailDelectMailBtn.activeInHierarchy) {		
			mMailView.ClickMailGetGoodsBtn.transform.localPosition=Posright;
			mMailView.ClickMailDelectMailBtn.transform.localPosition=Posleft;
		}
		else if (mMailView.ClickMailDelectMailBtn.activeInHierarchy) {
			mMailView.ClickMailDelectMailBtn.transform.localPosition=Poscenter;
						
		}
	}

	/// <summary>
	/// Panel depths are set one and two above the list panel, so the detail view and its scroll
	/// area draw over the list.
	/// </summary>
	void GetMailMas(System.Object obj){
				
		PsEmail mail = obj as PsEmail;		
		MailMas = mail;
		mMailView.ClickMailPanel.depth=mMailView.ScrollView.panel.depth+1;
		mMailView.ClickMailSVPanel.depth=mMailView.ScrollView.panel.depth+2;
		mMailView.ClickMailPanel.gameObject.SetActive(true);
		// A null title falls back to a fixed label.
		if(mail.title==null)
			mMailView.ClickMailNameLab.text="服务器";
		else
			mMailView.ClickMailNameLab.text=mail.title;

		// Get starts hidden and delete shown; get is shown again only for a mail below status 3
		// that has items.
		mMailView.ClickMailGetGoodsBtn.SetActive(false);
		mMailView.ClickMailDelectMailBtn.SetActive(true);


		CloseAward ();

		if (mail.status != 3) {
			mMailView._HaveAward.SetActive (true);	
			mMailView._HaveAward1.SetActive (true);	
			if ((mail.items != null) && (mail.items.Count > 0)) {
				mMailView.ClickMailGetGoodsBtn.gameObject.SetActive (true);

				// Fills slots up to the smaller of the item count and five, so a mail with 7 items
				// shows only its first 5.
				for (int i = 0, j = Mathf.Min (mail.items.Count, mGoods.Length); i < j; i++) {
					mGoods [i].OnOpen ();
					mGoods [i].SetData (mail.items [i]);
				}	

				mMailView._grid.repositionNow = true;
				mMailView.ClickMailSv.gameObject.transform.localScale = Vector3.one;
				mMailView.ClickMailSv.gameObject.transform.localPosition = Vector3.one;
				mMailView.ClickMailSv.panel.clipOffset = Vector2.zero;
				mMailView.ClickMailSv.panel.finalClipRegion = new Vector4 (ClickTopC.x,ClickTopC.y, ClickTopS.x, ClickTopS.y);
			
			} else {
				mMailView._HaveAward.SetActive (false);	
				mMailView._HaveAward1.SetActive (false);				
				mMailView.ClickMailSv.gameObject.transform.localScale = Vector3.one;
				mMailView.ClickMailSv.gameObject.transform.localPosition = Vector3.one;
				mMailView.ClickMailSv.panel.clipOffset = Vector2.zero;
				mMailView.ClickMailSv.panel.finalClipRegion = new Vector4 (ClickCenterC.x,ClickCenterC.y, ClickCenterS.x, ClickCenterS.y);
			}
		
		} else {
			mMailView._HaveAward.SetActive (false);	
			mMailView._HaveAward1.SetActive (false);	
			mMailView.ClickMailSv.gameObject.transform.localScale = Vector3.one;
			mMailView.ClickMailSv.gameObject.transform.localPosition = Vector3.one;
			mMailView.ClickMailSv.panel.clipOffset = Vector2.zero;
			mMailView.ClickMailSv.panel.finalClipRegion = new Vector4 (ClickCenterC.x,ClickCenterC.y, ClickCenterS.x, ClickCenterS.y);
		}
		
					
		mMailView.ClickMailContentLab.text=mail.content;
		// Content is set before ResetPosition so the scroll view resets against the new text, and
		// SetBtn runs last once the button states are final.
		mMailView.ClickMailSv.ResetPosition();
		SetBtn();
	}

	void GetReword(System.Object obj){
		GcEmailReward mgcemailreward=obj as GcEmailReward;
		// Acts only when the result is for the open mail and reports status 3; otherwise it logs
		// both ids and the status.
		if(mgcemailreward.emailId==MailMas.id&&mgcemailreward.status==3)
		{
			CloseAward ();
			mMailView.ClickMailGetGoodsBtn.gameObject.SetActive(false);
			SetBtn();

			// Marks the mail as status 3 in TmpEmailList and in MailMas, then re-sorts so the mail
			// moves into the last group of EmailList.
			for( int i=0;i<TmpEmailList.Count;i++)
			{
				if(TmpEmailList[i].id==mgcemailreward.emailId)
				{
					
					TmpEmailList[i].status=3;
				}
			}
			
			MailMas.status=3;	
			SortEmail(TmpEmailList);
			
			
			
		if(EmailList==null||EmailList.Count<1)
		{
			mMailView._isNull.SetActive(true);	
			mMailView.OneKeyGetBtn.SetActive(false);	
			mMailView.OneKeyDeleteBtn.SetActive(false);	
			mMailView.ScrollView.gameObject.SetActive(false);	
		}
		else{
			mMailView._isNull.SetActive(false);				
			mMailView.OneKeyGetBtn.SetActive(true);	
			mMailView.OneKeyDeleteBtn.SetActive(true);	
			mMailView.ScrollView.gameObject.SetActive(true);	
		}	
		
		mmailsvproxy.SetData(EmailList,false);
						// PopDes is cleared and reused on each call, so the popup receives only
						// its first goods entry, set to Type 3 and filled with the claimed items.
						if(PopDes!=null)
						{
							PopDes.Clear();
						}
							PayPopPanelProxy.Instance.GetPopGoods0.Type=3;
							PayPopPanelProxy.Instance.GetPopGoods0.mgoods=MailMas.items;
							PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
							PayPopPanelProxy.Instance.SetOneData(PopDes,TextData.Confirm,OnClickExitGetGoodsBtn);
		}
		else
		{
			Debug.LogError("邮件获得"+mgcemailreward.emailId+"对比"+MailMas.id+"___"+ mgcemailreward.status);
		}
	}

	void DelectMail(object obj){
		GcEmailDelete mgcemaildelete=obj as GcEmailDelete;

		// Closes the detail panel, drops the deleted id from TmpEmailList and rebuilds EmailList.
		mMailView.ClickMailPanel.gameObject.SetActive(false);

		int length=mGoods.Length;
		for (int i = 0; i < length; i++) {
			mGoods[i].ClearType();
		}

		List<PsEmail> tmp = mMailView.MailGrid.mDatas;
		for(int i=0;i<TmpEmailList.Count;i++)
		{
			if(TmpEmailList[i].id==mgcemaildelete.emailId)
			{
				TmpEmailList.RemoveAt(i);
			}
		}
		
		SortEmail(TmpEmailList);

		if(EmailList==null||EmailList.Count<1)
		{
			mMailView._isNull.SetActive(true);	
			mMailView.OneKeyGetBtn.SetActive(false);	
			mMailView.OneKeyDeleteBtn.SetActive(false);	
			mMailView.ScrollView.gameObject.SetActive(false);	
		}
		else{
			mMailView._isNull.SetActive(false);
			mMailView.OneKeyGetBtn.SetActive(true);		
			mMailView.OneKeyDeleteBtn.SetActive(true);			
			mMailView.ScrollView.gameObject.SetActive(true);	
		}
		
		
		mmailsvproxy.SetData(EmailList,false);

	}
	
	void GetAllAward(object obj){
		GcEmailRewardAll mgcemailrewardall=obj as GcEmailRewardAll;

				// An errorCode other than 1 only shows an error tip. On 1, each shown mail becomes
				// status 3, the list refreshes, the goods returned by the server appear in the
				// popup and NewMailNum is zeroed.
				if(mgcemailrewardall.errorCode!=1)
				{
					TipsProxy.Instance.SetData(TextData.ReceiveRechargeError);
				}else{
				
				int count=EmailList.Count;
				for(int i=0;i<count;i++)
				{
					EmailList[i].status=3;
				}
				
	
		if(EmailList==null||EmailList.Count<1)
		{
			mMailView._isNull.SetActive(true);	
			mMailView.OneKeyGetBtn.SetActive(false);	
			mMailView.OneKeyDeleteBtn.SetActive(false);	
			mMailView.ScrollView.gameObject.SetActive(false);	
		}
		else{
			mMailView._isNull.SetActive(false);				
			mMailView.OneKeyGetBtn.SetActive(true);	
			mMailView.OneKeyDeleteBtn.SetActive(true);	
			mMailView.ScrollView.gameObject.SetActive(true);	
		}	
		
		
		mmailsvproxy.SetData(EmailList,false);
				
			
						if(PopDes!=null)
						{
							PopDes.Clear();
						}
							PayPopPanelProxy.Instance.GetPopGoods0.Type=3;
							PayPopPanelProxy.Instance.GetPopGoods0.mgoods=mgcemailrewardall.goods;
							PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
							PayPopPanelProxy.Instance.SetOneData(PopDes,TextData.Confirm,OnClickExitGetGoodsBtn);
						Singleton<PlayerInfoManager>.Instance.NewMailNum =0;
				}
	}

	public override void OnOpen ()
	{
		// Adds seven listeners, each removed again in OnClose.
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_OneKeyDelect,OneKeyDelectGoods);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_MailMas,GetMailMas);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_GetReword,GetReword);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_Delectmail,DelectMail);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_GetAllAward,GetAllAward);

		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_CreatMail,CreatAllMail);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_IsReadMail,HaveRead);

		// The window shows the empty state until the mail list arrives.
		mMailView._isNull.SetActive(true);	
		mMailView.OneKeyGetBtn.SetActive(false);	
		mMailView.OneKeyDeleteBtn.SetActive(false);	
		mMailView.ScrollView.gameObject.SetActive(false);	
		
		// Requests mails for the current role using Startindex and Count, then replays the
		// window's entry tweens from the start.
		Singleton<NetMessageSendManager>.Instance.SendMailNum (Singleton<PlayerInfoManager>.Instance.RoleId,Startindex,Count);	
		mMailView._TweenPos.ResetToBeginning();
		mMailView._TweenPos.PlayForward();
		mMailView.bgtween.ResetToBeginning();
		mMailView.bgtween.PlayForward();
		base.OnOpen ();
	}
	
	/// <summary>
	/// 计算宝箱背包格子数量
	/// </summary>
	/// <returns>The box number by bag.</returns>
	int GetBoxNumByBag()
	{
		// Sums goodsCount rather than entries for type 5 goods in BagOther, so a stack of 3 counts
		// as 3.
		int boxnum = 0 ;
			for (int i = 0; i < GlobalBagManager.BagOther.Count; i++) {
			if(Singleton<GoodsDataManager>.Instance.GetGoodsType(GlobalBagManager.BagOther[i].goodsId)==5)
				{
					boxnum = boxnum+GlobalBagManager.BagOther[i].goodsCount;
				}
			}
			return boxnum ;

	}
	
	/// <summary>
	/// 获取宝箱格子数量
	/// </summary>
	/// <returns>The box index.</returns>
	int GetBoxIndex()
	{
		// Base limit is 6. It rises to 8 when charge info exists and either longBeginTime or
		// monthEndTime is non-zero; with no charge info it stays 6.
		int num = 6;
		if(GlobalMessageHandler.ChargeInfoInit==null)
		{
			return num ;
		}
		if(GlobalMessageHandler.ChargeInfoInit.longBeginTime !=0 || GlobalMessageHandler.ChargeInfoInit.monthEndTime !=0)
		{
			num = num+2;
		}
		return num ;

	}

	void SortEmail(List<PsEmail> msg)
	{

		// Rebuilds EmailList in four passes: status 1, then status 2 with items, then status 2
		// with null or empty items, then status 3. Other statuses are left out, and input order is
		// kept within each group. Example: [3, 2 without items, 1, 2 with items] becomes [1, 2
		// with items, 2 without items, 3]. msg must not be EmailList itself, because EmailList is
		// cleared first.
		if(EmailList!=null)
			EmailList.Clear();

		int count = msg.Count;
		for(int i=0;i<count;i++)
		{
			if(msg[i].status==1)
			{
				EmailList.Add(msg[i]);
			}
		}
		for(int i=0;i<count;i++)
		{
			if(msg[i].status==2)
			{	
				if(msg[i].items!=null)

				{
					if(msg[i].items.Count>0)
					{
						EmailList.Add(msg[i]);
					}
				}
			}
		}
		for(int i=0;i<count;i++)
		{
			if(msg[i].status==2)
			{	
				if(msg[i].items==null)
					EmailList.Add(msg[i]);

				else 
				{
					if(msg[i].items.Count<=0)
						EmailList.Add(msg[i]);
				}
			}
		}
		for(int i=0;i<count;i++)
		{
			if(msg[i].status==3)
			{
				EmailList.Add(msg[i]);
			}
		}
	}

	void CreatAllMail(object obj)
	{	
		// TmpEmailList is cleared, pointed at the message's own list and sorted; the result is
		// passed with reset true so the scroll view starts over.
		bool isreset = true;

		GcEmailList mMailist = obj as GcEmailList;
		if(TmpEmailList!=null)
			TmpEmailList.Clear();
		TmpEmailList = mMailist.emails;	
		SortEmail(TmpEmailList);

		if(EmailList==null||EmailList.Count<1)
		{
			mMailView._isNull.SetActive(true);	
			mMailView.OneKeyGetBtn.SetActive(false);	
			mMailView.OneKeyDeleteBtn.SetActive(false);			
			mMailView.ScrollView.gameObject.SetActive(false);	
		}
		else{
			mMailView._isNull.SetActive(false);				
			mMailView.OneKeyGetBtn.SetActive(true);	
			mMailView.OneKeyDeleteBtn.SetActive(true);		
			mMailView.ScrollView.gameObject.SetActive(true);	
		}	
	
	
	
		mmailsvproxy.SetData(EmailList,isreset);
	}

	void HaveRead(object obj){
		// Decrements NewMailNum, then copies EmailList into TmpEmailList while setting the opened
		// mail to status 2. The re-sort moves that mail out of the status 1 group.
		Singleton<PlayerInfoManager>.Instance.NewMailNum --;

		GcEmailOpen gcemailopen=obj as GcEmailOpen;
		if(TmpEmailList!=null)
			TmpEmailList.Clear();
		for(int i=0;i<EmailList.Count;i++)
		{
			TmpEmailList.Add(EmailList[i]);
			if(EmailList[i].id==gcemailopen.emailId)
			{
				EmailList[i].status=2;
			}
		}

		SortEmail(TmpEmailList);

		if(EmailList==null||EmailList.Count<1)
		{
			mMailView._isNull.SetActive(true);	
			mMailView.OneKeyGetBtn.SetActive(false);	
			mMailView.OneKeyDeleteBtn.SetActive(false);	
			mMailView.ScrollView.gameObject.SetActive(false);	
		}
		else{
			mMailView._isNull.SetActive(false);				
			mMailView.OneKeyGetBtn.SetActive(true);	
			mMailView.OneKeyDeleteBtn.SetActive(true);	
			mMailView.ScrollView.gameObject.SetActive(true);	
		}	
		
	mmailsvproxy.SetData(EmailList,false);
	}

	public override void OnClose ()
	{
		// Removes the listeners added in OnOpen and empties EmailList.
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_IsReadMail,HaveRead);
		
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_OneKeyDelect,OneKeyDelectGoods);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_MailMas,GetMailMas);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_GetReword,GetReword);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_Delectmail,DelectMail);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_GetAllAward,GetAllAward);

		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_CreatMail,CreatAllMail);
		
		
		EmailList.Clear();
		base.OnClose ();
	}
	
	/// <summary>
	/// 最终释放
	/// </summary>
	public override void OnDestroy ()
	{
		// OnClose runs first, so the listeners are gone before the message handler and the list
		// proxy are torn down; the view references are nulled last.
		OnClose ();
		mMailViewData.UnRegistMessageHandler();
		mmailsvproxy.OnDestroy();
		base.OnDestroy ();
		mMailView=null;
		mMailViewData=null;
		
	}
}
