// Stand-in for the game's servers: a role as the stand-in keeps it, made on the account's first CgRoleCreate and
// holding only what the client sent since (its name, face, sex, signature, area, guide record).
using Protocol;

namespace GameServer
{
    internal sealed class RoleRecord
    {
        public string UserId;
        // The mode of the role's last match request (CgRoomMatch), which the fight server's battle room plays.
        public PsRoomType MatchType;
        public string RoleId;
        public string Name;
        public string Face;
        public int Sex;
        public string Sign;
        public string Area;
        public string Guide;

        public PsRoleInfo ToInfo()
        {
            PsRoleInfo info = new PsRoleInfo();
            info.roleId = RoleId;
            info.userId = UserId;
            info.name = Name;
            info.face = Face;
            info.sex = Sex;
            info.signature = Sign;
            info.area = Area;
            info.level = 1;
            info.detail = new PsRoleDetail();
            return info;
        }

        public PsTeamMemberInfo ToMember()
        {
            PsTeamMemberInfo member = new PsTeamMemberInfo();
            member.roleId = RoleId;
            member.name = Name;
            member.face = Face;
            member.sex = Sex;
            member.level = 1;
            return member;
        }
    }
}
