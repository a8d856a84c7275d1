/*
 * Maps each config table kind to the name its JSON data is found under, held in one static
 * dictionary built when the class is first used. Names often differ from the enum member: Landmine
 * uses "Mine", Sheild uses "Shield", Seting uses "Setting" and Question uses "QuestBook". Several
 * names are lowercase, such as "liveness", "charge", "rune" and "lottery". Collider tables come in
 * pairs, where the editor entry uses the plain name and the runtime entry adds "Real".
 */
using System.Collections.Generic;

public class JsonDataDefine
{
	/// <summary>
	/// The dictionary is public and mutable, so any code can add or replace entries at run time. A
	/// duplicate key in this initializer would make the dictionary throw inside the static
	/// initializer, and the class would then fail to load.
	/// </summary>
	public static Dictionary<JsonData_Type, string> JsonDataPath = new Dictionary<JsonData_Type, string> () {
		//场景配置
		{ JsonData_Type.MapResource, "MapResource" },//场景资源表
		{ JsonData_Type.Goods, "Goods"},//物品表
		{ JsonData_Type.Room, "Room" },//房间表
		{ JsonData_Type.FightSetting, "FightSetting" },//战斗设置表
		{ JsonData_Type.Snake, "Snake" },//蛇资源表
		{ JsonData_Type.Monster, "Monster" },//怪物表
		{ JsonData_Type.Shop, "Shop" },//商店表
		{ JsonData_Type.Buff, "Buff" },//Buff表
		{ JsonData_Type.KeyServer, "KeyServer" },//关键词表
		{ JsonData_Type.Tower, "Tower" },//塔的基础数据表
		{ JsonData_Type.Gun, "Gun" },//武器定义表
		{ JsonData_Type.Skin, "Skin" },//皮肤质量表
		{ JsonData_Type.Dress, "Dress" },//装扮表
		{ JsonData_Type.Belt, "Belt" },
		{ JsonData_Type.FightMapCollider, "FightSceneColliderReal" },//战斗碰撞体数据的表
		{ JsonData_Type.TimeLimitMapCollider, "TimeLimitColliderReal" },//限时战斗碰撞体数据的表
		{ JsonData_Type.FightMapColliderEditor, "FightSceneCollider" },//战斗碰撞体数据的表编辑器用
		{ JsonData_Type.TimeLimitMapColliderEditor, "TimeLimitCollider" },//限时战斗碰撞体数据的表编辑器用
		{ JsonData_Type.GuideMatchMapColliderEditor, "GuideMatchCollider" },//匹配引导场景碰撞体数据的表编辑器用
		{ JsonData_Type.GuideMatchMapCollider, "GuideMatchColliderReal" },//匹配引导场景碰撞体数据的表
		{ JsonData_Type.GuideToolsMapColliderEditor, "GuideToolsCollider" },//道具引导引导场景碰撞体数据的表编辑器用
		{ JsonData_Type.GuideToolsMapCollider, "GuideToolsColliderReal" },//道具引导场景碰撞体数据的表
		{ JsonData_Type.Bullet, "Bullet" },//子弹数据表
		{ JsonData_Type.Landmine, "Mine" },//地雷数据表
		{ JsonData_Type.Sheild, "Shield" },//磁吸数据表
		{ JsonData_Type.MapBox, "MapBox" },
		{ JsonData_Type.Gift, "Gift" },//礼物数据表
		{ JsonData_Type.PreLoad, "PreLoad" },//场景预加载配置表
		{ JsonData_Type.Box, "Box" },//宝箱表
		{ JsonData_Type.CheckIn, "CheckIn" },//签到
		{ JsonData_Type.Mission, "Mission" },//任务
		{ JsonData_Type.Liveness, "liveness" },//活跃度表
		{ JsonData_Type.Guide, "Guide" },//引导表
		{ JsonData_Type.Level, "Level" },//等级
		{ JsonData_Type.Charge, "charge" },//充值
		{ JsonData_Type.MonthlyCard, "MonthlyCard" },//月卡等
		{ JsonData_Type.Seting, "Setting" },
		{ JsonData_Type.Right, "Right" },
		{ JsonData_Type.FightTitle, "FightTitle" },
		{ JsonData_Type.FightMap3V3MapCollider, "FightScene3V3ColliderReal" },//战斗碰撞体数据的表
		{ JsonData_Type.FightMap3V3ColliderEditor, "FightScene3V3Collider" },//战斗碰撞体数据的表编辑器用
		{ JsonData_Type.ThreeBattle, "ThreeBattle" },//战斗3v3表
		{ JsonData_Type.Skill, "Skill" },//技能表
		{ JsonData_Type.Rune, "rune" },//符文库表
		{ JsonData_Type.Face, "Face" },//表情表
		{ JsonData_Type.Lottery, "lottery" },//奖池表
		{ JsonData_Type.levelQuest, "levelQuest" },//闯关表
		{ JsonData_Type.Speed, "Speed" },//加速表
		{ JsonData_Type.BackstageLoading, "BackstageLoading" },
		{ JsonData_Type.Activity, "Activity" },//活动表
		{ JsonData_Type.ClientConstant, "ClientConstant" },
		{ JsonData_Type.Question, "QuestBook" },//问题反馈
		{ JsonData_Type.PubgMapColliderEditor, "PubgMapCollider"},    //吃鸡碰撞体表编辑器用
        { JsonData_Type.PubgMapCollider, "PubgMapColliderReal" },    //吃鸡碰撞体表
		{ JsonData_Type.SendNotice, "SendNotice" },//公告
		{ JsonData_Type.LoginPrize,"LoginPrize"},
		{ JsonData_Type.RunePage, "RunePage" },//符文分页表
	};
}
