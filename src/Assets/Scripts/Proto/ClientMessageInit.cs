/// <summary>
/// Registers with MessageCreate.INSTANCE every client-to-server command id, each cast from
/// CommandDefine to short. Most ids are paired with the Protocol type that carries their body. The
/// non-generic overload registers ids that are sent without a typed body. The ids cover role,
/// sign-in, recharge, room, map, battle, mail, friend, shop, lottery, chat, mission, rune and
/// login-reward commands. Some ids are registered more than once. Any enum value outside the short
/// range would be truncated silently by the unchecked cast.
/// </summary>
public static class ClientMessageInit
{
    //初始化网络消息协议(Protobuf)
    public static void InitializeClientNetProtoBuf()
    {
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoleCreate>((short)CommandDefine.CGRoleCreate);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoleLogin>((short)CommandDefine.CGRoleLogin);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoleInfo>((short)CommandDefine.CGRoleInfo);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoleNameChange>((short)CommandDefine.CGRoleNameChange);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoleNameRandom>((short)CommandDefine.CGRoleNameRandom);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoleSettingChange>((short)CommandDefine.CGRoleSettingChange);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoleFightRecord>((short)CommandDefine.CGRoleFightRecord);                //战绩数据
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CGRoleSignIn);				//签到
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgSignChange>((short)CommandDefine.CGSignChange);               //兑换签到物品
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgNoviceBootUpdata>((short)CommandDefine.CGNoviceBootUpdata);               //领取新手引导奖励
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRecharge>((short)CommandDefine.CGRecharge);                  //充值数据
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRechargeGet>((short)CommandDefine.CGRechargeGet);                  //充值数据
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgQuestionnaire>((short)CommandDefine.CGQuestionnaire);          //发送当前问卷
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgHeart>((short)CommandDefine.CGHeart);

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomJoin>((short)CommandDefine.CGRoomJoin);                   //加入匹配队列
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomMatch>((short)CommandDefine.CGRoomMatch);                 //确认加入匹配列表
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomInvite>((short)CommandDefine.CGRoomInvite);                //邀请好友房间
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomInviteAgree>((short)CommandDefine.CGRoomInviteAgree);        //确认接受邀请
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CGRoomInRoom);		//获取房间信息
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CGMapBeginMape);			//加载地图
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CGMapIsLoadOver);			//在主界面是否加载完成
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CGMapGetEmeny);				//获取地图中的敌人
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CGMapGetItem);//获取物品
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgMapMineFire>((short)CommandDefine.CGMapMineFire);              //地雷顶起火箭
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CGMapGetTeamPos);				//获取队伍的所有成员位置
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CGMapGetItemByPackage);//获取包裹内物品信息
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CGRoomSettlement);		//退出房间

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomTeamCreate>((short)CommandDefine.CGRoomTeamCreate);             //创建队伍
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomTeamMemerRemove>((short)CommandDefine.CGRoomTeamMemerRemove);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomFightAgain>((short)CommandDefine.CGRoomFightAgain);		//继续游戏
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRoomFightShow>((short)CommandDefine.CGRoomFightShow);                  //发送观战
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CbEnterBattleRoom>((short)CommandDefine.CBEnterBattleRoom);                  //进入战场
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CbBattleRoomSpeed>((short)CommandDefine.CBBattleRoomSpeed);                  //末日战场变速

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgMapElementMove>((short)CommandDefine.CGMapElementMove);                //移动元素
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgMapElementCollide>((short)CommandDefine.CGMapElementCollide);                //碰撞
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgMapElementReborn>((short)CommandDefine.CGMapElementReborn);				//玩家死亡复活
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgMapElementSpeedup>((short)CommandDefine.CGMapElementSpeedup);				//同步飞行速度

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRankGet>((short)CommandDefine.CGRankGet);					//请求排行榜信息
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgBagBoxGoodsOpen>((short)CommandDefine.CGBagBoxGoodsOpen);					//开箱子

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgEmailList>((short)CommandDefine.CGEmailList);					//邮件列表
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgEmailOpen>((short)CommandDefine.CGEmailOpen);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgEmailReward>((short)CommandDefine.CGEmailReward);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgEmailDelete>((short)CommandDefine.CGEmailDelete);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgEmailDeleteAll>((short)CommandDefine.CGEmailDeleteAll);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgEmailRewardAll>((short)CommandDefine.CGEmailRewardAll);

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgFriendAdd>((short)CommandDefine.CGFriendAdd);					//请求关注玩家
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgFriendDelete>((short)CommandDefine.CGFriendDelete);					//请求取消关注
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgFriendList>((short)CommandDefine.CGFriendList);					//请求好友列表
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgFriendSearch>((short)CommandDefine.CGFriendSearch);					//搜索玩家
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgFriendMyFocus>((short)CommandDefine.CGFriendMyFocus);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgFriendSuggestList>((short)CommandDefine.CGFriendSuggestList);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgFriendSendGift>((short)CommandDefine.CGFriendSendGift);

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgShopBuy>((short)CommandDefine.CGShopBuy);					    //购买服装
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgDressBuy>((short)CommandDefine.CGDressBuy);					//购买服装
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgDressUse>((short)CommandDefine.CGDressUse);					//请求使用服装

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgLotteryDraw>((short)CommandDefine.CGLotteryDraw);              //抽取

        //抽服装用不到用道具抽
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgLotteryBoxOpen>((short)CommandDefine.CGLotteryBoxOpen);              //开箱子

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgChatSendMessage>((short)CommandDefine.CGChatSendMessage);         //聊天发送消息

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgChatRoomCreate>((short)CommandDefine.CGChatRoomCreate);
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CGChatRoomList);

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgMissionReward>((short)CommandDefine.CGMissionReward);
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CGTest);
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CGChatRoomList);

        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CGComputer);

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgQuestionnaire>((short)CommandDefine.CGQuestionnaire);              //发送当前问卷

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgDressUpLevel>((short)CommandDefine.CGDressUpLevel);					//服装升级
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgItemUniversalChip>((short)CommandDefine.CGItemUniversalChip);					//万能芯片合成

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRuneSell>((short)CommandDefine.CGRuneSell);					//出售符文
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRuneDress>((short)CommandDefine.CGRuneDress);				//穿脱符文
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRunePos>((short)CommandDefine.CGRunePos);						//穿脱符文
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CGRuneOneKeySell);

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgGetUserState>((short)CommandDefine.CGGetUserState);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgFriendSendFlowerRank>((short)CommandDefine.CGFriendSendFlowerRank);				//点赞
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CgGetServerTime);  //获取服务器时间
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CgStartGetFlag);
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CgStartGetFlag);
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CgStartSkillCD);  //开始技能
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CgGetSkillCD); //操作技能CD
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgBoxDel>((short)CommandDefine.CGBoxDel);
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CGAddZiJiZhen); //增加淬火枪紫晶珍
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgPubgJoin>((short)CommandDefine.CGPubgJoin);
        MessageCreate.INSTANCE.AddSenderProtocol((short)CommandDefine.CGStartAddGold);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgCode>((short)CommandDefine.CGCode);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgLoginRewardGet>((short)CommandDefine.CGLoginRewardGet);
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgSendToRoberCmd>((short)CommandDefine.CGSendToRoberCmd);

        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRuneSet>((short)CommandDefine.CGRuneSet);					//设置符文套装
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRunePage>((short)CommandDefine.CGRunePage);				    //设置符文页面
        MessageCreate.INSTANCE.AddSenderProtocol<Protocol.CgRuneName>((short)CommandDefine.CGRuneName);					//设置符文名称
    }
}
