using System.Linq;
using System.Net;
using System.Net.Sockets;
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
        /// <summary>
        /// Looks at one connection only: fight true means the fight server connection, false the
        /// room server connection.
        /// </summary>
        private static bool Sent(StandInServer server, int id, bool fight = false)
        {
            return server.Received.Any(m => m.Id == id && m.Fight == fight);
        }

        /// <summary>
        /// Takes the latest message with this id; throws if none arrived, so call it only after the
        /// send is known.
        /// </summary>
        private static T Last<T>(StandInServer server, int id)
        {
            return (T)server.Received.Last(m => m.Id == id).Message;
        }

        // The menu's team fight button asks for a battle (CgBattleCheck); the server's yes (1123) makes a team
        // (CgRoomTeamCreate, 1114) and the team room opens with the player as leader. An online friend (one following
        // each other) is invited (CgRoomInvite) and gets the invitation; he joins and leaves, and his slot no longer
        // shows him; matching starts (CgRoomMatch, the wait counter shows) and the match found, with the fight server's
        // address, opens the loading screen, which logs the role in to the fight server.
        [Fact]
        public void TheTeamFightButtonMakesATeamThatInvitesAFriendMatchesAndLoads()
        {
            using (StandInServer server = TestGame.StartServer())
            using (TestGame.OtherPlayer frank = new TestGame.OtherPlayer(server, "frank"))
            {
                MenuView menu = TestGame.EnterMenu(server, "erin");
                // Both directions are needed: a one-way follow does not put him in the friend
                // list.
                frank.Follow(Singleton<PlayerInfoManager>.Instance.RoleId);
                TestGame.Follow(frank.RoleId);
                TestGame.Click(menu.PiPeiInBtn.gameObject);
                MatchingView room = (MatchingView)TestGame.Opened<MatchingProxy>(UI_SkinID.UI_Matching).mView;
                // The battle check goes out first; the team is created only after the server's
                // yes.
                Assert.True(Sent(server, (int)MessageHead.CG_BATTLE_CHECK));
                Assert.Equal(PsRoomType.FIGHT, Last<CgRoomTeamCreate>(server, (int)CommandDefine.CGRoomTeamCreate).roomType);
                Assert.True(TestGame.RunUntil(() => new MathchItemView(room._item0)._name.text == "erin"));

                // Frank is the only friend, so he is the first row.
                MatchingFriendItemView friend = new MatchingFriendItemView(room._matchFriendPanel.transform.Find("_wrap/_item0").gameObject);
                Assert.True(TestGame.RunUntil(() => friend._name.text == "frank"));
                TestGame.Click(friend._inviteBtn);
                Assert.True(TestGame.RunUntil(() => Sent(server, (int)CommandDefine.CGRoomInvite)));
                // Read on frank's own connection; its teamId is the one he agrees to.
                GcRoomInviteNotice invitation = frank.Read<GcRoomInviteNotice>((int)MsgIdDefine.GcRoomInviteNotice);
                Assert.Equal("erin", invitation.inviterInfo.name);
                frank.Send((int)CommandDefine.CGRoomInviteAgree, new CgRoomInviteAgree { teamId = invitation.teamId });
                MathchItemView slot = new MathchItemView(room._item1);
                Assert.True(TestGame.RunUntil(() => slot._name.text == "frank"));
                // He removes himself; slot 1 must hide his name rather than keep it.
                frank.Send((int)CommandDefine.CGRoomTeamMemerRemove, new CgRoomTeamMemerRemove { memberId = frank.RoleId });
                Assert.True(TestGame.RunUntil(() => !slot._name.gameObject.activeInHierarchy));

                TestGame.Click(room._matchingBtn);
                UIManager ui = SingletonExtendMono<UIManager>.Instance;
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_MatchRun)));
                Assert.Equal(PsRoomType.FIGHT, Last<CgRoomMatch>(server, (int)CommandDefine.CGRoomMatch).type);
                Assert.True(room._matchingReadyPanel.activeSelf);
                // The fight port from the match answer is stored before the role login on the
                // fight server.
                Assert.Equal(server.FightPort, GameConfig.fightPort);
                Assert.True(TestGame.RunUntil(() => Sent(server, (int)CommandDefine.CGRoleLogin, true)));
            }
        }
    

        // Hank makes a team (CgRoomTeamCreate) and invites the player (CgRoomInvite), told that she is online; her
        // client asks her to join (GcRoomInviteNotice).
        private static NoticeView Invite(TestGame.OtherPlayer hank, out string teamId)
        {
            hank.Send((int)CommandDefine.CGRoomTeamCreate, new CgRoomTeamCreate { roomType = PsRoomType.FIGHT });
            // The create answer carries the team id the player later agrees to.
            teamId = hank.Read<GcRoomTeamCreate>(1114).teamInfo.id;
            hank.Send((int)CommandDefine.CGRoomInvite, new CgRoomInvite { roleId = Singleton<PlayerInfoManager>.Instance.RoleId });
            // Status 0 is the answer when the invitee is online.
            Assert.Equal(0, hank.Read<GcRoomInvite>(MsgCode.ROOM_INVITE_RESULT_NTF).status);
            UIManager ui = SingletonExtendMono<UIManager>.Instance;
            Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Notice)));
            NoticeView notice = (NoticeView)ui.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView;
            // The inviter's name is coloured and put before the invite text.
            Assert.Equal("[1665D1FF]hank[-]" + TextData.Invite_To_Join, notice._info.text);
            return notice;
        }

        // Another player's invitation to a team he has since left is refused when agreed to (the team over), told by
        // the invite notice. Agreeing to his next team sends its id (CgRoomInviteAgree), the server's yes closes the
        // question and the team (GcRoomTeamUpdate, to both) opens the team room with both. His match (CgRoomMatch) takes
        // her too: her loading screen opens and enters the fight server's battle room.
        [Fact]
        public void AnInvitationIsAnsweredAndARefusalTold()
        {
            using (StandInServer server = TestGame.StartServer())
            using (TestGame.OtherPlayer hank = new TestGame.OtherPlayer(server, "hank"))
            {
                TestGame.EnterMenu(server, "gina");
                UIManager ui = SingletonExtendMono<UIManager>.Instance;
                string teamId;
                NoticeView notice = Invite(hank, out teamId);
                // Hank leaves his first team before she agrees, so her agreement finds the team
                // over.
                hank.Send((int)CommandDefine.CGRoomTeamMemerRemove, new CgRoomTeamMemerRemove { memberId = hank.RoleId });
                // Waiting for his remove answer makes sure the server has dropped the team before
                // the click.
                hank.Read<GcRoomTeamMemberRemove>(MsgCode.ROOM_TEAM_MEMBER_REMOVE_REP);
                TestGame.Click(notice._btnL);
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_NoInviteNotice)));
                NoInviteNoticeView refused = (NoInviteNoticeView)ui.GetUI(UI_SkinID.UI_NoInviteNotice).m_ViewBaseProxy.mView;
                Assert.Equal(TextData.Team_Over, refused._info.text);
                TestGame.Click(refused._btn);
                Assert.False(ui.CheckUIShow(UI_SkinID.UI_NoInviteNotice));

                TestGame.Click(Invite(hank, out teamId)._btnL);
                Assert.True(TestGame.RunUntil(() => !ui.CheckUIShow(UI_SkinID.UI_Notice)));
                // Two agrees in all: the refused one and this one.
                Assert.True(TestGame.RunUntil(() => server.Received.Count(m => m.Id == (int)CommandDefine.CGRoomInviteAgree) == 2));
                Assert.Equal(teamId, Last<CgRoomInviteAgree>(server, (int)CommandDefine.CGRoomInviteAgree).teamId);
                // Joining takes the fight type from the team's room type.
                Assert.Equal(PsRoomType.FIGHT, FightSceneBase._FightType);
                MatchingView room = (MatchingView)TestGame.Opened<MatchingProxy>(UI_SkinID.UI_Matching).mView;
                // Hank, as leader, takes slot 0 and the player slot 1.
                Assert.True(TestGame.RunUntil(() => new MathchItemView(room._item0)._name.text == "hank"));
                Assert.Equal("gina", new MathchItemView(room._item1)._name.text);
                Assert.Equal(2, hank.Read<GcRoomTeamUpdate>((int)MsgIdDefine.GcRoomTeamUpdate).teamInfo.members.Count);

                // Only hank asks to match; her client follows into loading without a click.
                hank.Send((int)CommandDefine.CGRoomMatch, new CgRoomMatch { type = PsRoomType.FIGHT });
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_MatchRun)));
                Assert.True(TestGame.RunUntil(() => Sent(server, (int)CommandDefine.CBEnterBattleRoom, true)));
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

                // The role logs in on the fight socket before the scene switches to Pubg.
                Assert.True(TestGame.RunUntil(() => Sent(server, (int)CommandDefine.CGRoleLogin, true)));
                Assert.Equal(server.FightPort, GameConfig.fightPort);
                Assert.True(TestGame.RunUntil(() => SingletonExtendMono<GameSceneManager>.Instance.GetCurScene() is PubgScene));
            }
        }

        // The PUBG lobby, once connected to a fight server the room server named (1128), is sent to it again after it
        // has gone: it retries, tells at the eighth failure that it cannot connect, and that notice's button leaves the lobby.
        [Fact]
        public void ThePubgLobbyTellsAFightServerItCannotReachAfterAnEarlierConnection()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                MenuView menu = TestGame.EnterMenu(server, "kim");
                EngineHost.Frames(45);
                TestGame.Click(menu.AwardBtn.gameObject);
                TestGame.Opened<EatChinkenProxy>(UI_SkinID.UI_EatChicken);
                // Port 0 lets the system pick a free loopback port for this listener.
                TcpListener fight = new TcpListener(IPAddress.Loopback, 0);
                fight.Start();
                GcRoomMatchSuccessChangeServer address = new GcRoomMatchSuccessChangeServer { serverIp = "127.0.0.1", serverPort = ((IPEndPoint)fight.LocalEndpoint).Port };
                server.Push(MsgCode.ROOM_CHALLENGE_ROOM_INFO_REP, address);
                Assert.True(TestGame.RunUntil(fight.Pending));
                using (TcpClient connection = fight.AcceptTcpClient())
                {
                    // Bytes on the connection show the role login was sent, so the lobby has
                    // connected once before the failures.
                    Assert.True(TestGame.RunUntil(() => connection.Available > 0), "no role login on the fight connection");
                    // Once the listener stops, every later connection to that port is refused.
                    fight.Stop();
                    server.Push(MsgCode.ROOM_CHALLENGE_ROOM_INFO_REP, address);
                    PopNotView pop = (PopNotView)PopNotProxy.Instance.mView;
                    // RunUntil has to wait through the retries before the notice opens.
                    Assert.True(TestGame.RunUntil(() => pop.IsOpen()));
                    Assert.Equal("[5C5C5CFF]无法连接服务器", pop._desLab.text);
                    TestGame.Click(pop._sureBtn);
                    // The notice's button closes the PUBG lobby as well.
                    Assert.False(SingletonExtendMono<UIManager>.Instance.CheckUIShow(UI_SkinID.UI_EatChicken));
                }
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
                // serverInfo carries host and port as one "ip:port" string.
                server.Push((int)MsgIdDefine.GcBattleReply, new GcBattleReply { type = PsRoomType.MATCH, stageId = "stage1", serverInfo = "127.0.0.1:" + server.FightPort });
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Notice)));
                NoticeView notice = (NoticeView)ui.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView;
                Assert.Equal(TextData.BattleReply, notice._info.text);
                TestGame.Click(notice._btnM);
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_MatchRun)));
                Assert.Equal(PsRoomType.MATCH, FightSceneBase._FightType);
                // On the fight connection the role is created and logged in again.
                Assert.True(TestGame.RunUntil(() => Sent(server, (int)CommandDefine.CGRoleCreate, true) && Sent(server, (int)CommandDefine.CGRoleLogin, true)));

                // Only the fight connections drop; the room connection must survive.
                server.DropConnections(true);
                // Waits for a notice whose middle button is shown, not just any notice.
                Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Notice) && ((NoticeView)ui.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView)._btnM.activeSelf));
                notice = (NoticeView)ui.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView;
                Assert.Equal("连接错误提示", notice._title.text);
                TestGame.Click(notice._btnM);
                Assert.True(TestGame.RunUntil(() => !ui.CheckUIShow(UI_SkinID.UI_Notice)));
                // A room push still landing proves the room connection was kept.
                server.Push((int)MsgIdDefine.GcRoleCurrencyUpdate, new GcRoleCurrencyUpdate { gold = 88 });
                Assert.True(TestGame.RunUntil(() => Singleton<PlayerInfoManager>.Instance.Money == 88));
            }
        }
    }
}
