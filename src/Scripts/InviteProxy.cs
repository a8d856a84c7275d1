/*
 * Runs the search panel. It shows the player's own user id and sends a search for the typed id. A
 * single GuanZhuPreProxy on _item displays the result when SetData passes in a GcFriendSearch.
 * Each press resets the input to the placeholder, closes that result row and calls
 * SocialProxy.SetInfoClose.
 */
using FrameBase;
using Protocol;
using UnityEngine;

public class InviteProxy : BaseViewProxy
{
	private GuanZhuPreProxy mGuanzhupreProxy;
	private InviteView mInviteView;
	private SendPlayerFlower pInfo;
	private PsRoleInfo mdata;
	public InviteProxy()
	{

	}

	public override void OnInit(GameObject obj)
	{
		mView = new InviteView(obj);
		mInviteView = mView as InviteView;
		mInviteView._uselab.text = PlayerInfoManager.Instance.UserID;
		UIEventListener.Get(mInviteView._searchbtn.gameObject).onClick += SearchBtnOnClick;
		mGuanzhupreProxy = new GuanZhuPreProxy();
		// The row is set up and then closed, so it has no click listener until a result arrives.
		mGuanzhupreProxy.OnInit(mInviteView._item);
		mGuanzhupreProxy.OnClose();

		OnOpen();
	}

	public override void OnOpen()
	{
		// The result row stays hidden on open; filling it through GuanZhuPreProxy.SetData opens
		// it.
		mInviteView._item.gameObject.SetActive(false);
		base.OnOpen();
	}

	public void OnInitState()
	{
		mInviteView._searchlab.value = TextData.Search;
		mGuanzhupreProxy.OnClose();
	}

	private void SearchBtnOnClick(GameObject go)
	{
		AudioManager.Instance.PlayUIAudio("ButtonMusic");
		// An empty entry or the player's own id only shows a tip; any other text is sent as the
		// search.
		if (mInviteView._searchlab.value.Length < 1)
		{
			TipsProxy.Instance.SetData(TextData.SearchQue1);
		}
		else if (mInviteView._searchlab.value == PlayerInfoManager.Instance.UserID)
		{
			TipsProxy.Instance.SetData(TextData.SearchQue1);
		}
		else
		{
			NetMessageSendManager.Instance.SendSearchFriends(mInviteView._searchlab.value);
		}
		// Runs for every press, whether or not a search was sent.
		mInviteView._searchlab.value = TextData.Search;
		mGuanzhupreProxy.OnClose();
		SocialProxy.Instance.SetInfoClose();

	}

	public void SetData(GcFriendSearch msg)
	{
		mGuanzhupreProxy.SetData(msg);
	}

	public void SetPreState()
	{

	}

	public override void OnClose()
	{
		base.OnClose();
	}

	public override void OnDestroy()
	{
		this.OnClose();
		base.OnDestroy();
		mInviteView = null;
	}
}
