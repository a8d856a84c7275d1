/*
 * Holds integer ids for UI, network and battle events as public static fields. The ids are not
 * declared in numeric order. Notification ids use 1 to 99, 280, 501 to 595 and 998 to 1000, and
 * battle ids run from 100 to 177. As declared, no two fields share a value, but the gaps are
 * scattered, so a new id must be checked against the whole class and not just its neighbours.
 */
using UnityEngine;

/// <summary>
/// The fields are static readonly rather than const, so their values are read at run time and they
/// can't be used as case labels in a switch; code comparing against them has to use == or if
/// chains.
/// </summary>
public class GameEventDefine
{
    //============ 事件通知定义 ==============
    public static readonly int Action_LoginSucessful = 1;
    /// <summary>
    /// Ids 1 to 6 run in order here, but 7, 8 and 11 are declared further down with
    /// Action_PlayerInfo and the snake movement ids.
    /// </summary>
    public static readonly int Action_EnterScene = 2;
    public static readonly int Action_ChangePanel = 3;
    public static readonly int Action_ShowFightTime = 4;
    public static readonly int Action_RandomName = 5;
    public static readonly int Action_RankList = 6;
    /// <summary>
    /// Ids 9 to 20 follow apart from 11, giving 12 to 20 an unbroken run.
    /// </summary>
    public static readonly int Action_ChangeName = 9;
    public static readonly int Action_GoodsList = 10;
    public static readonly int Action_MailMas = 12;
    public static readonly int Action_GetNewMailNum = 13;
    public static readonly int Action_CreatMail = 14;
    public static readonly int Action_IsReadMail = 15;
    public static readonly int Action_OneKeyDelect = 16;
    public static readonly int Action_ChangeNewMailNumber = 17;
    public static readonly int Action_GetReword = 18;
    public static readonly int Action_Delectmail = 19;
    public static readonly int Action_GetAllAward = 20;


    /// <summary>
    /// 21 and 23 are used, 22 is used nowhere in the class, and 24 sits further down as
    /// Action_ChangeBulletCount.
    /// </summary>
    public static readonly int Action_GetRoleSetInfo = 21;
    public static readonly int Action_GetRoleSetChangeInfo = 23;


    /// <summary>
    /// This group takes 25, 26, 27 and 29 and then jumps to 37; 28, 35 and 36 are unused, while 30
    /// to 34 are declared in the next group.
    /// </summary>
    public static readonly int Action_GetNewFriendsReques = 25;
    public static readonly int Action_GetFriendsSearch = 26;
    public static readonly int Action_GetFriendByRank = 27;
    public static readonly int Action_GetNewFriendsNotice = 29;
    public static readonly int Action_GetFriendList = 37;
    /// <summary>
    /// 50 is declared here, away from its numeric neighbours 49 and 51 further down.
    /// </summary>
    public static readonly int Action_GetBuyShop = 50;

    /// <summary>
    /// This group fills gaps left above: 7, 8, 11, 24 and 30 to 34.
    /// </summary>
    public static readonly int Action_PlayerInfo = 11;
    public static readonly int Action_AddSnakeMoveData = 7;
    public static readonly int Action_SnakeMoveData = 8;
    public static readonly int Action_ChangeBulletCount = 24;
    public static readonly int Action_UpadetPlayerName = 30;
    public static readonly int Action_HidenPlayerName = 31;
    public static readonly int Action_ShowPlayerName = 32;
    public static readonly int Action_MatchingInitData = 33;
    public static readonly int Action_StartMatching = 34;


