using System.Linq;
using FrameBase;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // The fight modes from the menu, the team room and matching, invitations, the PUBG lobby and the battle
    // reconnect, against the server stand-in: the client logs in and reaches the menu first.
    public class ModesTests
    {
        private static bool Sent(StandInServer server, int id, bool fight = false)
        {
            return server.Received.Any(m => m.Id == id && m.Fight == fight);
        }

        private static T Last<T>(StandInServer server, int id)
        {
            return (T)server.Received.Last(m => m.Id == id).Message;
        }

        // The menu's team fight button asks for a battle (CgBattleCheck); the server's yes (1123) makes a team
        // (CgRoomTeamCreate, 1114) and the team room opens with the player as leader. An online friend (from the
        // follow list) is invited (CgRoomInvite); matching starts (CgRoomMatch, the wait counter shows) and the match
        // found, with the fight server's address, opens the loading screen, which logs the role in to the fight server.
        [Fact]
        public void TheTeamFightButtonMakesATeamThatInvitesAFriendMatchesAndLoads()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                MenuView menu = TestGame.EnterMenu(server, "erin");
                TestGame.Click(menu.PiPeiInBtn.gameObject);
                MatchingView room = (MatchingView)TestGame.Opened<MatchingProxy>(UI_SkinID.UI_Matching).mView;
                Assert.True(Sent(server, (int)MessageHead.CG_BATTLE_CHECK));
                Assert.Equal(PsRoomType.FIGHT, Last<CgRoomTeamCreate>(server, (int)CommandDefine.CGRoomTeamCreate).roomType);
                Assert.True(TestGame.RunUntil(() => new MathchItemView(room._item0)._name.text == "erin"));

                Assert.True(TestGame.RunUntil(() => Sent(server, (int)CommandDefine.CGFriendMyFocus)));
                GcFriendMyFocus focus = new GcFriendMyFocus();
                focus.focuses.Add(new PsFriendInfo { roleId = "role77", userId = "frank", name = "frank", face = "1001,2001", state = PsStateType.STATE_ONLINE });
                server.Push(MsgCode.ROOM_CAHAT_MESSAGE_REP, focus);
                MatchingFriendItemView friend = new MatchingFriendItemView(room._matchFriendPanel.transform.Find("_wrap/_item0").gameObject);
                Assert.True(TestGame.RunUntil(() => friend._name.text == "frank"));
                TestGame.Click(friend._inviteBtn);
                Assert.True(TestGame.RunUntil(() => Sent(server, (int)CommandDefine.CGRoomInvite)));
                Assert.Equal("role77", Last<CgRoomInvite>(server, (int)CommandDefine.CGRoomInvite).roleId);

                TestGame.Click(room._matchingBtn);
                UIManager ui = SingletonExtendMono<UIManager>.Instance;
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_MatchRun)));
                Assert.Equal(PsRoomType.FIGHT, Last<CgRoomMatch>(server, (int)CommandDefine.CGRoomMatch).type);
                Assert.True(room._matchingReadyPanel.activeSelf);
                Assert.Equal(server.FightPort, GameConfig.fightPort);
                Assert.True(TestGame.RunUntil(() => Sent(server, (int)CommandDefine.CGRoleLogin, true)));
            }
        }
    

        // A friend's invitation (GcRoomInviteNotice) asks to join; agreeing sends the team's id (CgRoomInviteAgree),
        // the server's yes closes the question and the team (GcRoomTeamUpdate) opens the team room with both; a
        // refusal (the team full) is told by the invite notice.
        [Fact]
        public void AnInvitationIsAnsweredAndARefusalTold()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                TestGame.EnterMenu(server, "gina");
                UIManager ui = SingletonExtendMono<UIManager>.Instance;
                server.Push((int)MsgIdDefine.GcRoomInviteNotice, new GcRoomInviteNotice { inviterInfo = new PsRoleInfo { roleId = "role9", name = "hank" }, teamId = "team9", roomType = 4 });
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Notice)));
                NoticeView notice = (NoticeView)ui.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView;
                Assert.Equal("[1665D1FF]hank[-]" + TextData.Invite_To_Join, notice._info.text);

                TestGame.Click(notice._btnL);
                Assert.True(TestGame.RunUntil(() => Sent(server, (int)CommandDefine.CGRoomInviteAgree)));
                Assert.Equal("team9", Last<CgRoomInviteAgree>(server, (int)CommandDefine.CGRoomInviteAgree).teamId);
                Assert.Equal(PsRoomType.FIGHT, FightSceneBase._FightType);
                Assert.True(TestGame.RunUntil(() => !ui.CheckUIShow(UI_SkinID.UI_Notice)));

                PsTeamInfo team = new PsTeamInfo { id = "team9", leaderId = "role9", roomType = PsRoomType.FIGHT };
                team.members.Add(new PsTeamMemberInfo { roleId = "role9", name = "hank", face = "1001,2001", level = 1 });
                team.members.Add(new PsTeamMemberInfo { roleId = Singleton<PlayerInfoManager>.Instance.RoleId, name = "gina", face = "1001,2001", level = 1 });
                server.Push((int)MsgIdDefine.GcRoomTeamUpdate, new GcRoomTeamUpdate { teamInfo = team });
                MatchingView room = (MatchingView)TestGame.Opened<MatchingProxy>(UI_SkinID.UI_Matching).mView;
                Assert.True(TestGame.RunUntil(() => new MathchItemView(room._item0)._name.text == "hank"));
                Assert.Equal("gina", new MathchItemView(room._item1)._name.text);

                server.Push((int)MsgIdDefine.GcRoomInviteAgree, new GcRoomInviteAgree { status = -1 });
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_NoInviteNotice)));
                NoInviteNoticeView refused = (NoInviteNoticeView)ui.GetUI(UI_SkinID.UI_NoInviteNotice).m_ViewBaseProxy.mView;
                Assert.Equal(TextData.Team_Full, refused._info.text);
                TestGame.Click(refused._btn);
                Assert.False(ui.CheckUIShow(UI_SkinID.UI_NoInviteNotice));
            }
        }

        // The menu's PUBG button makes a PUBG team and opens the lobby; joining waits for the fight assets, asks to
        // match (CgRoomMatch, PUBG) and counts the wait; the server's fight address (1128) connects the fight socket,
        // the role logs in there and the game loads into the Pubg scene.
        [Fact]
        public void ThePubgButtonOpensTheLobbyWhichJoinsAndLoadsIntoPubg()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                MenuView menu = TestGame.EnterMenu(server, "ivy");
                EngineHost.Frames(45);
                TestGame.Click(menu.AwardBtn.gameObject);
                EatChinkenView lobby = (EatChinkenView)TestGame.Opened<EatChinkenProxy>(UI_SkinID.UI_EatChicken).mView;
                Assert.Equal(PsRoomType.PUBG, Last<CgRoomTeamCreate>(server, (int)CommandDefine.CGRoomTeamCreate).roomType);

                TestGame.Click(lobby._Start);
                Assert.True(TestGame.RunUntil(() => Sent(server, (int)CommandDefine.CGRoomMatch)));
                Assert.Equal(PsRoomType.PUBG, Last<CgRoomMatch>(server, (int)CommandDefine.CGRoomMatch).type);
                Assert.True(lobby._Mating.activeSelf);
                Assert.False(lobby._Start.activeSelf);

                Assert.True(TestGame.RunUntil(() => Sent(server, (int)CommandDefine.CGRoleLogin, true)));
                Assert.Equal(server.FightPort, GameConfig.fightPort);
                Assert.True(TestGame.RunUntil(() => SingletonExtendMono<GameSceneManager>.Instance.GetCurScene() is PubgScene));
            }
        }

        // An unfinished team fight (GcBattleReply with its fight server) is offered by the menu; joining opens the
        // loading screen, which connects to that fight server and logs the role in again. When the fight connection
        // drops, the error notice tells it and takes the player back, the room connection kept.
        [Fact]
        public void AnUnfinishedFightIsRejoinedAndADroppedFightConnectionTold()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                TestGame.EnterMenu(server, "jack");
                UIManager ui = SingletonExtendMono<UIManager>.Instance;
                server.Push((int)MsgIdDefine.GcBattleReply, new GcBattleReply { type = PsRoomType.MATCH, stageId = "stage1", serverInfo = "127.0.0.1:" + server.FightPort });
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Notice)));
                NoticeView notice = (NoticeView)ui.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView;
                Assert.Equal(TextData.BattleReply, notice._info.text);
                TestGame.Click(notice._btnM);
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_MatchRun)));
                Assert.Equal(PsRoomType.MATCH, FightSceneBase._FightType);
                Assert.True(TestGame.RunUntil(() => Sent(server, (int)CommandDefine.CGRoleCreate, true) && Sent(server, (int)CommandDefine.CGRoleLogin, true)));

                server.DropConnections(true);
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Notice) && ((NoticeView)ui.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView)._btnM.activeSelf));
                notice = (NoticeView)ui.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView;
                Assert.Equal("连接错误提示", notice._title.text);
                TestGame.Click(notice._btnM);
                Assert.True(TestGame.RunUntil(() => !ui.CheckUIShow(UI_SkinID.UI_Notice)));
                server.Push((int)MsgIdDefine.GcRoleCurrencyUpdate, new GcRoleCurrencyUpdate { gold = 88 });
                Assert.True(TestGame.RunUntil(() => Singleton<PlayerInfoManager>.Instance.Money == 88));
            }
        }
    }
}
