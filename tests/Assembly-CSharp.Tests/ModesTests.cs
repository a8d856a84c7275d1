using System.Linq;
using FrameBase;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // The team modes, their room and matching, invitations, the PUBG lobby and the battle reconnect, against the
    // server stand-in: the client logs in through its login screen first.
    public class ModesTests
    {
        // The team room as the menu opens it once the server made the team (1114): ShowUI<MatchingProxy> and
        // UpdateMember with the team.
        private static MatchingView OpenTeamRoom(PsRoomType type)
        {
            FightSceneBase._FightType = type;
            PlayerInfoManager player = Singleton<PlayerInfoManager>.Instance;
            PsTeamInfo team = new PsTeamInfo { id = "team1", leaderId = player.RoleId, roomType = type };
            team.members.Add(new PsTeamMemberInfo { roleId = player.RoleId, name = player.Name, face = player.Face, level = 1 });
            UIManager ui = SingletonExtendMono<UIManager>.Instance;
            ui.ShowUI<MatchingProxy>(UI_SkinID.UI_Matching, UIAnchorType.Center, false, true, info => ((MatchingProxy)info.m_ViewBaseProxy).UpdateMember(team));
            Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Matching)));
            return (MatchingView)MatchingProxy.Instance.mView;
        }

        private static bool Sent(StandInServer server, int id, bool fight = false)
        {
            return server.Received.Any(m => m.Id == id && m.Fight == fight);
        }

        // The leader's room shows the team; an online friend (from the follow list) is invited (CgRoomInvite);
        // matching starts (CgRoomMatch, the wait counter shows) and the match found, with the fight server's address,
        // opens the loading screen, which connects to the fight server.
        [Fact]
        public void ATeamInvitesAFriendMatchesAndTheMatchFoundOpensTheLoadingScreen()
        {
            using (StandInServer server = TestGame.LogIn("erin"))
            {
                MatchingView room = OpenTeamRoom(PsRoomType.MATCH);
                Assert.Equal("erin", new MathchItemView(room._item0)._name.text);
                Assert.True(TestGame.RunUntil(() => Sent(server, (int)CommandDefine.CGFriendMyFocus)));

                GcFriendMyFocus focus = new GcFriendMyFocus();
                focus.focuses.Add(new PsFriendInfo { roleId = "role77", userId = "frank", name = "frank", face = "1001,2001", state = PsStateType.STATE_ONLINE });
                server.Push(MsgCode.ROOM_CAHAT_MESSAGE_REP, focus);
                MatchingFriendItemView friend = new MatchingFriendItemView(room._matchFriendPanel.transform.Find("_wrap/_item0").gameObject);
                Assert.True(TestGame.RunUntil(() => friend._name.text == "frank"));
                TestGame.Click(friend._inviteBtn);
                Assert.True(TestGame.RunUntil(() => Sent(server, (int)CommandDefine.CGRoomInvite)));
                Assert.Equal("role77", ((CgRoomInvite)server.Received.Last(m => m.Id == (int)CommandDefine.CGRoomInvite).Message).roleId);

                TestGame.Click(room._matchingBtn);
                UIManager ui = SingletonExtendMono<UIManager>.Instance;
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_MatchRun)));
                Assert.Equal(PsRoomType.MATCH, ((CgRoomMatch)server.Received.Last(m => m.Id == (int)CommandDefine.CGRoomMatch).Message).type);
                Assert.True(room._matchingReadyPanel.activeSelf);
                Assert.Equal(server.FightPort, GameConfig.fightPort);
                Assert.True(TestGame.RunUntil(() => server.Received.Any(m => m.Fight)));
            }
        }

        // A friend's invitation (GcRoomInviteNotice) asks to join; agreeing sends the team's id (CgRoomInviteAgree) and
        // the server's yes closes the question; a refusal (the team full) is told by the invite notice.
        [Fact]
        public void AnInvitationIsAnsweredAndARefusalTold()
        {
            using (StandInServer server = TestGame.LogIn("gina"))
            {
                UIManager ui = SingletonExtendMono<UIManager>.Instance;
                server.Push((int)MsgIdDefine.GcRoomInviteNotice, new GcRoomInviteNotice { inviterInfo = new PsRoleInfo { roleId = "role9", name = "hank" }, teamId = "team9", roomType = 4 });
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Notice)));
                NoticeView notice = (NoticeView)ui.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView;
                Assert.Equal("[1665D1FF]hank[-]" + TextData.Invite_To_Join, notice._info.text);

                TestGame.Click(notice._btnL);
                Assert.True(TestGame.RunUntil(() => Sent(server, (int)CommandDefine.CGRoomInviteAgree)));
                Assert.Equal("team9", ((CgRoomInviteAgree)server.Received.Last(m => m.Id == (int)CommandDefine.CGRoomInviteAgree).Message).teamId);
                Assert.Equal(PsRoomType.FIGHT, FightSceneBase._FightType);
                Assert.True(TestGame.RunUntil(() => !ui.CheckUIShow(UI_SkinID.UI_Notice)));

                server.Push((int)MsgIdDefine.GcRoomInviteAgree, new GcRoomInviteAgree { status = -1 });
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_NoInviteNotice)));
                NoInviteNoticeView refused = (NoInviteNoticeView)ui.GetUI(UI_SkinID.UI_NoInviteNotice).m_ViewBaseProxy.mView;
                Assert.Equal(TextData.Team_Full, refused._info.text);
                TestGame.Click(refused._btn);
                Assert.False(ui.CheckUIShow(UI_SkinID.UI_NoInviteNotice));
            }
        }

        // The PUBG lobby as the menu opens it for the PUBG team: joining waits for the fight assets, asks to match
        // (CgRoomMatch, PUBG) and counts the wait; the server's fight address (1128) connects the fight socket, the
        // role logs in there, and the loading screen opens on the way to the Pubg scene.
        [Fact]
        public void ThePubgLobbyJoinsAndLoadsIntoTheFight()
        {
            using (StandInServer server = TestGame.LogIn("ivy"))
            {
                FightSceneBase._FightType = PsRoomType.PUBG;
                EatChinkenView lobby = (EatChinkenView)TestGame.Show<EatChinkenProxy>(UI_SkinID.UI_EatChicken).mView;
                TestGame.Click(lobby._Start);
                Assert.True(TestGame.RunUntil(() => Sent(server, (int)CommandDefine.CGRoomMatch)));
                Assert.Equal(PsRoomType.PUBG, ((CgRoomMatch)server.Received.Last(m => m.Id == (int)CommandDefine.CGRoomMatch).Message).type);
                Assert.True(lobby._Mating.activeSelf);
                Assert.False(lobby._Start.activeSelf);

                UIManager ui = SingletonExtendMono<UIManager>.Instance;
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Loading)));
                Assert.Equal(server.FightPort, GameConfig.fightPort);
                Assert.True(Sent(server, (int)CommandDefine.CGRoleCreate, true));
                Assert.True(Sent(server, (int)CommandDefine.CGRoleLogin, true));
            }
        }
    }
}