    /// <summary>
    /// 39 to 41 and 43 to 55 follow; 38 and 42 are unused, and 50 is the one id in that range
    /// declared earlier.
    /// </summary>
    public static readonly int Action_OpenMatchingPanel = 39;
    public static readonly int Action_UpdateMatchingFriend = 40;
    public static readonly int Action_MatchingMember = 41;
    public static readonly int Action_UpdateMonsterHp = 43;
    public static readonly int Action_ShotOffPlayer = 44;
    public static readonly int Action_RemovePlayer = 45;
    public static readonly int Action_UpdateSceneMesh = 46;
    public static readonly int Action_InviteFriend = 47;
    public static readonly int Action_GetRoleFightRecord = 48;
    public static readonly int Action_ShopPopBuyPanel = 49;
    public static readonly int Action_ShopInfo = 51;
    /// <summary>
    /// Action_UpdateMoneyDiamond, Action_UpdateMoneyDiamond1 and Action_UpdateMoneyDiamond2 are
    /// three separate ids, 52, 54 and 55, with Action_ChangeBuff at 53 between them, so each has to
    /// be used by its exact name.
    /// </summary>
    public static readonly int Action_UpdateMoneyDiamond = 52;
    public static readonly int Action_ChangeBuff = 53;
    public static readonly int Action_UpdateMoneyDiamond1 = 54;
    public static readonly int Action_UpdateMoneyDiamond2 = 55;

    /// <summary>
    /// 56 to 61 run without a gap, continuing straight into 62 to 64 below.
    /// </summary>
    public static readonly int Action_ChnageMenuInfo = 56;
    public static readonly int Action_ChangePlayerInfo = 57;
    public static readonly int Action_NoticeOne = 58;
    public static readonly int Action_NoticeTwo = 59;
    public static readonly int Action_NoticeThree = 60;
    public static readonly int Action_LuckyDraw = 61;

    public static readonly int Action_FightShow = 62;
    public static readonly int Action_ShopBag = 63;
    public static readonly int Action_ShopSuiPianBag = 64;
    /// <summary>
    /// 65 and 68 are skipped, so 66, 67 and 69 are the only ids used from 65 to 69.
    /// </summary>
    public static readonly int Action_DressUse = 66;
    public static readonly int Action_CheckVersion = 67;
    public static readonly int Action_DressUsePop = 69;

    /// <summary>
    /// 70 to 79 are contiguous, 80 is unused, and 81 to 99 continue without further gaps across the
    /// next group, ending at Action_JoinFightRoom.
    /// </summary>
    public static readonly int Action_TeamFightShow = 70;
    public static readonly int Action_RedTowerShow = 71;
    public static readonly int Action_BlueTowerShow = 72;
    public static readonly int Action_GetGunID = 73;
    public static readonly int Action_TeamFightKillCount = 74;
    public static readonly int Action_TeamRankUpdate = 75;
    public static readonly int Action_NowSnakeLength = 76;
    public static readonly int Action_CancelMatching = 77;
    public static readonly int Action_FriendOnline = 78;
    public static readonly int Action_WordChat = 79;
    /// <summary>
    /// Action_WordChat is 79 and Action_WordChat2 is 82, with the unused 80 and
    /// Action_UpdateFightSceneTime at 81 between them.
    /// </summary>
    public static readonly int Action_UpdateFightSceneTime = 81;
    public static readonly int Action_WordChat2 = 82;
    public static readonly int Action_MyFightData = 83;
    public static readonly int Action_SnakeDieLength = 84;
    public static readonly int Action_GiveFlower = 85;


    public static readonly int Action_ReceiveFlower = 86;
    public static readonly int Action_ReceiveTuiJianList = 87;
    public static readonly int Action_TransmitTuiJianInfo = 88;
    public static readonly int Action_ReceiveGuanZhuInfo = 89;
    public static readonly int Action_TransmitGuanZhuInfo = 90;
    public static readonly int Action_TransmitTogther = 91;
    public static readonly int Action_ReceiveFenSi = 92;
    public static readonly int Action_SpeedUpNow = 93;
    public static readonly int Action_TransmitBag = 94;
    public static readonly int Action_ReceiveOneKeyGZ = 95;
    public static readonly int Action_FightTransmitDead = 96;
    public static readonly int Action_ItemTransmitDead = 97;
    public static readonly int Action_TransmitSiLiaoPre = 98;
    public static readonly int Action_JoinFightRoom = 99;


