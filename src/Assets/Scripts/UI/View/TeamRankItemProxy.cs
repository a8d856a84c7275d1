/*
 * Wraps one team rank row. SetRankData copies a member's death and kill counts and name into the
 * row's labels. It also keeps the name in Myname, so TeamRankProxy can find this row on later
 * updates.
 */
using FrameBase;
using Protocol;

public class TeamRankItemProxy:FrameBase.BaseViewProxy
{
    private TeamRankItemView mTeamRankItemView;
	public string Myname;
	public TeamRankItemProxy()
	{
	}
	public override void OnInit(UnityEngine.GameObject obj)
	{
		mView = new TeamRankItemView(obj);
		mTeamRankItemView = mView as TeamRankItemView;
		OnOpen();
	}
	public void SetRankData(PsFightCountMember data)
	{
		
		// A zero count leaves the label as it was, so a row never shows a count falling back to 0.
		if(data.deathCount!=0)
		{
			mTeamRankItemView._death.text = data.deathCount.ToString();
		}
		if(data.koCount !=0)
		{
			mTeamRankItemView._kill.text = data.koCount.ToString();
		}
		mTeamRankItemView._name.text = data.roleInfo.name;
		Myname = data.roleInfo.name;
		// Only the local player's row reports its kill count to the main fight proxy.
		if(data.roleInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
		{
			TeamFightMainProxy.Instance.SetMyKill(data.koCount);
		}

	}
	public override void OnOpen()
	{
		base.OnOpen();
	}
	public override void OnClose()
	{
		base.OnClose();
	}
	public override void OnDestroy()
	{
		base.OnDestroy();
		mTeamRankItemView = null;
	}
}
