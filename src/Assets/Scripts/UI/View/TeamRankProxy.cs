/*
 * Shows two five-row team rankings, with blues in the left rows and reds in the right rows. OnInit
 * wraps each row object in a TeamRankItemProxy, zeroes both team kill labels and opens, which
 * subscribes to two events. Action_FightShow carries a full PsFightCountTeam snapshot. FightShow
 * lays it out by index, closes unused rows and pushes the team totals to TeamFightMainProxy.
 * Action_TeamRankUpdate carries a partial update, which FightUpdate applies to rows matched by
 * player name. It also forwards the local player's member data as Action_MyFightData.
 */
using FrameBase;
using Protocol;

public class TeamRankProxy : FrameBase.BaseViewProxy {
	private TeamRankView mTeamRankView;
	/// <summary>
	/// Five slots per side. Left slots hold _item0 to _item4, right slots hold _item5 to _item9.
	/// </summary>
	private TeamRankItemProxy[] LRankList= new TeamRankItemProxy[5];
	private TeamRankItemProxy[] RRankList = new TeamRankItemProxy[5];
#region Init
	public TeamRankProxy()
	{
	}
	public override void OnInit(UnityEngine.GameObject obj)
	{
		mView = new TeamRankView(obj);
		mTeamRankView = mView as TeamRankView;
		AddToLRankList(mTeamRankView._item0,0);
		AddToLRankList(mTeamRankView._item1,1);
		AddToLRankList(mTeamRankView._item2,2);
		AddToLRankList(mTeamRankView._item3,3);
		AddToLRankList(mTeamRankView._item4,4);
		AddToRRankList(mTeamRankView._item5,0);
		AddToRRankList(mTeamRankView._item6,1);
		AddToRRankList(mTeamRankView._item7,2);
		AddToRRankList(mTeamRankView._item8,3);
		AddToRRankList(mTeamRankView._item9,4);
		mTeamRankView._ziselab.text = "0";
		mTeamRankView._hslab.text = "0";
		OnOpen();
	}
	/// <summary>
	/// The row proxy's OnInit builds its view and opens it, so each slot is ready once stored.
	/// </summary>
	private void AddToLRankList(UnityEngine.GameObject obj,int index)
	{
		TeamRankItemProxy t = new TeamRankItemProxy();
		t.OnInit(obj);
		LRankList[index] = t;
	}
	private void AddToRRankList(UnityEngine.GameObject obj,int index)
	{
		TeamRankItemProxy t = new TeamRankItemProxy();
		t.OnInit(obj);
		RRankList[index] = t;
	}

#endregion
	private void FightShow(object obj)
	{
		PsFightCountTeam data = obj as PsFightCountTeam;
		// Rows past a team's member count are closed. With 3 reds and 5 blues, right rows 0 to 2
		// are filled and rows 3 and 4 are closed, while all five left rows are filled.
		for(int i =0; i<5;i++)
		{
			if(data.reds.Count>i)
			{
				RRankList[i].SetRankData(data.reds[i]);
				RRankList[i].OnOpen();
			}
			else
			{
				RRankList[i].OnClose();
			}
			if(data.blues.Count>i)
			{
				LRankList[i].SetRankData(data.blues[i]);
				LRankList[i].OnOpen();
			}
			else
			{
				LRankList[i].OnClose();
			}
		}
		// _hslab shows the red total and _ziselab the blue total, matching the right-red and
		// left-blue row layout. Both totals are also sent to the main fight proxy, where true
		// marks red.
		mTeamRankView._hslab.text = data.redKillCount.ToString();
		mTeamRankView._ziselab.text = data.blueKillCount.ToString();
		TeamFightMainProxy.Instance.SetTeamKill(true,data.redKillCount);
		TeamFightMainProxy.Instance.SetTeamKill(false,data.blueKillCount);
	}

	private void FightUpdate(object obj)
	{
		GcRoomFightCountUpdate data = obj as GcRoomFightCountUpdate;
		// A zero total is skipped, so an update cannot reset a label to 0. Only FightShow can do
		// that.
		if(data.team.redKillCount!= 0)
		{
			mTeamRankView._hslab.text = data.team.redKillCount.ToString();
		}
		if(data.team.blueKillCount != 0)
		{
			mTeamRankView._ziselab.text = data.team.blueKillCount.ToString();
		}
		if(data.team.blues != null)
		{
			for(int i =0; i <data.team.blues.Count;i++)
			{
				// The local player's entry is sent on as an event, whether or not a row matches
				// it.
				if(data.team.blues[i].roleInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
				{
					Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_MyFightData,data.team.blues[i] );
				}
				// Rows are matched by player name, not by index. A row never filled by FightShow
				// has a null Myname and is skipped. Every row whose stored name equals the entry's
				// name is updated.
				for(int k = 0; k < LRankList.Length; k ++)
				{
					if(LRankList[k].Myname == data.team.blues[i].roleInfo.name )
					{
						LRankList[k].SetRankData(data.team.blues[i]);
					}
				}
			}
		}
		if(data.team.reds != null)
		{
			for(int i =0; i <data.team.reds.Count;i++)
			{
				if(data.team.reds[i].roleInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
				{
					Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_MyFightData,data.team.reds[i]);
				}
				for(int k = 0; k < RRankList.Length; k ++)
				{
					if(RRankList[k].Myname == data.team.reds[i].roleInfo.name )
					{
						RRankList[k].SetRankData(data.team.reds[i]);
					}
				}
			}
		}
	}
	public override void OnOpen()
	{
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TeamRankUpdate,FightUpdate);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_FightShow,FightShow);
		base.OnOpen();
	}

	public override void OnClose()
	{
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TeamRankUpdate,FightUpdate);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_FightShow,FightShow);
		base.OnClose();
	}

	public override void OnDestroy()
	{
		// Listeners are removed first, so no event reaches the rows while they are being torn
		// down.
		OnClose();
		int length  = LRankList.Length;
		for( int i = 0; i < length ; i++)
		{
			LRankList[i].OnDestroy();
			LRankList[i] =null;
		}
		LRankList = null;
		int length2 = RRankList.Length;
		for(int i = 0; i < length ; i++)
		{
			RRankList[i].OnDestroy();
			RRankList[i] = null;
		}
		RRankList = null;
		base.OnDestroy();
		mTeamRankView = null;
	}

}