    /// <summary>
    /// Further notification ids continue from 501, clear of the battle ids 100 to 177 at the end of
    /// the class.
    /// </summary>
    public static readonly int Action_TransmitRoomID = 501;
    public static readonly int Action_TransmitSiLiaoContent = 502;
    public static readonly int Action_CreatSiliaoInfo = 503;
    public static readonly int Action_ClickJihe = 504;
    public static readonly int Action_ClickFnagYu = 505;
    public static readonly int Action_ReceiveBox = 506;
    public static readonly int Action_receiveSignRwa = 507;
    public static readonly int Action_ReceiveAward = 508;
    public static readonly int Action_ReceiveDayHyd = 509;
    public static readonly int Action_ReceiveActivityBox = 510;
    public static readonly int Action_Action_TransmitMissionID = 511;

    /// <summary>
    /// 514 is declared before 512 and 513, and 515 is used nowhere.
    /// </summary>
    public static readonly int Action_BuyShopPre = 514;
    public static readonly int Action_ReceiveRoleInfo = 512;
    public static readonly int Action_ReceiveFlowerRank = 513;


    /// <summary>
    /// 553 is declared here, apart from its numeric neighbours Action_RunePos at 552 and
    /// Action_RuneGetBtn at 554.
    /// </summary>
    public static readonly int Action_ReceiveGlobData = 553;
  
    /// <summary>
    /// 519 also comes before 516 to 518, which are declared just below.
    /// </summary>
    public static readonly int Action_TransmitBuyGoods = 519;
    
 
  
    /// <summary>
    /// With 519 above, this group covers every id from 516 to 541, though 519 to 523 are not in
    /// order.
    /// </summary>
    public static readonly int Action_TransmitchargeId = 516;
    public static readonly int Action_ReceiveRechargeGet = 517;
    public static readonly int Action_CloseFirst = 518;
    public static readonly int Action_TransmitDress = 522;
    public static readonly int Action_TransmitSIRed = 520;
    public static readonly int Action_TransmitSlNotice = 521;
    public static readonly int Action_TransmitDeletRoomid = 523;
    public static readonly int Action_ReceiveUseState = 524;
    public static readonly int Action_TransmitTogtherFensi = 525;
    public static readonly int Action_TransmitIniviteInfo = 526;
    public static readonly int Action_TransmitClickBtn = 527;
    public static readonly int Action_ReceiveSignChange = 528;
    public static readonly int Action_UserStateChnage = 529;
    public static readonly int Action_ChangeNet = 530;
    public static readonly int Action_UpdateLoadProcess = 531;
    public static readonly int Action_UpdateMissSatae = 532;
    public static readonly int Action_QuesIsSingleSelec = 533;
    public static readonly int Action_QuesIsMulSelec = 534;
    public static readonly int Action_QuesIsInput = 535;
    public static readonly int Action_QuesIsTrue = 536;
    public static readonly int Action_AgainSortGz = 537;
    public static readonly int Action_TeamMas = 538;
    public static readonly int Action_DressUpLevel = 539;
    public static readonly int Action_ExchangeCanSP = 540;
    public static readonly int Action_ItemUniversalChip = 541;

    /// <summary>
    /// 542 to 552 continue without a gap.
    /// </summary>
    public static readonly int Action_OpenExchangeBG = 542;
    public static readonly int Action_HelpSelfCrystal = 543;
    public static readonly int Action_JiHe = 544;
    public static readonly int Action_ClickRunePre = 545;
    public static readonly int Action_TransmitBox = 546;
    public static readonly int Action_RuneGetRune = 547;
    public static readonly int Action_RuneSellRune = 548;
    public static readonly int Action_TransmiyDreeIDToPre = 549;
    public static readonly int Action_RunePosDeblock = 550;
    public static readonly int Action_RunePosBeforeDeblock = 551;
    public static readonly int Action_RunePos = 552;


 
    /// <summary>
    /// 554 to 558 are followed by an unused range, 559 to 566, before the next group resumes at
    /// 567.
    /// </summary>
    public static readonly int Action_RuneGetBtn = 554;
    public static readonly int Action_ChangeFace = 555;
    public static readonly int Action_InfoChangeInfo = 556;
    public static readonly int Action_ChangeUpdateState = 557;
    public static readonly int Action_ChangeUpdateSize = 558;

