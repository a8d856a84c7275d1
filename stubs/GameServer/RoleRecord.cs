// Stand-in for the game's servers: a role as the stand-in keeps it, made on the account's first CgRoleCreate and
// holding only what the client sent since (its name and rename count, face, sex, signature, area, guide record, the
// dresses it bought and the runes it made, its rune pages, check-ins, liveness, missions and boxes taken, weekly boxes
// opened, its next free rune draws, login days and login rewards taken, the players it follows) and the mails sent to
// it. What it starts with comes from the shipped tables: the faces and frames the Face table opens to every player, and
// the rune pages and slots the RunePage and rune tables open at its level.
using System;
using System.Collections.Generic;
using LitJson;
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
        public int Level = 1;
        // Namings done (GcRoleRecords.changeNameNum): a role the stand-in makes under its account name has one.
        public int Renames;
        // Face and frame ids of the Face table the role owns (GcFaceId).
        public readonly List<string> Faces = new List<string>();
        public readonly List<PsDressInfo> Dresses = new List<PsDressInfo>();
        public readonly List<PsGoodsInfo> Goods = new List<PsGoodsInfo>();
        // Rune pages by page index ("0" is the first page), each with its open slots and the rune id in each.
        public readonly Dictionary<string, RuneStrc> Pages = new Dictionary<string, RuneStrc>();
        public int CheckIns;
        public DateTime CheckedIn;
        // Liveness of the daily missions taken, and the threshold of the last liveness box taken.
        public int Liveness;
        public int LivenessTaken;
        // Missions of the Mission table whose reward was taken.
        public readonly List<string> MissionsTaken = new List<string>();
        // Days it logged in (counted once a day), the last of them, and how many login rewards it took.
        public int LoginDays;
        public DateTime LoggedIn;
        public int LoginRewards;
        // When the one rune draw is free again (ms since 1970, GcRoleRecords.oneLotteryDataTime), and the ten draw
        // (tenLotteryDataTime).
        public long FreeDraw;
        public long FreeTenDraw;
        // Role ids of the players it follows.
        public readonly List<string> Follows = new List<string>();
        public readonly Dictionary<string, int> BoxOpens = new Dictionary<string, int>();
        public readonly List<PsEmail> Mails = new List<PsEmail>();

        // What a new role starts with: the face it wears and those the Face table opens to all (lock type 2, "开放"),
        // the rune pages and slots of its level.
        public void Start()
        {
            Faces.AddRange(Face.Split(','));
            foreach (Face face in Tables.Faces)
            {
                if (face.lockType == 2 && !Faces.Contains(face.id))
                {
                    Faces.Add(face.id);
                }
            }
            foreach (RunePage page in Tables.RunePages)
            {
                if (page.levelunlock <= Level)
                {
                    OpenPage(page.id);
                }
            }
        }

        // A rune page with the slots the rune table opens at the role's level, empty.
        public void OpenPage(string index)
        {
            RuneStrc page = new RuneStrc { name = string.Empty, data = new Dictionary<string, string>() };
            foreach (Rune slot in Tables.RuneSlots)
            {
                if (slot.levelunlock <= Level)
                {
                    page.data[slot.id] = string.Empty;
                }
            }
            Pages[index] = page;
        }

        // The rune pages as the client reads them (GlobalBagManager.MyRuneIDPos).
        public string PagesJson()
        {
            return JsonMapper.ToJson(Pages);
        }

        public int UnreadMails()
        {
            int count = 0;
            foreach (PsEmail mail in Mails)
            {
                if (mail.status == 1)
                {
                    count++;
                }
            }
            return count;
        }

        // What the client keeps of the role's records (GlobalMessageHandler, GcRoleRecords).
        public GcRoleRecords ToRecords()
        {
            return new GcRoleRecords { changeNameNum = Renames, oneLotteryDataTime = FreeDraw, tenLotteryDataTime = FreeTenDraw };
        }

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
            info.level = Level;
            info.detail = new PsRoleDetail();
            return info;
        }

        // The role in a friend list (its relation and online state are the list's).
        public PsFriendInfo ToFriend()
        {
            return new PsFriendInfo { userId = UserId, roleId = RoleId, name = Name, face = Face, area = Area, signature = Sign, sex = Sex };
        }

        public PsTeamMemberInfo ToMember()
        {
            PsTeamMemberInfo member = new PsTeamMemberInfo();
            member.roleId = RoleId;
            member.name = Name;
            member.face = Face;
            member.sex = Sex;
            member.level = Level;
            return member;
        }
    }
}
