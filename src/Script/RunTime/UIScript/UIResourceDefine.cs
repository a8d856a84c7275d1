/*
 * Maps each UI skin id to the name of the prefab loaded for it; the table is filled once, in the
 * static constructor, before the class is first used.
 */
using System.Collections.Generic;
using System.Text;

public class UIResourceDefine
{
    /// <summary>
    /// Looking up a UI_SkinID gives its prefab name; an id not added below is absent, so indexing
    /// with it throws KeyNotFoundException and TryGetValue returns false.
    /// </summary>
    public static Dictionary<UI_SkinID, string> UIPrefabPath;


    /// <summary>
    /// Runs once per type, before the first access; Add throws on a repeated id, and an exception
    /// here makes the whole type unusable through TypeInitializationException.
    /// </summary>
    static UIResourceDefine()
    {
        // Only the keys must be unique, so two ids could share a prefab name but one id cannot
        // name two prefabs.
        Dictionary<UI_SkinID, string> intanceTemp = new Dictionary<UI_SkinID, string>();
        intanceTemp.Add(UI_SkinID.UI_SkillEffect, "SkillEffect");
        intanceTemp.Add(UI_SkinID.UI_Login, "LoginView");
        intanceTemp.Add(UI_SkinID.UI_JoyStick, "JoyStickView");
        intanceTemp.Add(UI_SkinID.UI_Menu, "MenuView");
        intanceTemp.Add(UI_SkinID.UI_PlayerInfo, "PlayerInfoNewPanel");
        intanceTemp.Add(UI_SkinID.UI_PopNot, "PopNotEnoughBG");
        intanceTemp.Add(UI_SkinID.UI_RankList, "RankPanel");
        // Values need not echo the id name: UI_SendFlower loads FloawerPanel and UI_ChangeFace
        // loads ChangeHead.
        intanceTemp.Add(UI_SkinID.UI_SendFlower, "FloawerPanel");
        intanceTemp.Add(UI_SkinID.UI_PlayerFavicon, "PlayerFaviconInfoPanel");
        intanceTemp.Add(UI_SkinID.UI_Dead, "DeadView");
        intanceTemp.Add(UI_SkinID.UI_Final, "FinalView");
        intanceTemp.Add(UI_SkinID.UI_FightMain, "FightMainView");
        intanceTemp.Add(UI_SkinID.UI_Mail, "MailSystemPanel");
        intanceTemp.Add(UI_SkinID.UI_MailPre, "MailPre");
        intanceTemp.Add(UI_SkinID.UI_MailAwardPre, "AwardSprPre");
        intanceTemp.Add(UI_SkinID.UI_Bulltin, "BulltinSystemPanel");
        intanceTemp.Add(UI_SkinID.UI_BulltinNotice, "BulltinNoticePanel");
        intanceTemp.Add(UI_SkinID.UI_TipSpr, "TipSprPanel");
        intanceTemp.Add(UI_SkinID.UI_Tips, "TipsPanel");
        intanceTemp.Add(UI_SkinID.UI_SetGame, "SetGamePanel");
        intanceTemp.Add(UI_SkinID.UI_Matching, "MatchingView");
        intanceTemp.Add(UI_SkinID.UI_Shop, "ShopPanel");
        intanceTemp.Add(UI_SkinID.UI_Notice, "NoticePanel");
        intanceTemp.Add(UI_SkinID.UI_TeamFightMain, "TeamFightMainView");
        intanceTemp.Add(UI_SkinID.UI_Chat, "ChatPanel");
        intanceTemp.Add(UI_SkinID.UI_ChangeName, "ChangeNamePanel");
        intanceTemp.Add(UI_SkinID.UI_VicPre, "FightVic");
        intanceTemp.Add(UI_SkinID.UI_DefePre, "FightDefe");
        intanceTemp.Add(UI_SkinID.UI_LuckyCJ, "LuckCJPanel");
        // The value must equal the prefab name exactly, space included.
        intanceTemp.Add(UI_SkinID.UI_Root, "UI Root");
        intanceTemp.Add(UI_SkinID.UI_MiniMapItem, "MiniMapItem");
        intanceTemp.Add(UI_SkinID.UI_NoInviteNotice, "NoInviteNoticePanel");
        intanceTemp.Add(UI_SkinID.UI_ChatPre, "ChatPre");
        intanceTemp.Add(UI_SkinID.UI_WordChatPre, "ChatWordPre");
        intanceTemp.Add(UI_SkinID.UI_SocialPanel, "SocialPanel");
        intanceTemp.Add(UI_SkinID.UI_SiLiaoChatPreRight, "SiLiaoChatPreRight");
        intanceTemp.Add(UI_SkinID.UI_SiLiaoChatPreLift, "SiLiaoChatPreLift");
        intanceTemp.Add(UI_SkinID.UI_SiLiaoPre, "SiLiaoPre");
        intanceTemp.Add(UI_SkinID.UI_NewNamePanel, "NameViewPanel");
        intanceTemp.Add(UI_SkinID.UI_LuckBox, "LuckBox");
        intanceTemp.Add(UI_SkinID.UI_SignIn, "SignInPanel");
        intanceTemp.Add(UI_SkinID.UI_TastPre, "TastPre");
        intanceTemp.Add(UI_SkinID.UI_GuideFight, "GuideFight");
        intanceTemp.Add(UI_SkinID.UI_Guide, "Guide");
        intanceTemp.Add(UI_SkinID.UI_PayPanel, "PayPanel");
        intanceTemp.Add(UI_SkinID.UI_AllCard, "AllCardPanel");
        intanceTemp.Add(UI_SkinID.UI_PopGetGoods, "PopPanel");
        intanceTemp.Add(UI_SkinID.UI_FirstChargeInfo, "FirstChargePanel");
        intanceTemp.Add(UI_SkinID.UI_ReceivePanle, "ReceivePanle");
        intanceTemp.Add(UI_SkinID.UI_EveryInfo, "EveryInfo");
        intanceTemp.Add(UI_SkinID.UI_ChatWordLeftPre, "ChatWordLeftPre");
        intanceTemp.Add(UI_SkinID.UI_ChatWordRightPre, "ChatWordRightPre");
        intanceTemp.Add(UI_SkinID.UI_MatchRun, "RunningPanel");
        intanceTemp.Add(UI_SkinID.UI_WareHouseBox, "WarehouseBox");
        // UI_BoxInfo is the id WareHouseBoxPreProxy passes to ShowUI when a slot holding a box is
        // clicked.
        intanceTemp.Add(UI_SkinID.UI_BoxInfo, "BoxInfo");
        intanceTemp.Add(UI_SkinID.UI_OpenBox, "OpenBox");
        intanceTemp.Add(UI_SkinID.UI_EveryWeekBox, "EveryWeekBox");
        intanceTemp.Add(UI_SkinID.UI_Question, "Question");
        intanceTemp.Add(UI_SkinID.UI_Info, "Info");
        intanceTemp.Add(UI_SkinID.UI_LimiteFightOver, "LimitFightOver");
        intanceTemp.Add(UI_SkinID.UI_MatchTeamPre, "TeamChatPre");
        intanceTemp.Add(UI_SkinID.UI_Rune, "Rune");
        intanceTemp.Add(UI_SkinID.UI_PopShop, "PopShop");
        intanceTemp.Add(UI_SkinID.UI_ChangeFace, "ChangeHead");
        intanceTemp.Add(UI_SkinID.UI_EffectPanel, "UIEffectPanel");
        intanceTemp.Add(UI_SkinID.UI_Movie, "MoviePanel");
        intanceTemp.Add(UI_SkinID.UI_PopGetRune, "PopGetRune");
        intanceTemp.Add(UI_SkinID.UI_Loading, "ItemLoading");
        intanceTemp.Add(UI_SkinID.UI_Activity, "ActivityPanel");
        intanceTemp.Add(UI_SkinID.UI_ActivityBtnPre, "ClickBtn");
        intanceTemp.Add(UI_SkinID.UI_ActivityMisson, "MissonPre");
        intanceTemp.Add(UI_SkinID.UI_SharePanel, "SharePanel");
        intanceTemp.Add(UI_SkinID.UI_DieEffect, "DieEffect");
        intanceTemp.Add(UI_SkinID.UI_PopNoKey, "PopNoKey");
        intanceTemp.Add(UI_SkinID.UI_GoodShow, "GoodShow");
        intanceTemp.Add(UI_SkinID.UI_EatChicken, "EatChicken");
        intanceTemp.Add(UI_SkinID.UI_FightEat, "FightEatView");
        intanceTemp.Add(UI_SkinID.UI_FightTips, "FightTips");
        intanceTemp.Add(UI_SkinID.UI_Code, "CodePanel");
        intanceTemp.Add(UI_SkinID.UI_PopGoodsShow, "PopGoodsShow");
        intanceTemp.Add(UI_SkinID.UI_LoginMordDay, "LoginMoreDay");

        // The field is assigned only after the last Add, so readers of UIPrefabPath never see a
        // partly filled table.
        UIPrefabPath = intanceTemp;
    }

}