    public static readonly int Action_ShopDic = 567;
    public static readonly int Action_UpDataGrowUp = 568;
    public static readonly int Action_ClickGrowUpPre = 569;
    public static readonly int Action_BoxCloseUpData = 570;
    public static readonly int Action_StartCheckVersion = 571;
    /// <summary>
    /// 573 is declared before 572; the run 567 to 579 is still complete.
    /// </summary>
    public static readonly int Action_UpDataActivityBG = 573;
    public static readonly int Action_LocationInfo = 572;
    public static readonly int Action_GetGoods = 574;
    public static readonly int Action_OpenAnimChangeColor = 575;
    public static readonly int Action_UpdateRankAll = 576;
    public static readonly int Action_OpenAnimChangeColor2 = 577;
    public static readonly int Action_OpenAnimShowNext = 578;
    public static readonly int Action_EnterBattle = 579;
    /// <summary>
    /// 280 lies outside every other range in the class; it is the only id between the battle
    /// block's 177 and 501.
    /// </summary>
    public static readonly int Action_MatchingInitData2 = 280;
    /// <summary>
    /// 580 to 595 run without a gap; 596 is the next free id after this run.
    /// </summary>
    public static readonly int Action_RunePreClick = 580;
    public static readonly int Action_ForceSetBattleOver = 581;
    public static readonly int Action_ClearForceSetBattleOver = 582;
    public static readonly int Action_EatCNum = 583;
    public static readonly int Action_EatKill = 584;
    public static readonly int Action_EatMyKill = 585;
    public static readonly int Action_CancelMatchingEat = 586;
    public static readonly int Action_RunePage = 587;
    public static readonly int Action_RuneName = 588;
    public static readonly int Action_RuneSet = 589;
    public static readonly int Action_SetMemberLoadOver = 590;
    /// <summary>
    /// Action_UpdateTowerHp at 591 and Action_UpdateAllHp at 592 are separate from
    /// Action_UpdateMonsterHp at 43.
    /// </summary>
    public static readonly int Action_UpdateTowerHp = 591;
    public static readonly int Action_UpdateAllHp = 592;
    public static readonly int Action_SetKillSelfIcon = 593;
    public static readonly int Action_ClearKillSelfIcon = 594;
    public static readonly int Action_ChatNotice = 595;



    /// <summary>
    /// 998 to 1000 are the highest ids and sit far above all the others.
    /// </summary>
    public static readonly int Action_FPS = 998;
    public static readonly int Action_TestMsgCount = 999;//网络统计
    /// <summary>
    /// This is the only field with the System_ prefix.
    /// </summary>
    public static readonly int System_Action_ConnectState = 1000;




