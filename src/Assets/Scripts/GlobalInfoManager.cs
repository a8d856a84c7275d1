/*
 * Listens for message 1006 and, when its role id matches GameConfig.roleId, copies the role's
 * name, currencies, level, experience and scores into the PlayerInfoManager singleton. On the
 * first such message while GameConfig.FirtLogin is set, it also passes role details to
 * AndroidPlatform once.
 */
using FrameBase;
using Protocol;
public class GlobalInfoManager : IMessageHandler, IUIData
{
	public GlobalInfoManager()
	{
	}

	public void RegistMessageHandler()
	{
        CommunicationCenter.Instance.RegistMessageHandler(1006, this);
	}

	public void UnRegistMessageHandler()
	{
        CommunicationCenter.Instance.UnRegistMessageHandler(1006, null);
	}
	
	public void HandleMessage(object msg, int id)
	{
		switch (id)
		{
		case 1006:
		{
            // Runs for every 1006 message, before the role id check, so a message whose role id
            // does not match still reaches this call.
            CommunicationCenter.Instance.SetSendHeart();
			GcRoleInfo gcRoleInfo = msg as GcRoleInfo;
            // When the role id differs from GameConfig.roleId, nothing is copied.
            if (GameConfig.roleId != gcRoleInfo.roleInfo.roleId)
			{
				break;
			}
			Singleton<PlayerInfoManager>.Instance.Name = gcRoleInfo.roleInfo.name;
			Singleton<PlayerInfoManager>.Instance.RoleId = gcRoleInfo.roleInfo.roleId;
			Singleton<PlayerInfoManager>.Instance.UserID = gcRoleInfo.roleInfo.userId;
			Singleton<PlayerInfoManager>.Instance.Sex = gcRoleInfo.roleInfo.sex;
			Singleton<PlayerInfoManager>.Instance.Sign = gcRoleInfo.roleInfo.signature;
			Singleton<PlayerInfoManager>.Instance.Area = gcRoleInfo.roleInfo.area;
			Singleton<PlayerInfoManager>.Instance.Face = gcRoleInfo.roleInfo.face;
			Singleton<PlayerInfoManager>.Instance.Frame = gcRoleInfo.roleInfo.frame;
			Singleton<PlayerInfoManager>.Instance.Love =gcRoleInfo.roleInfo.love;
			Singleton<PlayerInfoManager>.Instance.Diamond = gcRoleInfo.roleInfo.diamond;
			Singleton<PlayerInfoManager>.Instance.Money = gcRoleInfo.roleInfo.gold;
			Singleton<PlayerInfoManager>.Instance.Crystal = gcRoleInfo.roleInfo.crystal;
			Singleton<PlayerInfoManager>.Instance.Essence = gcRoleInfo.roleInfo.rune;
			Singleton<PlayerInfoManager>.Instance.Exp = (int)gcRoleInfo.roleInfo.exp;
		    Singleton<PlayerInfoManager>.Instance.PlayerGradeScore = gcRoleInfo.roleInfo.score;
		    Singleton<PlayerInfoManager>.Instance.Level = gcRoleInfo.roleInfo.level;
			Singleton<PlayerInfoManager>.Instance.BestGradeScore = (int)gcRoleInfo.roleInfo.detail.fightScore;

            // The flag is cleared before SetExtraData is called, so the call happens once per time
            // FirtLogin is set to true.
            if (GameConfig.FirtLogin)
            {
                GameConfig.FirtLogin = false;
                AndroidPlatform._intance.SetExtraData(3, Singleton<PlayerInfoManager>.Instance.RoleId, Singleton<PlayerInfoManager>.Instance.Name,
                    Singleton<PlayerInfoManager>.Instance.Level.ToString(), GameConfig.serverID, "官方服务器", string.Empty, (int)Singleton<PlayerInfoManager>.Instance.Money);
            }
		    break;
		}
		}
	}
}
