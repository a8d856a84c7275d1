using System.Collections.Generic;
using System.Linq;
using FrameBase;
using GameServer;
using Protocol;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace GameTests
{
    // The fight: a map scene entered as the menu enters it, its server messages fed through the connection's queue and
    // CommunicationCenter's dispatch to SceneData, the HUD driven by its buttons and the touch screen.
    public class FightTests : System.IDisposable
    {
        private const string SelfId = "1";
        /// <summary>
        /// These ids must match the ones CommunicationCenter dispatches on. A wrong id hands the
        /// message to another handler, or to none.
        /// </summary>
        private const int GcRoomFightShowId = 1126;
        private const int GcRoomFightCountUpdateId = 1127;
        private const int GcRoomStartId = 1135;
        private const int GcMapElementAppearId = 1201;
        private const int GcMapElementMoveId = 1206;
        private const int GcMapElementUpdateId = 1207;
        private const int GcMapElementGrowthId = 1209;
        private const int GcMapElementEnterId = 1208;
        private const int GcMapElementDeadId = 1211;
        private const int GcMapElementSpeedupId = 1215;
        private const int GcMapElementAttributeUpdateId = 1221;
        private const int GcMapDropId = 1227;
        private const int GcRoomJoinId = 1241;
        private const int GcRoomFightResultId = 1242;
        private const int GcBuffChangeId = 1243;
        private const int GcGunGetId = 1244;
        private const int GcMapElementStateUpdateId = 1223;

        // Other tests' scenes stay blank.
        public void Dispose()
        {
            // Unhooking is harmless when the handler is not hooked, so this is safe for tests that
            // never called PrepareFight.
            SceneManager.sceneLoaded -= FightMaps.Build;
        }

        // The game up to its config tables (loaded when the version check ends), the player known and fight maps ready to load.
        private static void BootToFight(PsRoomType fightType)
        {
            // Both are cleared before Boot, so the wait below is for this boot's version check and
            // not a flag left true by an earlier test.
            GameConfig.versionUrl = null;
            GameConfig.ReadlyCheckVersion = false;
            GameConfig._GameType = GameConfig.GameType.Outer;
            TestGame.Boot();
            Assert.True(TestGame.RunUntil(() => GameConfig.ReadlyCheckVersion));
            EngineHost.Frame();
            // Whatever the boot logs is dropped, so the fight tests' Assert.Empty(TestGame.Errors)
            // judges only the fight.
            TestGame.Errors.Clear();
            PlayerInfoManager.Instance.RoleId = SelfId;
            PlayerInfoManager.Instance.Level = 5;
            PrepareFight(fightType);
        }

        // What a fight relies on that an earlier test's fight leaves behind (the fight's static state, the tutorial
        // scene's instance), and the fight maps' scene objects, put in by the host's FightMaps as the engine loads them.
        internal static void PrepareFight(PsRoomType fightType)
        {
            // These are statics, so they outlive a test. Each is set back here so this fight does
            // not inherit the previous fight's state.
            GuideScene.Instance = null;
            GlobalMessageHandler.BattleReply = null;
            FightSceneBase._FightType = fightType;
            FightSceneBase._SceneType = PsRoomType.ROOM_TYPE_UNKNOW;
            FightSceneBase._LoadingOver = false;
            FightSceneBase._UnLoadIMessage.Clear();
            // Tests that wait on mReadlyStart would pass at once on an earlier fight's true.
            SceneData.mReadlyStart = false;
            // The own snake's next move is sent only after the last one comes back. An earlier
            // fight that ended between the two would leave this false, and no move would go out.
            SnakeSelf.sCanSendMoveMsg = true;
            // Removing before adding keeps the handler hooked once, even when a test calls
            // PrepareFight after an earlier hook in the same process. A second hook would build
            // each map's objects twice. Removing a handler that is not hooked does nothing.
            SceneManager.sceneLoaded -= FightMaps.Build;
            SceneManager.sceneLoaded += FightMaps.Build;
        }

        // A message from the server as the socket hands it over, then a frame for the dispatch.
        private static void Feed(int id, object message)
        {
            // Send queues the message and Frame dispatches it. Use Send alone when several
            // messages must be dispatched in the same frame, as the two PUBG deaths are.
            Send(id, message);
            EngineHost.Frame();
        }

        // A message from the server that arrives together with the next ones (dispatched at the next frame).
        private static void Send(int id, object message)
        {
            CommunicationCenter.Instance.AddMsg(new MessageObject { CmdID = id, Obj = message });
        }

        private static PsMapRole Role(string id, float x, float y, PsCampType camp = PsCampType.CAMP_TYPE_UNKNOW)
        {
            // The server's y is the world's z. Move(4100, 4050) is later checked against
            // Vector3(4100, 0, 4050), and food or item y values are checked against position.z.
            PsMapRole role = new PsMapRole { element = new PsMapElement { elementId = id, elementType = PsElementType.ROLE, x = x, y = y }, name = "snake" + id, camp = camp };
            // The snake starts heading +x (directX 1, directY 0). The joystick and eating tests
            // rely on that heading, as the mCurDirX == 1 check shows.
            role.snake = new PsSnake { radius = 3, length = 20, active = true, skin = "101001", skinlevel = 1, dash_effect = "301000" };
            role.snake.paths.Add(new PsSnakePath { x = x, y = y, directX = 1, directY = 0 });
            // The eating range the own snake eats food within. Food placed 6 ahead on x is reached
            // within 20 frames as the head moves that way.
            role.element.attributes.Add(new PsAttributeInfo { type = PsAttributeType.ATTR_FOOD_EAT_RANGE, value = 5 });
            return role;
        }

        private static GcMapElementAppear Foods(string metaId, float radius, params Vector2[] at)
        {
            GcMapElementAppear appear = new GcMapElementAppear();
            foreach (Vector2 p in at)
            {
                appear.foods.Add(new PsMapFood { metaId = metaId, x = p.x, y = p.y, radius = radius });
            }
            return appear;
        }

        private static GcMapElementGrowth Growth(string id, int length, float radius, float hp)
        {
            GcMapElementGrowth growth = new GcMapElementGrowth();
            growth.mapElementGrowth.Add(new PsMapElementGrowth { elementId = id, length = length, radius = radius, hp = hp });
            return growth;
        }

        private static GcMapElementDead Dead(string target, string attacker)
        {
            GcMapElementDead dead = new GcMapElementDead();
            dead.psMapElementDead.Add(new PsMapElementDead { targetId = target, targetName = "snake" + target, attackerId = attacker, attackerName = "snake" + attacker });
            return dead;
        }

        private static GcMapElementMove Move(string id, float x, float y)
        {
            GcMapElementMove move = new GcMapElementMove();
            move.elements.Add(new PsElementMove { elementId = id, x = x, y = y, directX = 0, directY = 1 });
            return move;
        }

        private static GcMapElementSpeedup Speedup(string id, bool speed)
        {
            GcMapElementSpeedup speedup = new GcMapElementSpeedup();
            speedup.psMapElementSpeedup.Add(new PsMapElementSpeedup { elementId = id, speed = speed });
            return speedup;
        }

        // The food objects on the map (the eaten ones go back to the pool's parking place).
        private static List<Transform> FoodsOnMap()
        {
            List<Transform> foods = new List<Transform>();
            foreach (Transform food in GameObject.Find("FightSceneInitManager/Foods").transform)
            {
                // Eaten food is parked, not destroyed. Anything at x 9999 or beyond counts as
                // parked, and every map x used here is well below that.
                if (food.position.x < 9999f)
                {
                    foods.Add(food);
                }
            }
            return foods;
        }

        // An object of a shown screen by its name, wherever the screen has moved it.
        private static GameObject Part(string screen, string name)
        {
            // The true argument includes inactive children, so hidden parts such as _landmine or
            // _talkingPanel are still found. Find returns null when the screen is not shown, and
            // the loop then throws. The first match in hierarchy order wins when names repeat.
            foreach (Transform t in GameObject.Find(screen + "(Clone)").GetComponentsInChildren<Transform>(true))
            {
                if (t.name == name)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        private static void Click(GameObject button)
        {
            // The listener's onClick is called directly rather than through a raycast. The button
            // needs a click handler set, or this throws.
            UIEventListener.Get(button).onClick(button);
            EngineHost.Frame();
        }

        private static float Travel(SnakeBase snake, int frames)
        {
            Vector3 from = snake.mPos;
            EngineHost.Frames(frames);
            // Straight-line distance from start to end, not path length. A turning snake reads
            // shorter than it went.
            return Vector3.Distance(from, snake.mPos);
        }

        private static GcMapElementAppear Appear(params PsMapRole[] roles)
        {
            GcMapElementAppear appear = new GcMapElementAppear();
            appear.roles.AddRange(roles);
            return appear;
        }

        // The menu's item mode: TimeLimitScene loads, the server answers the room join with the room and the own snake,
        // then the room start once the client reports its map loaded.
        private static SnakeSelf EnterTimeLimitFight(params PsMapRole[] others)
        {
            StartTimeLimitLoading();
            if (others.Length > 0)
            {
                Send(GcMapElementAppearId, Appear(others));
            }
            return FinishLoading();
        }

        private static void StartTimeLimitLoading()
        {
            BootToFight(PsRoomType.ITEM);
            GameSceneManager.Instance.EnterScene<TimeLimitScene>("TimeLimitScene");
            // The room join and own snake are queued only once loading has reached its
            // message-handling step.
            Assert.True(TestGame.RunUntil(() => LoadingManger.Instance.NextLoadStep == LoadingManger.LoadStep.HandleMessage));
            Send(GcRoomJoinId, new GcRoomJoin { room = new PsRoomInfo { roomId = "room1", type = PsRoomType.ITEM, createTime = GameManager.mNowTime } });
            Send(GcMapElementAppearId, Appear(Role(SelfId, 3000, 3000)));
        }

        private static SnakeSelf FinishLoading()
        {
            // The room start is fed only after loading reports Over, as the client would have
            // reported its map loaded.
            Assert.True(TestGame.RunUntil(() => LoadingManger.Instance._LoadStep == LoadingManger.LoadStep.Over));
            Feed(GcRoomStartId, new GcRoomStart());
            return SceneSnakeManager.Instance.GetSelfSnakeBase();
        }

        // A team mode as the match found enters it: SceneData registered, the map scene for the mode, the server's
        // element enter, the own snake (blue) alone, then the others with each camp's tower and crystal, and the room
        // start once the map is loaded.
        private static SnakeSelf EnterTeamFight<T>(PsRoomType mode, string map) where T : FightSceneBase
        {
            BootToFight(mode);
            // Team modes register SceneData's handlers here; the item mode path does not call
            // this.
            SceneData.Instance.RegistMessageHandler();
            GameSceneManager.Instance.EnterScene<T>(map);
            Assert.True(TestGame.RunUntil(() => LoadingManger.Instance.NextLoadStep == LoadingManger.LoadStep.HandleMessage));
            Feed(GcMapElementEnterId, new GcMapElementEnter());
            // The own snake is fed alone, in its own frame, before the others and the buildings.
            Feed(GcMapElementAppearId, Appear(Role(SelfId, 500, 500, PsCampType.CAMP_BLUE)));
            GcMapElementAppear others = Appear(Role("2", 600, 500, PsCampType.CAMP_BLUE), Role("3", 5500, 5500, PsCampType.CAMP_RED), Role("4", 5600, 5500, PsCampType.CAMP_RED));
            others.towers.Add(new PsMapTower { element = new PsMapElement { elementId = "t1", elementType = PsElementType.TOWER, x = 1000, y = 1000 }, metaId = "1", camp = PsCampType.CAMP_BLUE, hp = 5000 });
            others.towers.Add(new PsMapTower { element = new PsMapElement { elementId = "t2", elementType = PsElementType.TOWER, x = 5000, y = 5000 }, metaId = "1", camp = PsCampType.CAMP_RED, hp = 5000 });
            // Each crystal carries hp 10000 and shield 2000. Each tower carries hp 5000, which the
            // bulletin test lowers to 4000.
            others.crystals.Add(new PsMapCrystal { element = new PsMapElement { elementId = "c1", elementType = PsElementType.CRYSTAL, x = 500, y = 500 }, camp = PsCampType.CAMP_BLUE, hp = 10000, shield = 2000 });
            others.crystals.Add(new PsMapCrystal { element = new PsMapElement { elementId = "c2", elementType = PsElementType.CRYSTAL, x = 5600, y = 5600 }, camp = PsCampType.CAMP_RED, hp = 10000, shield = 2000 });
            Feed(GcMapElementAppearId, others);
            Assert.True(TestGame.RunUntil(() => LoadingManger.Instance._LoadStep == LoadingManger.LoadStep.Over));
            Feed(GcRoomStartId, new GcRoomStart());
            return SceneSnakeManager.Instance.GetSelfSnakeBase();
        }

        private static PsFightCountMember Member(string id, int kills)
        {
            return new PsFightCountMember { roleInfo = new PsRoleInfo { roleId = id, name = "snake" + id }, koCount = kills };
        }

        private static GcRoomFightResult TeamResult(PsRoomType mode, PsCampType winner)
        {
            GcRoomFightResult result = new GcRoomFightResult { type = mode, team = new PsFightResultTeam { winCamp = winner } };
            result.owner = new PsFightResultOwner { roleId = SelfId, name = "snake" + SelfId, rank = 1 };
            return result;
        }

        // A screen is shown when its prefab's copy is in the UI and active.
        private static bool Shown(string prefab)
        {
            // GameObject.Find sees only active objects, so a copy that is hidden reads as not
            // shown. "(Clone)" is the suffix Unity gives an instantiated prefab.
            return GameObject.Find(prefab + "(Clone)") != null;
        }

        // Item mode: the map loads behind the loading steps, the HUD opens (joystick, names, main fight view) and the
        // room start sets the own snake moving with its name over it and its dot on the minimap; the other snake's wings
        // come in through the effect loader the login screen starts.
        [Fact]
        public void TimeLimitFightLoadsItsMapAndOpensTheHud()
        {
            PsMapRole winged = Role("2", 3200, 3000);
            winged.snake.wing = "201002";
            winged.snake.winglevel = 1;
            SnakeSelf self = EnterTimeLimitFight(winged);
            // Started here as the login screen starts it. Without it the wing effect never loads
            // and the wait below times out.
            SingletonExtendMono<ResourceManager>.Instance.StartLoadEffect();
            Assert.True(TestGame.RunUntil(() => GameObject.Find("201002(Clone)") != null));

            Assert.True(SceneData.mReadlyStart);
            Assert.Equal(LoadingManger.LoadStep.Over, LoadingManger.Instance._LoadStep);
            Assert.True(Shown("JoyStickView"));
            Assert.True(Shown("FightMainView"));
            Assert.True(Shown("NameViewPanel"));
            Assert.False(Shown("DeadView"));
            Assert.Equal(SnakeState.Move, self.mState);
            Assert.NotNull(SceneSnakeManager.Instance.GetSnakeBase("2"));
            Assert.NotNull(GameObject.Find("FightMainView(Clone)/_time"));
            Transform minimap = GameObject.Find("FightMainView(Clone)/_mapPanel/_moveParent").transform;
            // Two dots on the minimap: the own snake and snake 2.
            Assert.Equal(2, minimap.childCount);
            Assert.Empty(TestGame.Errors);
        }

        // The scene camera follows the own snake from the fight's start (not only after a revive): it comes over the
        // snake's head and goes along as the snake moves.
        [Fact]
        public void CameraFollowsTheOwnSnakeFromTheStart()
        {
            SnakeSelf self = EnterTimeLimitFight();
            Transform camera = CamerManager.Instance.SceneCamera.transform;
            EngineHost.Frames(45);
            // After 45 frames the camera's x is at most 10 behind the snake's.
            Assert.InRange(camera.position.x, self.mPos.x - 10f, self.mPos.x);

            float x = camera.position.x;
            EngineHost.Frames(90);
            // Over 90 more frames the camera has moved more than 30 on x and is still within 10
            // behind.
            Assert.True(camera.position.x > x + 30f);
            Assert.InRange(camera.position.x, self.mPos.x - 10f, self.mPos.x);
        }

        // The free joystick: a finger put down on the screen and dragged upward turns the own snake from heading right
        // to heading up; lifted, the snake keeps its new heading.
        [Fact]
        public void OwnSnakeFollowsTheJoystick()
        {
            // Set before entering so the HUD opens with the free joystick. A finger put down
            // anywhere becomes the stick's centre.
            GameConfig.GameJoystickType = GameConfig.JoystickType.Free;
            SnakeSelf self = EnterTimeLimitFight();
            // The third argument is decimal places, so 0.9995 still passes.
            Assert.Equal(1f, self.mCurDirX, 3);

            Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(200, 200), phase = TouchPhase.Began });
            EngineHost.Frame();
            // Dragging from (200, 200) to (200, 400) is screen-up, which turns the snake to world
            // +z (mCurDirY 1).
            Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(200, 400), phase = TouchPhase.Moved });
            EngineHost.Frames(20);
            // No touches means the finger is lifted. The snake must keep heading +z without input.
            Input.SetTouches();
            float z = self.mPos.z;
            EngineHost.Frames(10);

            Assert.Equal(1f, self.mCurDirY, 3);
            Assert.Equal(0f, self.mCurDirX, 3);
            Assert.True(self.mPos.z > z);
        }

        // Food inside the own snake's eating range flies to its head and goes back to the pool, food further off stays;
        // the server's growth message then makes the snake longer, and the length ranking on the HUD shows it.
        [Fact]
        public void OwnSnakeEatsFoodAndGrows()
        {
            SnakeSelf self = EnterTimeLimitFight();
            // One food 6 ahead of the head at (3000, 3000), one at (3600, 3600), well outside the
            // eating range.
            Feed(GcMapElementAppearId, Foods("1001", 0, new Vector2(3006, 3000), new Vector2(3600, 3600)));
            Assert.Equal(2, FoodsOnMap().Count);

            EngineHost.Frames(20);
            List<Transform> left = FoodsOnMap();
            Assert.Single(left);
            Assert.Equal(3600f, left[0].position.x);

            Feed(GcMapElementGrowthId, Growth(SelfId, 32, 3.5f, 45));
            EngineHost.Frames(50);
            Assert.Equal(32f, self.GetSnakeData().length);
            Assert.Equal(45, self.GetHp());
            // The ranking shows the hp from the growth message, 45, not the length 32.
            Assert.Equal("45", GameObject.Find("FightMainView(Clone)/_rankPanel/_item10/_length").GetComponent<UILabel>().text);
        }

        // The speed button does nothing for a snake shorter than the sprint length but say so; once the snake has grown
        // past it, the server's speed-up makes the snake run at its sprint speed, and the release back at its normal speed.
        [Fact]
        public void OwnSnakeSpeedsUpAndSlowsDown()
        {
            SnakeSelf self = EnterTimeLimitFight();
            UIEventListener speed = UIEventListener.Get(Part("FightMainView", "_speed"));
            // At length 20 a press gets only a tip, with no speed-up.
            speed.onPress(speed.gameObject, true);
            EngineHost.Frames(2);
            Assert.True(Shown("FightTips"));

            Feed(GcMapElementGrowthId, Growth(SelfId, 40, 4f, 60));
            // Length 40 is enough to sprint: the button's sprite changes before it is pressed
            // again.
            Assert.Equal(TextData.SpeedSpr, speed.GetComponent<UISprite>().spriteName);
            speed.onPress(speed.gameObject, true);
            Feed(GcMapElementSpeedupId, Speedup(SelfId, true));
            Assert.True(self.isSpeedUp);
            // Over 45 frames a sprint covers 55 to 65, against 25 to 35 at normal speed after
            // release, so sprinting is about twice as fast.
            Assert.InRange(Travel(self, 45), 55f, 65f);

            speed.onPress(speed.gameObject, false);
            Feed(GcMapElementSpeedupId, Speedup(SelfId, false));
            Assert.False(self.isSpeedUp);
            Assert.InRange(Travel(self, 45), 25f, 35f);
        }

        // Another snake killed by the own one dies on the map in view, its death effect rising over it; the kill counter
        // on the HUD goes up, and the food the server drops where its body lay shows there at the size its radius gives;
        // the item it carried flies from there to its spot, growing.
        [Fact]
        public void AnotherSnakesDeathLeavesFood()
        {
            SnakeSelf self = EnterTimeLimitFight(Role("2", 3000, 3060));
            SnakeBase other = SceneSnakeManager.Instance.GetSnakeBase("2");
            EngineHost.Frames(3);

            Feed(GcMapElementDeadId, Dead("2", SelfId));
            // Radius 4 food shows at local scale 2, which is what the scale check below reads.
            Feed(GcMapElementAppearId, Foods("201", 4f, new Vector2(3000, 3060), new Vector2(2995, 3060)));
            EngineHost.Frames(40);

            Assert.False(other.GetActive());
            Assert.True(self.GetActive());
            Assert.Equal("1", Part("FightMainView", "_KillLab").GetComponent<UILabel>().text);
            List<Transform> foods = FoodsOnMap();
            Assert.Equal(2, foods.Count);
            Assert.Equal(2f, foods[0].localScale.x, 3);

            PsMapDrop carried = new PsMapDrop { elementId = "2", sourceX = 3000, sourceY = 3060 };
            carried.items.Add(new PsMapItem { metaId = "102", element = new PsMapElement { elementId = "i1", x = 3000, y = 3120 } });
            GcMapDrop drop = new GcMapDrop();
            drop.psMapDrop.Add(carried);
            Feed(GcMapDropId, drop);
            EngineHost.Frames(3);
            // Only the item is past z 3065, since both foods lie at z 3060. Single throws if none
            // or more than one qualify.
            Transform item = FoodsOnMap().Single(f => f.position.z > 3065f);
            // Three frames in, the item is still between its source at 3060 and its spot at 3120.
            Assert.InRange(item.position.z, 3070f, 3110f);
            Assert.True(item.localScale.x > 0f);
            Assert.Empty(TestGame.Errors);
        }

        // The own snake's death: after its dying animation the HUD steps aside and the dead screen names the killer and
        // counts the revive time down, then closes; the server's revive puts the snake back on the map and the HUD back,
        // and the cast effect of its skin's skill (the clown snake's, shown when it comes back) on the effect layer.
        [Fact]
        public void OwnDeathOpensTheDeadScreenAndReviveBringsItBack()
        {
            SnakeSelf self = EnterTimeLimitFight(Role("2", 3400, 3400));
            // Set before death so the revive shows this skin's skill cast effect.
            self.GetSnakeData().skinID = "101007";
            Feed(GcMapElementDeadId, Dead(SelfId, "2"));
            EngineHost.Frames(40);

            Assert.True(Shown("DeadView"));
            // While dead, the HUD's _this is moved away from the origin. The revive puts it back
            // at zero.
            Assert.NotEqual(Vector3.zero, GameObject.Find("FightMainView(Clone)/_this").transform.localPosition);
            // The killer's name replaces "x" in the text template.
            Assert.Equal(TextData.BeKillName.Replace("x", "snake2"), GameObject.Find("DeadView(Clone)/_DJKilledMen").GetComponent<UILabel>().text);
            Assert.False(self.GetActive());
            // Waits up to 400 frames for the revive countdown to close the screen, stopping as
            // soon as it does.
            for (int i = 0; i < 400 && Shown("DeadView"); i++)
            {
                EngineHost.Frame();
            }
            Assert.False(Shown("DeadView"));

            // The revive is an element update that carries a fresh snake at (1000, 1000).
            GcMapElementUpdate revive = new GcMapElementUpdate { elementId = SelfId, snake = Role(SelfId, 1000, 1000).snake };
            Feed(GcMapElementUpdateId, revive);
            EngineHost.Frames(5);
            Assert.True(self.GetActive());
            Assert.Equal(SnakeState.Move, self.mState);
            // Five frames after the revive the snake has moved at most 10 along +x from 1000.
            Assert.InRange(self.mPos.x, 1000f, 1010f);
            Assert.Equal(Vector3.zero, GameObject.Find("FightMainView(Clone)/_this").transform.localPosition);
            Assert.Empty(TestGame.Errors);
        }

        // A buff the server gives the own snake shows its icon on the HUD's buff bar and goes when the server removes it.
        [Fact]
        public void BuffShowsOnTheHud()
        {
            EnterTimeLimitFight();
            GcBuffChange buff = new GcBuffChange { elementId = SelfId };
            buff.buffs.Add(new PsBuffInfo { id = "b1", buffMetaId = "10301", duration = 10000 });
            Feed(GcBuffChangeId, buff);

            UISprite icon = GameObject.Find("FightMainView(Clone)/_buffPanel/_icon0/_icon").GetComponent<UISprite>();
            Assert.Equal("buff_10301", icon.spriteName);
            Assert.Equal(1f, icon.alpha);

            GcBuffChange removed = new GcBuffChange { elementId = SelfId };
            removed.removeBuffIds.Add("b1");
            Feed(GcBuffChangeId, removed);
            // A removed buff fades its slot's icon out rather than deleting the slot, so alpha is
            // what tells it is gone.
            Assert.True(icon.alpha < 0.01f);
        }

        // A buff the server renews after an earlier buff has gone keeps its one icon on the buff bar.
        [Fact]
        public void ARenewedBuffKeepsOneIcon()
        {
            EnterTimeLimitFight();
            GcBuffChange buffs = new GcBuffChange { elementId = SelfId };
            buffs.buffs.Add(new PsBuffInfo { id = "b1", buffMetaId = "10301", duration = 10000 });
            buffs.buffs.Add(new PsBuffInfo { id = "b2", buffMetaId = "10302", duration = 10000 });
            Feed(GcBuffChangeId, buffs);
            GcBuffChange removed = new GcBuffChange { elementId = SelfId };
            removed.removeBuffIds.Add("b1");
            Feed(GcBuffChangeId, removed);
            GcBuffChange renewed = new GcBuffChange { elementId = SelfId };
            renewed.buffs.Add(new PsBuffInfo { id = "b2", buffMetaId = "10302", duration = 10000 });
            Feed(GcBuffChangeId, renewed);

            // Only _icon sprites at full alpha count as shown. After b1 goes and b2 is renewed,
            // exactly one, buff_10302, must remain.
            IEnumerable<UISprite> icons = GameObject.Find("FightMainView(Clone)/_buffPanel").GetComponentsInChildren<UISprite>().Where(s => s.name == "_icon" && s.alpha == 1f);
            Assert.Equal(new[] { "buff_10302" }, icons.Select(s => s.spriteName));
        }

        // The own snake's head touches a scene collider that the map's collision data does not name: the snake still
        // follows the joystick afterwards.
        [Fact]
        public void AnUnknownColliderLeavesTheSnakeSteerable()
        {
            GameConfig.GameJoystickType = GameConfig.JoystickType.Free;
            SnakeSelf self = EnterTimeLimitFight();
            // Only the tag marks it as scene collision. The map's collision data has nothing named
            // Rock.
            GameObject rock = new GameObject("Rock") { tag = "SceneCollider" };
            rock.transform.position = self.mPos;
            // the head's trigger, as the engine's physics calls it
            typeof(SnakeCollider).GetMethod("OnTriggerEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(self.mHead.GetComponent<SnakeCollider>(), new object[] { rock.AddComponent<SphereCollider>() });

            Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(200, 200), phase = TouchPhase.Began });
            EngineHost.Frame();
            Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(200, 400), phase = TouchPhase.Moved });
            EngineHost.Frames(20);
            Input.SetTouches();
            Assert.Equal(1f, self.mCurDirY, 3);
        }

        // A monster whose skin the client's dress table lacks stays off the map; the fight's end still stops the
        // snakes and opens the result.
        [Fact]
        public void AMonsterOfAnUnknownSkinLeavesTheFightsEndAsItIs()
        {
            SnakeSelf self = EnterTimeLimitFight();
            GcMapElementAppear appear = new GcMapElementAppear();
            PsMapMonster monster = new PsMapMonster { element = new PsMapElement { elementId = "m1", elementType = PsElementType.MONSTER, x = 3300, y = 3300 }, metaId = "1", hp = 100 };
            monster.snake = Role("m1", 3300, 3300).snake;
            // A skin the client's dress table lacks, so the monster gets no snake.
            monster.snake.skin = "999999";
            appear.monsters.Add(monster);
            Feed(GcMapElementAppearId, appear);
            Assert.Null(SceneSnakeManager.Instance.GetSnakeBase("m1"));

            GcRoomFightResult result = new GcRoomFightResult { type = PsRoomType.ITEM };
            result.owner = new PsFightResultOwner { roleId = SelfId, name = "snake1", rank = 1, length = 20 };
            // The owner is listed among the top entries too, as the server sends it.
            result.topInfo.Add(result.owner);
            Feed(GcRoomFightResultId, result);
            EngineHost.Frames(3);
            Assert.Equal(SnakeState.Idle, self.mState);
            Assert.True(Shown("LimitFightOver"));
        }

        // A food on the map's top border (its y the map's size) comes in ahead of another: both show.
        [Fact]
        public void FoodOnTheMapsBorderLeavesTheRestOfItsBatch()
        {
            EnterTimeLimitFight();
            // y 6144 is on the map's top border. It comes first in the batch, and the food after
            // it must still show.
            Feed(GcMapElementAppearId, Foods("1001", 0, new Vector2(3000, 6144), new Vector2(3600, 3600)));
            // Both x values must be present, so the border food is not dropped either.
            Assert.Equal(new[] { 3000f, 3600f }, FoodsOnMap().Select(f => f.position.x).OrderBy(x => x));
        }

        // The end of a time-limit fight: the result message stops the snakes and opens the time-limit result with the
        // own rank; a touch on it opens the final settlement (ranking, then rewards, then grade), whose back button
        // leaves the fight for the main scene.
        [Fact]
        public void EndOfFightOpensTheResultThenTheSettlementAndGoesBackToTheMenu()
        {
            SnakeSelf self = EnterTimeLimitFight(Role("2", 3400, 3400));
            GcRoomFightResult result = new GcRoomFightResult { type = PsRoomType.ITEM };
            result.owner = new PsFightResultOwner { roleId = SelfId, name = "snake1", rank = 2, length = 40, koCount = 1, gold = 30, exp = 12, score = 5 };
            result.topInfo.Add(new PsFightResultOwner { roleId = "2", name = "snake2", rank = 1, length = 80 });
            result.topInfo.Add(result.owner);
            Feed(GcRoomFightResultId, result);
            EngineHost.Frames(3);

            Assert.Equal(SnakeState.Idle, self.mState);
            Assert.False(Shown("FightMainView"));
            Assert.True(Shown("LimitFightOver"));
            EngineHost.Frames(50);
            // The time-limit result shows the owner's rank, 2.
            Assert.Equal("2", GameObject.Find("LimitFightOver(Clone)/_text").GetComponent<UILabel>().text);

            Click(Part("LimitFightOver", "_bg"));
            EngineHost.Frames(60);
            Assert.True(Shown("FinalView"));
            Click(Part("FinalView", "_touchBG"));
            EngineHost.Frames(120);
            // The settlement's length row shows the owner's length, 40.
            Assert.Equal("40", Part("FinalView", "_number2Dat").GetComponent<UILabel>().text);
            Click(Part("FinalView", "_GoOnBtn"));
            EngineHost.Frames(200);
            Assert.Empty(TestGame.Errors);
            Click(Part("FinalView", "_back"));
            // Both must hold: the main scene is current and the fight's scene objects are gone.
            // The scene switch can come before the unloading ends.
            Assert.True(TestGame.RunUntil(() => GameSceneManager.Instance.GetCurScene() is MainScene && GameObject.Find("FightSceneInitManager") == null));
            Assert.True(TestGame.RunUntil(() => Shown("MenuView")));
            Assert.Null(GameObject.Find("FinalView(Clone)"));
        }

        private const int GcPubgJoinId = 1142;
        private const int GcMapElementDisappearId = 1202;

        // A 5v5 result with camps of unequal size (a third blue snake came, a red one left): the own player, last of the
        // larger blue camp, is found by both pages of the settlement that read the camps side by side: his kills on
        // the rewards page, his grade points on the last page.
        [Fact]
        public void SettlementOfUnevenTeamsShowsTheOwnScores()
        {
            EnterTeamFight<FightScene>(PsRoomType.MATCH, "BattleMap");
            // (the voice engine the login starts: the victory's tap leaves the team's voice room)
            SingletonExtendMono<GCVoiceManager>.Instance.Init(SelfId);
            // A third blue snake joins, so blue lists three members against red's one.
            Feed(GcMapElementAppearId, Appear(Role("5", 700, 500, PsCampType.CAMP_BLUE)));
            GcRoomFightResult result = TeamResult(PsRoomType.MATCH, PsCampType.CAMP_BLUE);
            result.team.bules.Add(new PsFightResultTeamMember { roleInfo = TestGame.Role("2", "snake2") });
            result.team.bules.Add(new PsFightResultTeamMember { roleInfo = TestGame.Role("5", "snake5") });
            // The own player comes last of the blue list. koCount 4 with deathCount 1 shows as
            // "4/1", and score 25 shows as "+25".
            result.team.bules.Add(new PsFightResultTeamMember { roleInfo = TestGame.Role(SelfId, "snake1"), koCount = 4, deathCount = 1, score = 25, exp = 30 });
            result.team.reds.Add(new PsFightResultTeamMember { roleInfo = TestGame.Role("3", "snake3") });
            Feed(GcRoomFightResultId, result);
            Assert.True(TestGame.RunUntil(() => Shown("FightVic")));
            EngineHost.Frames(200);
            Click(Part("FightVic", "_vic"));
            Assert.True(TestGame.RunUntil(() => Shown("FinalView")));
            Click(Part("FinalView", "_touchBG"));
            EngineHost.Frames(120);
            Assert.Equal("4/1", Part("FinalView", "_number0Dat").GetComponent<UILabel>().text);
            Click(Part("FinalView", "_GoOnBtn"));
            EngineHost.Frames(120);
            Assert.Equal("+25", Part("FinalView", "_AddScore").GetComponent<UILabel>().text);
            Assert.Empty(TestGame.Errors);
        }

        // PUBG entered as the lobby's start enters it (the loading screen, then the map), the server's PUBG join with
        // three snakes alive and the poison circle closing in a minute, the own snake and two others on the map.
        private static SnakeSelf EnterPubgFight()
        {
            BootToFight(PsRoomType.PUBG);
            SceneData.Instance.RegistMessageHandler();
            // The loading screen comes up before the map, as the lobby's start shows it.
            TestGame.Show<ItemLoadingProxy>(UI_SkinID.UI_Loading, true);
            GameSceneManager.Instance.EnterScene<PubgScene>("Pubg");
            Assert.True(TestGame.RunUntil(() => LoadingManger.Instance.NextLoadStep == LoadingManger.LoadStep.HandleMessage));
            // The circle is centred at 3072 with radius 3072, the whole map, and the next circle
            // has radius 1536. It closes in 60000 ms, one minute on the game clock.
            Send(GcPubgJoinId, new GcPubgJoin { type = PsRoomType.PUBG, num = 3, x = 3072, y = 3072, r = 3072, newX = 3072, newY = 3072, newR = 1536, time = GameManager.mNowTime + 60000 });
            Send(GcMapElementAppearId, Appear(Role(SelfId, 3000, 3000)));
            Send(GcMapElementAppearId, Appear(Role("2", 3100, 3000), Role("3", 2900, 3000)));
            return FinishLoading();
        }

        // PUBG: the own snake kills both others within a second (the HUD counts the second kill a second later); left
        // alone, the fight is over for it and the HUD's circle countdown stops.
        [Fact]
        public void PubgLastSurvivorAfterQuickKillsEndsTheFight()
        {
            EnterPubgFight();
            // Queued without a frame, so both deaths are dispatched in one frame. That is the
            // "within a second" case the HUD's live count is tested on.
            Send(GcMapElementDeadId, Dead("2", SelfId));
            Feed(GcMapElementDeadId, Dead("3", SelfId));
            // Read after the kills are dispatched, so the label reflects the first update.
            UILabel live = Part("FightEatView", "_live").GetComponent<UILabel>();
            // Right after the two kills the HUD shows 2 alive. It counts the second kill about 100
            // frames later and shows 1.
            Assert.Equal("2", live.text);
            EngineHost.Frames(100);
            Assert.Equal("1", live.text);
            UILabel countdown = Part("FightEatView", "_topdes").GetComponent<UILabel>();
            // The circle countdown is stopped once the own snake is alone, so its text must not
            // change over the next 135 frames.
            string stopped = countdown.text;
            EngineHost.Frames(135);
            Assert.Equal(stopped, countdown.text);
            Assert.Empty(TestGame.Errors);
        }

        // The item mode's back button when the own snake has gone from the map (the server's disappear): the player
        // still leaves the fight for the main scene.
        [Fact]
        public void BackWithoutTheOwnSnakeLeavesTheFight()
        {
            EnterTimeLimitFight();
            GcMapElementDisappear gone = new GcMapElementDisappear();
            gone.roles.Add(SelfId);
            Feed(GcMapElementDisappearId, gone);
            Assert.Null(SceneSnakeManager.Instance.GetSnakeBase(SelfId));
            Click(Part("FightMainView", "_back"));
            Assert.True(TestGame.RunUntil(() => GameSceneManager.Instance.GetCurScene() is MainScene && GameObject.Find("FightSceneInitManager") == null));
            // (the HUD logs that it found no snake's listener to turn off)
            Assert.Equal(new[] { "Listen is null" }, TestGame.Errors);
        }

        // The item mode's bullet button after a shot with the laser picked up (the server's pick-up pushed): its
        // cooldown (Gun table: 300 ms) is over, the button full again, well before a second.
        [Fact]
        public void BulletCooldownFollowsTheGunsCd()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                SnakeSelf self = EnterItemFightFromMenu(server, "lea");
                UISprite cooldown = Part("FightMainView", "_bulletCD").GetComponent<UISprite>();
                // Pushed as the server pushes a pick-up. The button's sprite switching to gun_103
                // shows the client has taken it in.
                server.Push(GcGunGetId, new GcGunGet { elementId = self.GetRoleID(), gunMetaId = "103" });
                Assert.True(TestGame.RunUntil(() => cooldown.spriteName == "gun_103"));
                Click(Part("FightMainView", "_bullet"));
                // One shot leaves 2 in the count.
                Assert.Equal("2", Part("FightMainView", "_bulletCount").GetComponent<UILabel>().text);
                Assert.True(cooldown.fillAmount < 1f);
                EngineHost.Frames(27);
                // 27 frames after the shot the cooldown fill is back to full.
                Assert.Equal(1f, cooldown.fillAmount, 3);
                Assert.Empty(TestGame.Errors);
            }
        }

        // The 3v3 mode (MatchScene): the team HUD opens with the team ranking; the server's fight show and kill count
        // messages put both teams' kills on the HUD; the bulletin warns of a hit on the own tower and tells a double
        // kill; the red crystal's hp going to nothing destroys it (the camera moves to it, its destroy animation plays),
        // the result with the own (blue) team winning waits for the end of that animation, whose event opens the victory.
        [Fact]
        public void TeamFightShowsBothTeamsKillsAndEndsInVictory()
        {
            SnakeSelf self = EnterTeamFight<MatchScene>(PsRoomType.FIGHT, "3V3BattleMaps");
            Assert.True(SceneData.mReadlyStart);
            Assert.True(Shown("TeamFightMainView"));
            Assert.Equal(PsCampType.CAMP_BLUE, self.GetSnakeData().camp);
            // Four dots on the minimap, one for each snake: two blue and two red.
            Assert.Equal(4, GameObject.Find("TeamFightMainView(Clone)/_mapPanel/_moveParent").transform.childCount);
            Assert.NotNull(FactoryGameObject.Instance.GetSelfObject("t2"));
            Assert.NotNull(FactoryGameObject.Instance.GetSelfObject("c1"));
            Assert.Equal(6, GameObject.Find("TeamFightMainView(Clone)/_mapPanel/_notMoveParent").transform.childCount);

            GcRoomFightShow show = new GcRoomFightShow { team = new PsFightCountTeam() };
            show.team.blues.Add(Member(SelfId, 0));
            show.team.blues.Add(Member("2", 0));
            show.team.reds.Add(Member("3", 0));
            show.team.reds.Add(Member("4", 0));
            Feed(GcRoomFightShowId, show);
            // The blue kill count 3 goes to _zskillLab, the red count 2 to _hskillLab, and the own
            // member's 2 kills to _KillLab.
            GcRoomFightCountUpdate count = new GcRoomFightCountUpdate { team = new PsFightCountTeam { blueKillCount = 3, redKillCount = 2 } };
            count.team.blues.Add(Member(SelfId, 2));
            Feed(GcRoomFightCountUpdateId, count);
            Assert.Equal("3", Part("TeamFightMainView", "_zskillLab").GetComponent<UILabel>().text);
            Assert.Equal("2", Part("TeamFightMainView", "_hskillLab").GetComponent<UILabel>().text);
            Assert.Equal("2", Part("TeamFightMainView", "_KillLab").GetComponent<UILabel>().text);

            // the bulletin: a hit on the own team's tower warns of it; the server's double kill notice (through the
            // handler the login registers) follows
            new GlobalMessageHandler().RegistMessageHandler();
            PsMapElementAttributeUpdate towerHit = new PsMapElementAttributeUpdate { elementId = "t1", elementType = PsElementType.TOWER };
            // The own blue tower t1 drops from 5000 to 4000, which is what raises the warning.
            towerHit.attributes.Add(new PsAttributeInfo { type = PsAttributeType.ATTR_HP, value = 4000 });
            GcMapElementAttributeUpdate hit = new GcMapElementAttributeUpdate();
            hit.psMapElementAttributeUpdate.Add(towerHit);
            Feed(GcMapElementAttributeUpdateId, hit);
            UILabel notice = GameObject.Find("BulltinNoticePanel(Clone)/TipsTwo/_content").GetComponent<UILabel>();
            Assert.Equal("[DE4B4BFF]我方防御塔正在遭受攻击[-]", notice.text);
            // The data carries the killer, the victim and the streak count, which end up in that
            // order in the bulletin text.
            Feed((int)MsgIdDefine.GotNotice, new GcNoticeInfo { type = PsNoticeType.NOTICE_FIGHT, content = "keyNotice111", data = "[\"snake1\",\"snake3\",2]" });
            EngineHost.Frames(6, 0.5f);
            Assert.Equal("[52E72BFF]snake1[-]击杀了[DE4B4BFF]snake3[-]，达成[DE1516FF]2[-]连杀", notice.text);

            hit = new GcMapElementAttributeUpdate();
            hit.psMapElementAttributeUpdate.Add(new PsMapElementAttributeUpdate { elementId = "c2", elementType = PsElementType.CRYSTAL });
            hit.psMapElementAttributeUpdate[0].attributes.Add(new PsAttributeInfo { type = PsAttributeType.ATTR_HP, value = 0 });
            Feed(GcMapElementAttributeUpdateId, hit);
            // The child is looked up by the name "Destory" exactly as the prefab has it.
            GameObject broken = GameObject.Find("c2").transform.Find("Destory").gameObject;
            Assert.True(TestGame.RunUntil(() => broken.activeSelf));
            Feed(GcRoomFightResultId, TeamResult(PsRoomType.FIGHT, PsCampType.CAMP_BLUE));
            EngineHost.Frames(3);
            // Three frames after the result, the victory is not shown yet because it waits for the
            // crystal's destroy animation to end.
            Assert.False(Shown("FightVic"));
            Assert.True(TestGame.RunUntil(() => Shown("FightVic")));
            // The animation has ended by the time the victory opens, and its object is inactive
            // again.
            Assert.False(broken.activeSelf);
            Assert.False(Shown("FightDefe"));
            Assert.False(Shown("TeamFightMainView"));
            Assert.Equal(SnakeState.Idle, self.mState);
            Assert.Empty(TestGame.Errors);
        }

        // The 5v5 mode (FightScene on BattleMap): a map box the server sends stands on the map; the fight ends with the
        // red team winning: the own blue snake's team lost.
        [Fact]
        public void TeamFightEndsInDefeat()
        {
            EnterTeamFight<FightScene>(PsRoomType.MATCH, "BattleMap");
            Assert.True(Shown("TeamFightMainView"));
            GcMapElementAppear box = new GcMapElementAppear();
            box.boxs.Add(new PsMapBox { id = "1", x = 3000, y = 3000, hp = 1000, element = new PsMapElement { elementId = "b1", elementType = PsElementType.BOX, x = 3000, y = 3000 } });
            Feed(GcMapElementAppearId, box);
            Assert.True(TestGame.RunUntil(() => FactoryGameObject.Instance.GetSelfObject("b1") != null));
            // A box must get a non-zero collider radius once it is built.
            Assert.NotEqual(0f, GameObject.Find("b1").GetComponent<SphereCollider>().radius);

            Feed(GcRoomFightResultId, TeamResult(PsRoomType.MATCH, PsCampType.CAMP_RED));
            EngineHost.Frames(3);
            Assert.True(Shown("FightDefe"));
            Assert.False(Shown("FightVic"));
        }

        // PUBG against the server stand-in, from the menu's PUBG button and the lobby's start: the fight server's login
        // reply puts up the loading screen and enters the Pubg map; the join reply with the poison circle lets the
        // loading finish, the eat-chicken HUD shows the snakes alive (the own and the robot snake) and draws the circle
        // (the whole map) and the next one (half of it) on the minimap, and the room start takes the loading screen away.
        [Fact]
        public void PubgFightLoadsItsMap()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                MenuView menu = TestGame.EnterMenu(server, "ivy");
                PrepareFight(PsRoomType.PUBG);
                TestGame.Errors.Clear();
                TestGame.Click(menu.AwardBtn.gameObject);
                TestGame.Click(((EatChinkenView)TestGame.Opened<EatChinkenProxy>(UI_SkinID.UI_EatChicken).mView)._Start);
                Assert.True(TestGame.RunUntil(() => Shown("ItemLoading")));
                // The second argument widens RunUntil's limit for the full login, matching and
                // loading path.
                Assert.True(TestGame.RunUntil(() => SceneData.mReadlyStart, 10000));

                Assert.Equal(PsRoomType.PUBG, FightSceneBase._SceneType);
                Assert.True(Shown("FightEatView"));
                Assert.False(Shown("ItemLoading"));
                Assert.Equal("2", Part("FightEatView", "_live").GetComponent<UILabel>().text);
                // The minimap circles are the circle diameters scaled by MINITOMAP: 3072 * 2 for
                // the outer and 1536 * 2 for the inner, cut to int.
                Assert.Equal((int)(3072 * 2 * MiniMapProxy.MINITOMAP), Part("FightEatView", "_miniMapOutter").GetComponent<UISprite>().width);
                Assert.Equal((int)(1536 * 2 * MiniMapProxy.MINITOMAP), Part("FightEatView", "_miniMapInner").GetComponent<UISprite>().width);
                Assert.Equal(SnakeState.Move, SceneSnakeManager.Instance.GetSelfSnakeBase().mState);
                Assert.Empty(TestGame.Errors);
            }
        }

        // The tutorial: the novice boot of a player whose guide is not done opens the guide, whose first step loads the
        // tutorial map with the own snake and the AI snake; the welcome talk holds both still until read, then the
        // joystick shows and the own snake moves, and the next step points the finger at the joystick. The AI snake
        // then comes down its path, a talk shows the bullet button, and the own bullet that reaches the AI snake kills
        // it: its food shows, the victory opens, and the guide is recorded done.
        [Fact]
        public void TutorialBattleRunsItsFirstSteps()
        {
            BootToFight(PsRoomType.ITEM);
            // Clearing the guide data makes every guide count as not done, so the novice boot
            // opens the first one.
            GuideDefine.mGuideData.Clear();
            new GlobalMessageHandler().RegistMessageHandler();
            Feed((int)MsgIdDefine.NoviceBoot, new GcNoviceBoot { content = string.Empty });
            Assert.True(TestGame.RunUntil(() => GuideScene.Instance != null && GuideScene.Instance.mSelf != null && GuideScene.Instance.mSnakeAI != null));
            EngineHost.Frames(30);

            SnakeGuide self = GuideScene.Instance.mSelf;
            Assert.Equal(GuideType.TimeLimitGuide, GuideProxy.Instance.GetCurGuideType());
            Assert.Equal("欢迎来到道具赛", Part("Guide", "_talkingInfo").GetComponent<UILabel>().text);
            // The welcome talk holds the own snake still, and the joystick stays hidden until the
            // talk is read.
            Assert.Equal(SnakeState.Idle, self.mState);
            Assert.False(Shown("JoyStickView"));

            GameObject talk = Part("Guide", "_talingBg");
            Click(talk);
            EngineHost.Frames(30);
            Assert.Equal("吃掉食物让自己变长", Part("Guide", "_talkingInfo").GetComponent<UILabel>().text);
            Click(talk);
            Assert.False(Part("Guide", "_talkingPanel").activeSelf);
            Assert.True(Shown("JoyStickView"));
            Assert.Equal(SnakeState.Move, self.mState);
            Assert.True(Travel(self, 20) > 0f);

            EngineHost.Frames(50);
            Assert.True(Part("Guide", "_figer").activeSelf);

            SnakeGuideAI ai = GuideScene.Instance.mSnakeAI;
            Assert.True(TestGame.RunUntil(() => Part("Guide", "_talkingPanel").activeSelf));
            Assert.True(ai.mPos.x < 690f);
            EngineHost.Frames(30);
            Click(talk);
            EngineHost.Frames(30);
            Click(talk);
            Assert.Equal(SnakeState.Move, ai.mState);
            Assert.Equal("用子弹击败对手", Part("GuideFight", "_tishiInfo").GetComponent<UILabel>().text);
            Click(Part("GuideFight", "_bulletIcon"));
            // Single requires exactly one own bullet. A second one, or none, throws.
            BulletGuide shot = GameObject.FindObjectsOfType<BulletGuide>().Single(b => b.mSelfBullet);
            Collider head = ai.mHead.GetComponent<SphereCollider>();
            // The bullet must be within 5 of the head before the trigger is called, as physics
            // would do on contact.
            Assert.True(TestGame.RunUntil(() => Vector3.Distance(shot.transform.position, head.transform.position) < 5f));
            // the bullet at the AI snake's head: the trigger the engine's physics calls
            typeof(BulletGuide).GetMethod("OnTriggerEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(shot, new object[] { head });
            Assert.False(ai.GetActive());
            Assert.True(GuideScene.Instance.mAIDieFood.activeSelf);

            Assert.True(TestGame.RunUntil(() => Shown("FightVic")));
            Assert.Empty(TestGame.Errors);
            Assert.True(TestGame.RunUntil(() => GuideDefine.CheckGuideIsDone(GuideType.TimeLimitGuide)));
        }

        // The team-fight tutorial (MatchGuide) for a player the server raises to level 3: once its level reward is taken
        // the menu opens the guide, taps on the guide's box go on to the fight button and the team fight button, and
        // the tutorial map loads with the own snake, the AI teammate, the red crystal and tower. The start text is
        // tapped away, the talks read, four own bullets that reach the tower bring it down, the teammate walks its
        // path, and the victory's tap ends the guide and goes back to the menu.
        [Fact]
        public void MatchTutorialRunsFromTheMenuToItsEnd()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                TestGame.EnterMenu(server, "nina");
                PrepareFight(PsRoomType.FIGHT);
                // The role info comes before the level reward, so the player is known when the
                // reward raises them to level 3.
                server.Push((int)MsgIdDefine.RoleInfo, new GcRoleInfo { roleInfo = TestGame.Role(PlayerInfoManager.Instance.RoleId, "nina") });
                server.Push((int)MsgIdDefine.GcLevelReward, new GcLevelReward { level = 3 });
                Assert.True(TestGame.RunUntil(() => PopGoodsShowProxy.Instance != null && ((PopGoodsShowView)PopGoodsShowProxy.Instance.mView)._SureBtn.activeSelf));
                Assert.Equal(3, PlayerInfoManager.Instance.Level);
                TestGame.Click(((PopGoodsShowView)PopGoodsShowProxy.Instance.mView)._SureBtn);
                TapGuide(GuideType.MatchGuide, 1);
                TapGuide(GuideType.MatchGuide, 3);
                TapGuide(GuideType.MatchGuide, 6);
                // The tutorial map's objects are keyed "2" and "4". The tower is taken below by
                // its key "2".
                Assert.Equal(new[] { "2", "4" }, GuideScene.Instance.mAllObject.Keys.OrderBy(k => k));
                Assert.False(Part("GuideFight", "_guideStart").activeSelf);

                Assert.True(Shown("JoyStickView"));
                ReadTalk(1);
                Assert.True(Part("GuideFight", "_speed").activeSelf);
                ReadTalk(2);
                Assert.True(Part("GuideFight", "_bulletAll").activeSelf);
                Assert.Equal("摧毁敌方防御塔", Part("GuideFight", "_tishiInfo").GetComponent<UILabel>().text);
                Tower tower = (Tower)GuideScene.Instance.mAllObject["2"].mObj;
                Collider towerCollider = tower.mBuild.transform.Find("Collider").GetComponent<SphereCollider>();
                // Each bullet takes 25 off the tower: 75, 50, 25, then 0 after the fourth.
                for (int hp = 75; hp >= 0; hp -= 25)
                {
                    Click(Part("GuideFight", "_bulletIcon"));
                    // The filter is on active bullets, since earlier shots' objects can remain
                    // inactive. Exactly one active own bullet must exist.
                    BulletGuide shot = GameObject.FindObjectsOfType<BulletGuide>().Single(b => b.mSelfBullet && b.gameObject.activeSelf);
                    Assert.True(TestGame.RunUntil(() => Vector3.Distance(shot.transform.position, towerCollider.transform.position) < 5f));
                    // the bullet at the tower: the trigger the engine's physics calls
                    typeof(BulletGuide).GetMethod("OnTriggerEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(shot, new object[] { towerCollider });
                    Assert.Equal(hp, tower.GetHp());
                    // Fifty frames between shots let the previous bullet's effects play out before
                    // the next tap.
                    EngineHost.Frames(50);
                }
                ReadTalk(2);
                ReadTalk(1);
                // The teammate walks its path in steps: x 300 to 310 after one talk, 380 to 390
                // after the next.
                Assert.InRange(GuideScene.Instance.mSnakeAI.mPos.x, 300f, 310f);
                ReadTalk(2);
                Assert.InRange(GuideScene.Instance.mSnakeAI.mPos.x, 380f, 390f);
                ReadTalk(2);
                TapGuide(GuideType.MatchGuide, 22);
                Assert.True(GuideDefine.CheckGuideIsDone(GuideType.MatchGuide));
                Assert.True(TestGame.RunUntil(() => Shown("MenuView")));
                Assert.Empty(TestGame.Errors);
            }
        }

        // The tutorial that sends a player who has had the team-fight one to a real match (MatchRealGuide): the menu
        // opens it, taps on the guide's box go on to the fight button and the team fight button, which ends the guide,
        // and the server's team opens the match screen.
        [Fact]
        public void MatchRealTutorialLeadsToTheMatchScreen()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                server.Guide = "1|-1;2|-1;";
                TestGame.EnterMenu(server, "mona");
                TapGuide(GuideType.MatchRealGuide, 1);
                TapGuide(GuideType.MatchRealGuide, 3);
                Assert.True(GuideDefine.CheckGuideIsDone(GuideType.MatchRealGuide));
                TestGame.Opened<MatchingProxy>(UI_SkinID.UI_Matching);
                Assert.Empty(TestGame.Errors);
            }
        }

        // Reads the guide's next talk of so many lines, each tapped once it is written out.
        private static void ReadTalk(int lines)
        {
            Assert.True(TestGame.RunUntil(() => Part("Guide", "_talkingPanel").activeSelf));
            for (int i = 0; i < lines; i++)
            {
                EngineHost.Frames(30);
                Click(Part("Guide", "_talingBg"));
            }
        }

        // Taps the guide's box (over its target, as a player taps the pointed button) until the guide goes past the step.
        private static void TapGuide(GuideType type, int step)
        {
            // Fails with the guide and step named when the guide never reaches the step within the
            // widened limit.
            Assert.True(TestGame.RunUntil(() => GuideProxy.Instance != null && GuideProxy.Instance.GuideCheckStep(type, step), 10000), type + " did not reach step " + step);
            GameObject box = Part("Guide", "_box");
            Assert.True(TestGame.RunUntil(() =>
            {
                // Each poll taps again, so a tap that comes before the guide accepts taps does not
                // stall the test. It stops as soon as the guide is past the step.
                UIEventListener.Get(box).onClick(box);
                return !GuideProxy.Instance.GuideCheckStep(type, step);
            }), type + " step " + step + " was not tapped");
        }

        // The box tutorial (OpenBox), from the first item fight's settlement: once the rewards have come in it points at
        // the settlement's go-on and back buttons, then at the menu's warehouse, where it waits for the box the server
        // gives; the box's info, its opening (the server's reward: a dress, shown in the dress popup), the popup's
        // button, the shop's owned dresses and the wear button (the server's answer shows the dress worn), the shop's
        // exit and the menu's item mode follow, and the guide is recorded done.
        [Fact]
        public void OpenBoxGuideLeadsFromTheSettlementToTheBoxAndItsDress()
        {
            EnterTimeLimitFight();
            new GlobalMessageHandler().RegistMessageHandler();
            new GlobalBagManager().RegistMessageHandler();
            GuideDefine.SetGuideData("1|-1;");
            PlayerInfoManager.Instance.Level = 1;
            GcRoomFightResult result = new GcRoomFightResult { type = PsRoomType.ITEM };
            result.owner = new PsFightResultOwner { roleId = SelfId, name = "snake1", rank = 1, length = 40 };
            result.topInfo.Add(result.owner);
            Feed(GcRoomFightResultId, result);
            EngineHost.Frames(50);
            Click(Part("LimitFightOver", "_bg"));
            Assert.True(TestGame.RunUntil(() => Shown("FinalView")));
            Click(Part("FinalView", "_touchBG"));
            TapGuide(GuideType.OpenBox, 1);
            TapGuide(GuideType.OpenBox, 3);
            Assert.True(TestGame.RunUntil(() => Shown("MenuView")));
            // the server's answer to the menu's level reward question: nothing to give
            TestGame.Reply((int)MsgIdDefine.GcLevelReward, new GcLevelReward());
            TapGuide(GuideType.OpenBox, 5);
            Assert.True(TestGame.RunUntil(() => Shown("WarehouseBox")));
            EngineHost.Frames(60);
            Assert.True(GuideProxy.Instance.GuideCheckStep(GuideType.OpenBox, 7));

            GcBagGoodsUpdate box = new GcBagGoodsUpdate();
            box.updateGoods.Add(new PsGoodsInfo { id = "b1", goodsId = "251001", goodsCount = 1 });
            box.updateGoods.Add(new PsGoodsInfo { id = "k1", goodsId = "204001", goodsCount = 1 });
            // The box and its key, as the server answers the warehouse.
            TestGame.Reply(1405, box);
            TapGuide(GuideType.OpenBox, 7);
            TapGuide(GuideType.OpenBox, 9);
            GcBoxOpenReward reward = new GcBoxOpenReward();
            reward.rewards.Add(new PsSimpleGoods { metaId = "111007", count = 1 });
            TestGame.Reply(1706, reward);
            Assert.True(TestGame.RunUntil(() => PopShopProxy.Instance != null && PopShopProxy.Instance.mView.IsOpen()));
            TapGuide(GuideType.OpenBox, 12);
            Assert.False(Shown("WarehouseBox"));
            TapGuide(GuideType.OpenBox, 13);
            Assert.True(TestGame.RunUntil(() => Shown("ShopPanel")));
            // the server's answer to the shop's bag request: the box's dress, for a time
            GcBagDressList dresses = new GcBagDressList();
            // The expiry is mNowTime plus 86400000 ms, that is 24 hours from now.
            dresses.dresses.Add(new PsDressInfo { id = "d1", dressId = "101007", level = 1, expireTime = GameManager.mNowTime + 86400000 });
            TestGame.Reply(1404, dresses);
            TapGuide(GuideType.OpenBox, 15);
            TapGuide(GuideType.OpenBox, 16);
            GcDressUse worn = new GcDressUse();
            worn.changeDress.Add(new PsDressInfo { id = "d1", dressId = "101007", level = 1, dressing = 1, expireTime = GameManager.mNowTime + 86400000 });
            TestGame.Reply(1606, worn);
            // (the shop's exit is live a second after the shop shows)
            EngineHost.Frames(50);
            TapGuide(GuideType.OpenBox, 18);
            Assert.False(Shown("ShopPanel"));
            TapGuide(GuideType.OpenBox, 19);
            Assert.True(GuideDefine.CheckGuideIsDone(GuideType.OpenBox));
            Assert.Empty(TestGame.Errors);
        }

        // The rune tutorial (OpenCJRune), at the menu of a player who has come to level 5 (the server's role info) with
        // the earlier guides done: it points at the lottery, whose one draw is free, at the draw, at the drawn rune's
        // confirm and the lottery's exit, then at the rune screen and at the rune page's place for the drawn rune's
        // colour; its last talk read, the guide is recorded done.
        [Fact]
        public void RuneGuideDrawsAFreeRuneAndPointsAtItsPlace()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                server.Guide = "1|-1;2|-1;3|-1;4|-1;";
                TestGame.LogIn(server, "una");
                TestGame.Opened<MenuViewProxy>(UI_SkinID.UI_Menu);
                PsRoleInfo levelled = TestGame.Role(PlayerInfoManager.Instance.RoleId, "una");
                levelled.level = 5;
                server.Push((int)MsgIdDefine.RoleInfo, new GcRoleInfo { roleInfo = levelled });
                TapGuide(GuideType.OpenCJRune, 1);
                TapGuide(GuideType.OpenCJRune, 3);
                Assert.True(TestGame.RunUntil(() => server.Received.Any(m => m.Id == (int)CommandDefine.CGLotteryDraw)));
                TapGuide(GuideType.OpenCJRune, 5);
                TapGuide(GuideType.OpenCJRune, 6);
                TapGuide(GuideType.OpenCJRune, 8);
                TapGuide(GuideType.OpenCJRune, 10);
                ReadTalk(1);
                Assert.True(GuideDefine.CheckGuideIsDone(GuideType.OpenCJRune));
                Assert.Empty(TestGame.Errors);
            }
        }

        // A move for a snake that is not on the map yet is kept for it: the far snake loaded after the map starts from
        // where its move put it, not from where it appeared; a move for an element that never comes, before or
        // during the fight, changes nothing.
        [Fact]
        public void MoveForAMissingElementIsKeptForIt()
        {
            StartTimeLimitLoading();
            // Snake 5 and its move are queued while loading. Its move is dispatched before the
            // snake is built, so it must be kept for it.
            Send(GcMapElementAppearId, Appear(Role("5", 4000, 4000)));
            Send(GcMapElementMoveId, Move("5", 4100, 4050));
            // Element 9 never appears, before the start or after it.
            Send(GcMapElementMoveId, Move("9", 100, 100));
            SnakeSelf self = FinishLoading();
            Assert.True(TestGame.RunUntil(() => SceneSnakeManager.Instance.GetSnakeBase("5") != null));

            SnakeBase far = SceneSnakeManager.Instance.GetSnakeBase("5");
            // Snake 5 starts within 3 of its moved spot (4100, 4050), not at its appear spot
            // (4000, 4000).
            Assert.True(Vector3.Distance(far.mPos, new Vector3(4100, 0, 4050)) < 3f);
            Feed(GcMapElementMoveId, Move("9", 200, 200));
            EngineHost.Frames(5);
            Assert.Null(SceneSnakeManager.Instance.GetSnakeBase("9"));
            Assert.Equal(SnakeState.Move, self.mState);
            Assert.Empty(TestGame.Errors);
        }

        // A time-limit fight against the server stand-in as the host plays it: the host's click on the menu's item mode
        // button (battle check, the server's yes, the loading screens) and the host's map objects (FightMaps, hooked by
        // PrepareFight); the server's room join builds the map (own snake, a robot snake, food, a pick-up), the own
        // snake's moves go to the server and come back as move notices, which let the next move go; the fire button
        // sends a fire request and the server's bullet comes back onto the map and flies; the speed button, once the
        // snake is long enough, speeds the snake up through the server.
        [Fact]
        public void FightAgainstTheServerPassesMovesFireAndSpeed()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                SnakeSelf self = EnterItemFightFromMenu(server, "erin");
                Assert.Equal(PlayerInfoManager.Instance.RoleId, self.GetRoleID());
                Assert.True(TestGame.RunUntil(() => SceneSnakeManager.Instance.mSnakeBaseMap.Count == 2));
                Assert.Equal(9, FoodsOnMap().Count);
                // Three moves received means each earlier move was answered, since the next one
                // goes only after a move notice.
                Assert.True(TestGame.RunUntil(() => server.Received.Count(m => m.Id == (int)CommandDefine.CGMapElementMove) >= 3));
                CgMapElementMove move = (CgMapElementMove)server.Received.Last(m => m.Id == (int)CommandDefine.CGMapElementMove).Message;
                // The last move sent trails the snake: its x is at most 20 behind and at most 1
                // ahead.
                Assert.InRange(move.x, self.mPos.x - 20, self.mPos.x + 1);

                Click(Part("FightMainView", "_bullet"));
                Assert.True(TestGame.RunUntil(() => server.Received.Any(m => m.Id == 1213)));
                Assert.True(TestGame.RunUntil(() => GameObject.FindObjectOfType<Bullet>() != null));
                Bullet bullet = GameObject.FindObjectOfType<Bullet>();
                Vector3 shot = bullet.GetPos();
                EngineHost.Frames(9);
                Assert.True(bullet.gameObject.activeSelf);
                // Nine frames after the fire request the server's bullet has flown 29 to 31 and is
                // still live.
                Assert.InRange(Vector3.Distance(shot, bullet.GetPos()), 29f, 31f);
                Assert.Equal("2", Part("FightMainView", "_bulletCount").GetComponent<UILabel>().text);

                server.Push(GcMapElementGrowthId, Growth(self.GetRoleID(), 40, 4f, 60));
                Assert.True(TestGame.RunUntil(() => self.GetHp() == 60));
                UIEventListener speed = UIEventListener.Get(Part("FightMainView", "_speed"));
                speed.onPress(speed.gameObject, true);
                Assert.True(TestGame.RunUntil(() => self.isSpeedUp));
                // The last speed-up request the client sent must ask for speed on.
                Assert.True(((CgMapElementSpeedup)server.Received.Last(m => m.Id == (int)CommandDefine.CGMapElementSpeedup).Message).speed);
                Assert.Empty(TestGame.Errors);
            }
        }

        // The menu's item mode against the server stand-in, entered with the host's click, until the fight starts.
        private static SnakeSelf EnterItemFightFromMenu(StandInServer server, string userId)
        {
            TestGame.EnterMenu(server, userId);
            PrepareFight(PsRoomType.ITEM);
            TestGame.Errors.Clear();
            Program.Click("HappyBtn");
            Assert.True(TestGame.RunUntil(() => SceneData.mReadlyStart));
            return SceneSnakeManager.Instance.GetSelfSnakeBase();
        }

        // A mine picked up in a fight against the server stand-in (the server's pick-up pushed): the mine button shows
        // with the Mine table's count and the snake carries the mine; pressing the button sends its use, and the state
        // update that ends it takes the mine off the snake.
        [Fact]
        public void APickedUpMineShowsTheMineButtonAndIsLaid()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                SnakeSelf self = EnterItemFightFromMenu(server, "mia");
                GameObject mine = Part("FightMainView", "_landmine");
                Assert.False(mine.activeInHierarchy);

                server.Push(GcGunGetId, new GcGunGet { elementId = self.GetRoleID(), gunMetaId = "201" });
                Assert.True(TestGame.RunUntil(() => mine.activeInHierarchy));
                // The count shown is the Mine table's count for the picked-up mine.
                Assert.Equal("3", Part("FightMainView", "_landCount").GetComponent<UILabel>().text);
                Assert.Equal(PsStateType.STATE_MINEUSABLE, self.GetCurToolsType());
                Click(mine);
                Assert.True(TestGame.RunUntil(() => server.Received.Any(m => m.Id == (int)CommandDefine.CGMapMineFire)));
                Assert.Equal(PsStateType.STATE_MINEUSABLE, ((CgMapMineFire)server.Received.Last(m => m.Id == (int)CommandDefine.CGMapMineFire).Message).type);

                GcMapElementStateUpdate end = new GcMapElementStateUpdate { elementId = self.GetRoleID(), elementType = PsElementType.ROLE };
                end.removes.Add(PsStateType.STATE_MINEUSABLE);
                server.Push(GcMapElementStateUpdateId, end);
                Assert.True(TestGame.RunUntil(() => self.GetCurToolsType() == PsStateType.STATE_UNKNOW));
                // (the gun side looks the pick-up up in the Gun table too, and logs that it is no gun)
                Assert.Equal(new[] { "not find meta ID = 201 in Data" }, TestGame.Errors.Distinct());
            }
        }

        // The battle reconnect twice over: an unfinished 5v5 fight is rejoined from the menu and its map loads; the fight
        // connection drops before the fight starts, the error notice takes the player back to the menu, and the next
        // rejoin logs the role in to the fight server once, as the first did (the dropped fight's loading screen went
        // with its map, not left to log in again beside the new one).
        [Fact]
        public void ARejoinAfterADroppedRejoinLogsInOnce()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                TestGame.EnterMenu(server, "kim");
                PrepareFight(PsRoomType.MATCH);
                UIManager ui = SingletonExtendMono<UIManager>.Instance;
                for (int round = 1; round <= 2; round++)
                {
                    // Fight-server logins are counted before each round, so each round must add
                    // exactly one.
                    int before = server.Received.Count(m => m.Id == (int)CommandDefine.CGRoleLogin && m.Fight);
                    server.Push((int)MsgIdDefine.GcBattleReply, new GcBattleReply { type = PsRoomType.MATCH, stageId = "stage1", serverInfo = "127.0.0.1:" + server.FightPort });
                    Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Notice)));
                    TestGame.Click(((NoticeView)ui.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView)._btnM);
                    Assert.True(TestGame.RunUntil(() => server.Received.Count(m => m.Id == (int)CommandDefine.CGRoleLogin && m.Fight) > before));
                    Assert.True(TestGame.RunUntil(() => GameSceneManager.Instance.GetCurScene() is FightScene));
                    // Exactly one more login. A leftover loading screen from the dropped round
                    // logging in too would make it two.
                    Assert.Equal(before + 1, server.Received.Count(m => m.Id == (int)CommandDefine.CGRoleLogin && m.Fight));

                    // The connections are dropped after the map is entered but before the fight
                    // starts.
                    server.DropConnections(true);
                    Assert.True(TestGame.RunUntil(() => ui.CheckUIShow(UI_SkinID.UI_Notice) && ((NoticeView)ui.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView)._btnM.activeSelf));
                    TestGame.Click(((NoticeView)ui.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy.mView)._btnM);
                    Assert.True(TestGame.RunUntil(() => GameSceneManager.Instance.GetCurScene() is MainScene && Shown("MenuView")));
                }
            }
        }

        // A 5v5 fight against the server stand-in from the menu's 5v5 button: the team room matches, the match loading
        // screen logs in to the fight server, its rows follow the battle room's load progress (the enemy robots' too,
        // before the own loading is done), and it enters BattleMap; the server's element enter builds the map with the
        // own snake (red, as the battle room has it), an enemy robot snake and each camp's tower and crystal (full, as
        // the client's Belt row for 5v5 has them), and its room join starts the HUD's fight time and puts the player
        // in the red camp's voice room. The result (the own camp winning, both camps listed) opens the victory and, on a
        // touch, the settlement to its last page.
        [Fact]
        public void TeamFightAgainstTheServerBuildsTowersAndCrystals()
        {
            using (StandInServer server = TestGame.StartServer())
            {
                // A short fight, so its result and the victory come within the wait below.
                server.FightSeconds = 3;
                MenuView menu = TestGame.EnterMenu(server, "fred");
                PrepareFight(PsRoomType.MATCH);
                TestGame.Errors.Clear();
                TestGame.Click(menu.FightInBtn.gameObject);
                MatchingView room = (MatchingView)TestGame.Opened<MatchingProxy>(UI_SkinID.UI_Matching).mView;
                TestGame.Click(room._matchingBtn);
                MatchingRunningViewView loading = (MatchingRunningViewView)TestGame.Opened<MatchingRunningViewProxy>(UI_SkinID.UI_MatchRun).mView;
                UILabel enemyRow = new MathchRunningItemView(loading._item7)._process;
                // The enemy row shows some progress other than 0%.
                Assert.True(TestGame.RunUntil(() => enemyRow.text.EndsWith("%") && enemyRow.text != "0%"));
                // That progress must still be short of 100% at this point, before the own loading
                // is done.
                Assert.NotEqual("100%", enemyRow.text);
                Assert.True(TestGame.RunUntil(() => SceneData.mReadlyStart, 10000));

                Assert.True(server.Received.Any(m => m.Id == CgMapElementEnter.ID && m.Fight));
                Assert.True(Shown("TeamFightMainView"));
                Assert.Equal(PsCampType.CAMP_RED, SceneSnakeManager.Instance.GetSelfSnakeData().camp);
                Assert.Equal(new Vector3(5000, 0, 5000), GameObject.Find("towerBlue").transform.position);
                Assert.Equal(new Vector3(500, 0, 500), GameObject.Find("crystalRed").transform.position);
                float full = FightSceneBase.sBelt.crystalHp5;
                // Full hp on both sides of the label, as the client's Belt row gives it for 5v5.
                Assert.Equal(full + "/" + full, GameObject.Find("CrystalNameView(Clone)/_hpLabel").GetComponent<UILabel>().text);
                Assert.True(TestGame.RunUntil(() => SceneSnakeManager.Instance.mSnakeBaseMap.Count == 2));
                Assert.True(TestGame.RunUntil(() => Part("TeamFightMainView", "_time").activeSelf));
                // The voice room id for the red camp ends in "r".
                Assert.EndsWith("r", SingletonExtendMono<GCVoiceManager>.Instance.TeamID);

                Assert.True(TestGame.RunUntil(() => Shown("FightVic"), 10000));
                EngineHost.Frames(200);
                Click(Part("FightVic", "_vic"));
                Assert.True(TestGame.RunUntil(() => Shown("FinalView")));
                Click(Part("FinalView", "_touchBG"));
                EngineHost.Frames(120);
                Click(Part("FinalView", "_GoOnBtn"));
                EngineHost.Frames(120);
                Assert.True(Part("FinalView", "_CHBG").activeSelf);
                Assert.Empty(TestGame.Errors);
            }
        }
    }
}