    //============ 战斗事件定义 ==============
    public static readonly int Action_UpdateCrystal = 100;
    /// <summary>
    /// Battle ids run from 100 to 177 in exact declaration order, each one more than the previous
    /// field, so the next one would be 178, which no other field uses.
    /// </summary>
    public static readonly int Action_CreateCrystal = 101;
    public static readonly int Action_CreateBox = 102;
    public static readonly int Action_UpdateBox = 103;
    public static readonly int Action_DestoryBox = 104;
    public static readonly int Action_StartMove = 105;
    public static readonly int Action_CreateSnake = 106;
    public static readonly int Action_CreateSnakeMonster = 107;
    public static readonly int Action_SnakeDie = 108;
    public static readonly int Action_SnakeSpeed = 109;
    public static readonly int Action_SnakeGrowth = 110;
    public static readonly int Action_SnakeMove = 111;
    public static readonly int Action_SnakeRelive = 112;
    public static readonly int Action_SnakeElementAttribute = 113;
    public static readonly int Action_SnakeBullet = 114;
    public static readonly int Action_CreateFood = 115;
    public static readonly int Action_DestoryFood = 116;
    public static readonly int Action_BulletCreate = 117;
    public static readonly int Action_BulletHit = 118;
    public static readonly int Action_DestoryMonster = 119;
    public static readonly int Action_UpdateTower = 120;
    public static readonly int Action_CreateTower = 121;
    public static readonly int Action_DestoryTower = 122;
    public static readonly int Action_UpdateMapPart = 123;
    public static readonly int Action_CreateTools = 124;
    public static readonly int Action_DestoryTools = 125;
    public static readonly int Action_GetTools = 126;
    public static readonly int Action_GunTimeOut = 127;
    public static readonly int Action_CreateLandmine = 128;
    public static readonly int Action_DestoryLandmine = 129;
    public static readonly int Action_SetLandmineCount = 130;
    public static readonly int Action_LandmineShow = 131;
    public static readonly int Action_UpdateToolsState = 132;
    public static readonly int Action_SnakeBuff = 133;
    public static readonly int Action_SnakeToIdle = 134;
    public static readonly int Action_HitTower = 135;
    public static readonly int Action_HitBox = 136;
    public static readonly int Action_RecycleBullet = 137;
    /// <summary>
    /// Action_UpdateFps at 138 and Action_FPS at 998 are different ids.
    /// </summary>
    public static readonly int Action_UpdateFps = 138;
    public static readonly int Action_SetMoveBox = 139;
    public static readonly int Action_DropTools = 140;
    public static readonly int Action_MineHit = 141;
    public static readonly int Action_AddCrystalNameView = 142;
    public static readonly int Action_AddTowerNameView = 143;
    public static readonly int Action_UpdateAttribute = 144;
    public static readonly int Action_DestoryFightObject = 145;
    public static readonly int Action_RecoverBoxes = 146;
    public static readonly int Action_PreloadingOver = 147;
    public static readonly int Action_SetJoystickType = 148;
    public static readonly int Action_SetFightUIType = 149;
    public static readonly int Action_SetMiniMapTop3 = 150;
    public static readonly int Action_BeHit = 151;
    public static readonly int Action_TransMidRelive = 152;
    public static readonly int Action_CloseJosytalPanel = 153;
    public static readonly int Action_OpenJosytalPanel = 154;
    public static readonly int Action_TrabsmidKillCount = 155;
    /// <summary>
    /// Action_NoticeThree2 at 156 has no numeric link to Action_NoticeThree at 60 in the
    /// notification block; the suffix only separates the names.
    /// </summary>
    public static readonly int Action_NoticeThree2 = 156;
    public static readonly int Action_SetHpLowEffect = 157;
    public static readonly int Action_ShowSkillEffect = 158;
    public static readonly int Action_ShowSkillEffect2 = 159;
    public static readonly int Action_UpdateShopGoods = 160;
    /// <summary>
    /// Action_CreateSnake, Action_CreateSnake2 and Action_CreateSnake3 are 106, 161 and 175, three
    /// separate ids.
    /// </summary>
    public static readonly int Action_CreateSnake2 = 161;
    public static readonly int Action_LoadCallBack = 162;
    public static readonly int Action_SetMaxHP = 163;
    public static readonly int Action_SetMaxShield = 164;
    public static readonly int Action_SetHsDenLab = 165;
    public static readonly int Action_SetZsDenLab = 166;
    public static readonly int Action_DieEffect = 167;
    public static readonly int Action_FixedPlayPos = 168;
    public static readonly int Action_DestoryPlayer = 169;
    public static readonly int Action_InitPubgSphere = 170;
    public static readonly int Action_PubgSphereMove = 171;
    public static readonly int Action_SetMapMat = 172;
    public static readonly int Action_SetUITime = 173;
    public static readonly int Action_SetUIMove = 174;
    public static readonly int Action_CreateSnake3 = 175;
    public static readonly int Action_AddToolsShowUI = 176;
    /// <summary>
    /// 177 is the last battle id; 178 is free and continues the run.
    /// </summary>
    public static readonly int Action_UpdateFactoryBuff = 177;



}
