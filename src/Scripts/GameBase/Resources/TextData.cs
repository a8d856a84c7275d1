/*
 * Holds the client's fixed UI data in one class of public static readonly fields: Chinese messages
 * and button captions, sprite names, colours written as eight hex digits, digit-string identifiers
 * and asset file extensions. The class has no methods or state, so other code only reads these
 * fields by name, and a field's value is the one place to change a shown text or swap a sprite.
 * Several texts carry markers that the reading code must fill in or strip before display:
 * bracketed colour tags closed by [-], {0} format slots, and bare '_', '|' or 'x' marks.
 */
using UnityEngine;

/// <summary>
/// Order inside the class has no effect, because every field is set from literals alone and none
/// reads another field, so fields can be moved between the commented groups freely.
/// </summary>
public class TextData
{
    //通用
    public static readonly string SaveTex = "保存成功";
    public static readonly string CopyUrl = "复制成功";
    /// <summary>
    /// A bracketed eight-hex-digit tag opens a coloured span and [-] closes it. The \n inside the
    /// span puts the question on its own line under the invitation.
    /// </summary>
    public static readonly string Invite_To_Join = "[AA7638FF]邀请您加入团战\n是否加入[-]";
    /// <summary>
    /// The opening tag and the closing [-] are a pair, so wording changes belong between them.
    /// </summary>
    public static readonly string Account_Offsite_Login = "[FF0000FF]您的账号在另一台设备登陆，请注意账户安全[-]";

    //提示
    public static readonly string Team_Full = "队伍已满!";
    public static readonly string Team_Over = "队伍已解散!";
    public static readonly string Team_HaveThisOne = "该成员已在队伍中";

    //通用按钮
    public static readonly string Notice = "提示";
    public static readonly string Confirm = "确定";
    public static readonly string Cancel = "取消";
    public static readonly string Agree = "同意";
    public static readonly string Refuse = "拒绝";
    /// <summary>
    /// Free has a space between its two characters. Diamond_50 and FinalFirstSendFlower hold the
    /// same two characters without it, so the fields are not interchangeable where the spacing
    /// matters.
    /// </summary>
    public static readonly string Free = "免 费";

    //逻辑相关
    public static readonly string Team_Invite = "组队邀请";
    public static readonly string BattleReply_Invite = "重新连接";
    public static readonly string BattleReply = "您有一局比赛未完成，是否加入？";
    public static readonly string Name_Repeate = "重名啦，新取一个吧!";
    public static readonly string Name_To_Long = "名字太长哦！";
    public static readonly string Name_To_NO = "不能含有敏感文字或名字为空哦！";
    public static readonly string Name_Forbidden_Character = "含有敏感文字";
    public static readonly string Diamond_50 = "免费";

    public static readonly string Box = "宝箱";
    public static readonly string Search = "请输入角色ID搜索";

    public static readonly string PlayTools = "请完整打完一场自由战!";
    public static readonly string Buy = "购买";
    public static readonly string NoMsg = "暂无数据";
    public static readonly string DeleteMailTips = "您还有奖励未领取，确认删除邮件吗？";
    public static readonly string Other = "其他";
    public static readonly string NoDiamond = "钻石不足，请及时充值";
    public static readonly string GiveFlowerSuccess = "赠送成功，你的心意已经传达~";
    public static readonly string NoGold = "金币不足,是否去充值";
    public static readonly string NoRMB = "点券不足";
    public static readonly string NoLove = "爱心不足,邀请好友获得爱心";
    public static readonly string TowerName = "防御塔";
    /// <summary>
    /// GetCD, GetXX, GetWJS and GetHD hold lowercase ASCII strings. They share their suffixes with
    /// ShopPreCD, ShopPreXX, ShopPreWJS and ShopPreHD further down, which hold Chinese captions
    /// instead.
    /// </summary>
    public static readonly string GetCD = "chuandai";
    public static readonly string GetXX = "xiexia";
    public static readonly string GetWJS = "weijiesuo";
    public static readonly string GetHD = "huode";

    /// <summary>
    /// These values are digit strings, not numbers, so any comparison against them is a string
    /// comparison. A caller holding an int has to convert it first, for example 300001.ToString()
    /// equals GetMoney.
    /// </summary>
    public static readonly string GetMoney = "300001";
    public static readonly string GetCry = "300002";
    public static readonly string GetDiamond = "300003";
    public static readonly string GetLove = "300007";


    
    /// <summary>
    /// GetRune uses the same six-digit form as the group above, and AllCanSp further down does too.
    /// </summary>
    public static readonly string GetRune = "300004";
    
    
    
    public static readonly string GetSuiPian = "hy_hua";

    public static readonly string Vip_Month = "yk_yubiao";
    public static readonly string Vip_Long = "yk_zun";


    public static readonly string GetAwardFrameSpr2 = "2";
    public static readonly string GetAwardFrameSpr3 = "1";
    public static readonly string GetAwardFrameSpr4 = "3";
    public static readonly string GetAwardFrameSpr5 = "4";

    /// <summary>
    /// The same three digit strings appear again as GradeLevel1, GradeLevel11 and GradeLevel111.
    /// These are separate fields, so editing one set leaves the other unchanged.
    /// </summary>
    public static readonly string GetGradeNumSpr1 = "303101";
    public static readonly string GetGradeNumSpr2 = "303102";
    public static readonly string GetGradeNumSpr3 = "303103";

    public static readonly string MatchModeDes = "组队推塔";
    public static readonly string RankModeDes = "段位提升";
    public static readonly string LimitModeDes = "多人混战";
    /// <summary>
    /// EndlissModeDes holds a not-yet-open notice rather than a mode name, unlike the three fields
    /// before it.
    /// </summary>
    public static readonly string EndlissModeDes = "暂未开放";


    //个人信息相关
    public static readonly string WelComeToGame = "歡迎來到萌蛇聯盟";

    //游戏相关
    public static readonly string Guide_1 = "调整角度对准头部,再来一次!";
    public static readonly string Guide_2 = "障碍物不可穿出!";
    /// <summary>
    /// readonly fixes only which array the field refers to. Its two elements can still be assigned,
    /// and such a change would be seen by every reader of Guide_Figer.
    /// </summary>
    public static readonly string[] Guide_Figer = new[] { "shou2", "shou1" };

    public static readonly string Guide_AIName = "敌方小蛇";
    public static readonly string Guide_AIName2 = "不靠谱的队友";
    public static readonly string Kill = "杀";
    /// <summary>
    /// The lowercase x between the colour tags is a literal mark for where a name goes. There is no
    /// {0} slot, so string.Format returns the text unchanged and the caller must replace the x
    /// itself. The tag's hex digits contain no lowercase x, so Replace("x", name) touches only that
    /// mark.
    /// </summary>
    public static readonly string BeKillName = "你被  [F7FFA8FF]x[-]  击杀";
    public static readonly string BeKillName2 = "你已被击杀";
    public static readonly string FoodPoolID = "101";
    public static readonly string ReceiveRechargeError = "领取失败";
    public static readonly string NoHandle = "不处理";
    public static readonly string RechargeError = "充值失败";
    public static readonly string Recharge = "充值";
    public static readonly string FirstRecharge = "前往充值";
    public static readonly string Wating = "稍后";
    public static readonly string LingQu = "领取";

    //其他相关
    public static readonly string GuanZhuRenShuShangXian = "关注人数上限";


    //缩圈相关
    public static readonly string Red = "红";
    public static readonly string Blue = "蓝";
    public static readonly string RedTeam = "红方";
    public static readonly string BlueTeam = "蓝方";

    //伤害改变
    public static readonly string FightGainTip = "--天降奇缘，所有玩家子弹[EE0B0BFF]伤害提升[-]";

    //颜色集
    public static readonly string Initwhite = "FFFFFFFF";
    public static readonly string Inittranslucent = "FFFFFF78";
    public static readonly string InitTransparency = "FFFFFF0F";


    /// <summary>
    /// The colour strings in this group carry neither # nor brackets. To colour text inline, a
    /// caller has to wrap one as [value] and close the span with [-], the same form as the literal
    /// tags in the message texts.
    /// </summary>
    public static readonly string PlayerinfoInfoBtnCor = "6A930AFF";
    public static readonly string PlayerinfoDreesBtnCor = "047BACFF";
    public static readonly string PlayerinfoBasicBtnCor = "BE6212FF";
    public static readonly string PlayerinfoNumberBtnCor = "A97637FF";

    public static readonly string RankBtnUpCor = "C1690EFF";

    public static readonly string StateColorFight = "0AFF44FF";
    public static readonly string StateColorOnLine = "FFFC12FF";
    public static readonly string StateColorOffLine = "919191FF";

    public static readonly string SignDayColor = "295E7BFF";
    public static readonly string SignNowDayColor = "A67A46FF";

    public static readonly string MatchingBtnCor = "925A22FF";
    public static readonly string MatchingNoBtnCor = "866C4CFF";

    public static readonly string FightResultSecond = "A57947FF";

    public static readonly string RuningItemBlue = "3D6AECFF";
    public static readonly string RuningItemRed = "EC4545FF";

    public static readonly string ShopBtnUp = "847317FF";
    public static readonly string ShopBtnDown = "97722BFF";

    public static readonly string ChangeFaceClickColor = "A5840BFF";
    public static readonly string ChangeFaceNoClickColor = "9E925FFF";

    public static readonly string ShopBtnsecondUpColor = "734800FF";
    public static readonly string ShopBtnsecondDownColor = "8D6D1FFF";

    public static readonly string ShopPreFrameSpr2Cor = "108428FF";
    public static readonly string ShopPreFrameSpr3Cor = "1B68A7FF";
    public static readonly string ShopPreFrameSpr4Cor = "B0069DFF";
    public static readonly string ShopPreFrameSpr5Cor = "9F6B05FF";

    public static readonly string SellRuneBlueColor = "1D84BAFF";
    public static readonly string SellRuneGrayColor = "57595AFF";
    /// <summary>
    /// NoSpeed keeps the same six leading digits as Initwhite with 32 as its last two. It pairs by
    /// name with the NoSpeedSpr and SpeedSpr sprite names below.
    /// </summary>
    public static readonly string NoSpeed = "FFFFFF32";
    public static readonly string EatCry = "FF0122FF";

    public static readonly string SourceNameColor = "94DA2DFF";
    public static readonly string SourceLocalColor = "7ABA17FF";
    public static readonly string TargetNameColor = "E41A21FF";
    public static readonly string TargetLocalColor = "C31416FF";

    public static readonly string LoginDatClickDownColor = "D5782EFF";
    /// <summary>
    /// This value ends in lowercase ff while its neighbours use uppercase. Hex parsing ignores
    /// case, but a plain string comparison would treat ff and FF as different.
    /// </summary>
    public static readonly string LoginDatClickDownEffectColor = "AC1F66ff";
    public static readonly string LoginDatClickUpColor = "0E909DFF";
    public static readonly string LoginDatClickUpEffectColor = "9F5F3FFF";
    public static readonly string LoginDatGetBtnCanColor = "A76E00FF";
    public static readonly string LoginDatGetBtnNoCanColor = "5B7270FF";

    //非常重要NO部份
    public static readonly string NoSpeedSpr = "zd_jiasu2";
    public static readonly string SpeedSpr = "zd_jiasu";
    /// <summary>
    /// Sprite pairs here follow the same Can/NoCan and Down/Up splits as the colour pairs above.
    /// For example, LoginDatGetBtnCan goes with LoginDatGetBtnCanColor, and LoginDatClickDown goes
    /// with LoginDatClickDownColor.
    /// </summary>
    public static readonly string LoginDatGetBtnCan = "dl_anniu";
    public static readonly string LoginDatGetBtnNoCan = "dl_anniu2";
    public static readonly string LoginDatClickDown = "dl_biaoqian1";
    public static readonly string LoginDatClickUp = "dl_biaoqian2";
    public static readonly string MenuXiaLaUp = "zjm_xiala";
    public static readonly string MenuXiaLaDown = "zjm_xiala2";
    public static readonly string PlayerinfoBtnDownSpr = "ty_biaoqian4";
    public static readonly string PlayerinfoBtnUpSpr = "ty_biaoqian5";
    public static readonly string RankMineBtnDownSpr = "ty_bq1";
    public static readonly string RankMineBtnUpSpr = "ty_bq2";
    public static readonly string RankBtnDownSpr = "ty_bq13";
    public static readonly string RankBtnUpSpr = "ty_bq4";
    public static readonly string RankNumOnespr = "gr_diyi";
    public static readonly string RankNumTwospr = "ph_yin";
    public static readonly string RankNumThreespr = "ph_tong";
    public static readonly string RankNumspr = "ph_quan";
    public static readonly string RankNumOneBGspr = "ph_tiao1";
    public static readonly string RankNumTwoBGspr = "ph_tiao2";
    public static readonly string RankNumThreeBGspr = "ph_tiao3";
    public static readonly string RankNumBGspr = "ph_tiao4";
    public static readonly string MatchingBtnSpr = "pp_biaoqian";
    public static readonly string MatchingNoBtnSpr = "pp_biaoqian2";

    /// <summary>
    /// The Sign sprites form four sets of Left, Center and Right. In each value the digit after
    /// qd_t is 1, 2 or 3 for left, centre and right, and the trailing digits tell the sets apart.
    /// For SignNoNow, SignIsNow, Signbg and SignbgNow those endings are 1, 11, 2 and 12, so qd_t21
    /// is the SignNoNow centre piece.
    /// </summary>
    public static readonly string SignNoNowLeft = "qd_t11";
    public static readonly string SignNoNowCenter = "qd_t21";
    public static readonly string SignNoNowRight = "qd_t31";

    public static readonly string SignIsNowLeft = "qd_t111";
    public static readonly string SignIsNowCenter = "qd_t211";
    public static readonly string SignIsNowRight = "qd_t311";

    public static readonly string SignbgRight = "qd_t32";
    public static readonly string SignbgLeft = "qd_t12";
    public static readonly string SignbgCenter = "qd_t22";

    /// <summary>
    /// As in the Signbg group above, these fields are declared Right, Left, Center, but the middle
    /// digit still follows position: 3 for right, 1 for left, 2 for centre.
    /// </summary>
    public static readonly string SignbgNowRight = "qd_t312";
    public static readonly string SignbgNowLeft = "qd_t112";
    public static readonly string SignbgNowCenter = "qd_t212";

    public static readonly string SignHydLv = "qd_jindu1";
    public static readonly string SignHydHui = "qd_jddi1";

    public static readonly string SignHydTastCanBtn = "qd_tiao2";
    public static readonly string SignHydTastNoBtn = "qd_tiao1";


    public static readonly string FightResultNoAddSpr = "sg_xin";
    public static readonly string FightResultAddSpr = "sg_xin2";


    public static readonly string FightResultItemCampBlue = "js_lanziji";
    public static readonly string FightResultItemCampRed = "js_hongziji";
    /// <summary>
    /// Each Open sprite ends in a single digit from 1 to 3, and the matching Close sprite repeats
    /// that digit as 11, 22 or 33.
    /// </summary>
    public static readonly string FightResultLightOpen1 = "jf_deng1";
    public static readonly string FightResultLightOpen2 = "jf_deng2";
    public static readonly string FightResultLightOpen3 = "jf_deng3";
    public static readonly string FightResultLightClose1 = "jf_deng11";
    public static readonly string FightResultLightClose2 = "jf_deng22";
    public static readonly string FightResultLightClose3 = "jf_deng33";

    public static readonly string ShopClickRank = "fs_dengjidi3";
    public static readonly string ShopHaveRank = "fs_dengjidi2";
    public static readonly string ShopNoHaveRank = "fs_dengjidi1";

    public static readonly string ShopBtnfirstUp = "fs_biaodi2";
    public static readonly string ShopBtnfirstDown = "fs_biaodi1";

    public static readonly string ShopBtnsecondUp = "fs_shangbiao2";
    public static readonly string ShopBtnsecondDown = "fs_shangbiao1";

    public static readonly string ShopBtnMyHaveUp = "fs_yongyou1";
    public static readonly string ShopBtnMyHaveDown = "fs_yongyou2";

    public static readonly string ShopPreHaveThis = "fs_dizuo1";
    public static readonly string ShopPreHaveThisSlider = "fs_dizuo3";
    public static readonly string ShopPreNoThisSlider = "fs_dizuo2";
    public static readonly string ShopPreNoThis = "fs_dizuo4";



    /// <summary>
    /// Each chat bubble style has a left and a right sprite. The plain set and the two vip sets
    /// differ only by the vip1 or vip2 part of the name.
    /// </summary>
    public static readonly string Chatbgleft = "lt_dileft";
    public static readonly string Chatbgright = "lt_diright";
    
    public static readonly string Chatbgvip1left = "lt_divip1left";
    public static readonly string Chatbgvip1right = "lt_divip1right";

    public static readonly string Chatbgvip2left = "lt_divip2left";
    public static readonly string Chatbgvip2right = "lt_divip2right";



    public static readonly string ChatNameInitColor = "8C8F91FF";
    public static readonly string ChatContentInitColor = "A77947FF";
    

    /// <summary>
    /// The suffixes 2 to 5 match the ShopPreFrameSpr2 to ShopPreFrameSpr5 sprites and the
    /// ShopPreFrameSpr2Cor to ShopPreFrameSpr5Cor colours. This gives one frame sprite and one
    /// colour per step.
    /// </summary>
    public static readonly string ExchangeFrameSpr2 = "sp_di1";
    public static readonly string ExchangeFrameSpr3 = "sp_di2";
    public static readonly string ExchangeFrameSpr4 = "sp_di3";
    public static readonly string ExchangeFrameSpr5 = "sp_di4";
    

    public static readonly string ShopPreFrameSpr2 = "fs_biao1";
    public static readonly string ShopPreFrameSpr3 = "fs_biao2";
    public static readonly string ShopPreFrameSpr4 = "fs_biao3";
    public static readonly string ShopPreFrameSpr5 = "fs_biao4";
    public static readonly string FightResultMVP = "mvp";
    public static readonly string FightResultTitle = "chenghao";


    public static readonly string ShopPreNoSpr = "sd_jiadi";
    public static readonly string ShopPreHaveSpr = "sd_jiadi3";
    public static readonly string ShopPreBodySpr = "sd_jiadi2";


    public static readonly string OpenBoxKey1 = "sd_jiadi2";
    public static readonly string OpenBoxKey2 = "sd_jiadi2";
    public static readonly string OpenBoxKey3 = "204001";

    public static readonly string EveryWeekDownLight = "bx_jiantou2";
    public static readonly string EveryWeekDown = "bx_jiantou";

    public static readonly string SetGamePitchSpr = "sz_di2";
    public static readonly string SetGameNoPitchSpr = "sz_di";

    public static readonly string QuesIsSinggleSelect = "wj_yuan";
    public static readonly string QuesIsMulSelect = "wj_fang";

    public static readonly string FightMap = "dt_ditu";

    public static readonly string MatchMap = "3v3ditu";

    /// <summary>
    /// ItemMap and PubgMap hold the same string in two separate fields. Both must be edited to give
    /// those two a different map, and editing one splits them apart.
    /// </summary>
    public static readonly string ItemMap = "danrenditu";

    public static readonly string PubgMap = "danrenditu";

    public static readonly string EveryBoxHaveNum = "ty_anniu1";
    public static readonly string LanBtn = "ty_lananniu1";
    public static readonly string EveryBoxNoNum = "ty_xanniu11";

    public static readonly string GradeLevel1 = "303101";
    public static readonly string GradeLevel11 = "303102";
    public static readonly string GradeLevel111 = "303103";

    public static readonly string FinalFirstSendFlowerSpr = "sg_hua";
    public static readonly string FinalFirstHaveSendFlowerSpr = "sg_hua2";
    public static readonly string ChatWordSpr = "zjm_shijie";
    public static readonly string ChatSiLiaoSpr = "zjm_siliao";


    public static readonly string ShopGoodHave = "pf_shengjidi2";
    public static readonly string ShopGoodHaveLine = "pf_xian1";
    public static readonly string ShopGoodPointHave = "pf_shengjidi22";
    public static readonly string ShopGoodNoPointHave = "pf_shengjidi11";
    public static readonly string ShopGoodClick = "pf_shengjidi23";
    public static readonly string ShopGoodNoHave = "pf_shengjidi1";
    public static readonly string GirlSpr = "gr_nv";
    public static readonly string BoySpr = "gr_nan";



    public static readonly string MakeRuneLeftTrue = "fw_zuo1";
    public static readonly string MakeRuneLeftFalse = "fw_zuo11";
    public static readonly string MakeRuneRightTrue = "fw_you1";
    public static readonly string MakeRuneRightFalse = "fw_you11";
    /// <summary>
    /// RuneGrade1 to RuneGrade5 follow the pattern fw plus the grade digit. There are exactly five
    /// fields, so no value exists for a sixth grade.
    /// </summary>
    public static readonly string RuneGrade1 = "fw1";
    public static readonly string RuneGrade2 = "fw2";
    public static readonly string RuneGrade3 = "fw3";
    public static readonly string RuneGrade4 = "fw4";
    public static readonly string RuneGrade5 = "fw5";


    public static readonly string PayrmbDown = "cz_biaoqianshang";
    public static readonly string PaygoodDown = "cz_biaoqianxia";
    public static readonly string PayBtnUp = "cz_biaoqianhou";

    public static readonly string ChangeFaceClick = "tx_biaoqian1";
    public static readonly string ChangeFaceNoClick = "tx_biaoqian2";
    public static readonly string ShopGoodNoHaveLine = "pf_xian2";




    //文本
    public static readonly string FinalFirstSendFlower = "免费";
    public static readonly string FinalFirstHaveSendFlower = "已送完";
    public static readonly string PlayerinfoSignScuess = "签名更改成功";
    public static readonly string PlayerinfoSignfail = "请确认签名是否有非法字符";
    /// <summary>
    /// The four-character limit is only stated in this message. Nothing in this class checks it, so
    /// the message and whatever check shows it have to be changed together.
    /// </summary>
    public static readonly string RuneSignName = "不能为空或含有非法字符或超过四个字";
    public static readonly string PlayerinfoSignAbn = "返回异常数据";

    public static readonly string RankDWNowLab = "本日最佳";
    public static readonly string RankDWHistoryLab = "历史最佳";
    public static readonly string RankDWData = "段位";

    public static readonly string RankJSPWNowLab = "本日最大击败";
    public static readonly string RankJSPWHistoryLab = "历史最大击败";
    public static readonly string RankJSDataLab = "击败数";

    public static readonly string RankLengthNowLab = "本日单次最长";
    public static readonly string RankLengthHistoryLab = "历史单次最长";
    public static readonly string RankLengthDataLab = "单次最长";

    public static readonly string RankPopularNowLab = "本日获得鲜花";
    public static readonly string RankPopularHistoryLab = "历史获得鲜花";
    public static readonly string RankPopularDataLab = "获得鲜花数";

    public static readonly string RankRuneHisTory = "装配符文";
    public static readonly string RankRuneDes = "装配符文等级";
    public static readonly string RankNoRankLab = "未上榜";

    public static readonly string TipsBusy = "你说话太快了。";
    public static readonly string TipsNoLab = "请输入文字";
    /// <summary>
    /// The 30-character limit in this message works the same way: it is text only and must agree
    /// with whatever length check leads to it being shown.
    /// </summary>
    public static readonly string TipsCanLab = "最多输入30个字";
    public static readonly string TipsNOSendPersonLab = "亲,给空气聊天吗";



    public static readonly string OneKeyGZ = "关注成功";
    public static readonly string GZQues1 = "对方好友已满";
    public static readonly string GZQues2 = "对方禁止任何人关注他";
    public static readonly string All = "全部";
    public static readonly string Girl = "女";
    public static readonly string boy = "男";
    /// <summary>
    /// SearchQue1 holds the same text as TipsNoLab, but they are separate fields that can be
    /// changed independently.
    /// </summary>
    public static readonly string SearchQue1 = "请输入文字";
    public static readonly string SearchQue2 = "请查询他人";
    public static readonly string NoPlayer = "未查询到相关结果";
    public static readonly string OnLine = "在线";
    public static readonly string OffLine = "离线";
    public static readonly string Fighting = "游戏中";
    public static readonly string Guanzhu = "关注";

    public static readonly string HaveGuanzhi = "已关注";
    public static readonly string PlayerNoOnLine = "对方不在线";

    public static readonly string ShopPreCD = "穿戴";
    public static readonly string ShopPreXX = "卸下";
    public static readonly string ShopPreUp = "升级";
    public static readonly string ShopPreWJS = "未解锁";
    public static readonly string ShopPreHD = "获得";
    public static readonly string ShopPreDH = "兑换";
    public static readonly string ShopPreHave = "已获得";

    public static readonly string ShopFullRank = "已满级";
    public static readonly string ShopNoRankGood = "非升级装饰";
    public static readonly string ShopNoAllSp = "没有更多的万能碎片";
    public static readonly string ShopOutAllSp = "超出最多使用数量";
    /// <summary>
    /// The underscore marks where a number goes. Replacing "_" with "5" gives "(最多使用5个)".
    /// </summary>
    public static readonly string UsingMax = "(最多使用_个)";

    public static readonly string ShopZero = "已经是最低的";
    public static readonly string ShopNoSp = "碎片不足,在宝箱可以获取";
    public static readonly string RuneNoEssence = "碎片精华不足";
    public static readonly string AllCanSp = "300000";
    public static readonly string ThreeRankLab = "技能提升";
    public static readonly string FiveRankLab = "外形升级";
    public static readonly string OneLabNoSKill = "获得装饰";
    public static readonly string OneLabHaveSKill = "获得皮肤技能";
    public static readonly string WareHouseMonthVip = "月卡用户专享";
    public static readonly string WareHouseLongVip = "至尊卡用户专享";

    public static readonly string NoKey = "钥匙不足，参加对战获取MVP或完成日常任务可以获得钥匙!";
    public static readonly string SendFlowerSucees = "送花成功";
    public static readonly string Get = "获取";

    public static readonly string DayProgress = "今日进度";
    public static readonly string DayFinish = "本日已用尽";

    public static readonly string WeekProgress = "本周进度";
    /// <summary>
    /// WeekProgress2 is WeekProgress with two trailing spaces. The two are distinct strings, so
    /// choosing between them changes the spacing before whatever follows.
    /// </summary>
    public static readonly string WeekProgress2 = "本周进度  ";
    public static readonly string WeekFinish = "本周已用尽";

    public static readonly string NoResoures = "水晶不足";
    public static readonly string NoMoney = "金币不足，去进行几场战斗吧~";
    public static readonly string EveryDayTips = "今日次数已用完";
    public static readonly string EveryWeekTips = "本周次数已用完";


    public static readonly string Busy = "您的操作太频繁";
    public static readonly string SetGameMax = "关闭";
    public static readonly string SetGameMin = "开启";
    public static readonly string SetGameVoiceWifi = "仅WIFI开启";

    /// <summary>
    /// Quality, Shadow and Joystick each number their options from 1. Shadow1 to Shadow3 have a
    /// space between their two characters, like Free above.
    /// </summary>
    public static readonly string Quality1 = "低";
    public static readonly string Quality2 = "中";
    public static readonly string Quality3 = "高";

    public static readonly string Shadow1 = "自 己";
    public static readonly string Shadow2 = "所 有";
    public static readonly string Shadow3 = "关 闭";

    public static readonly string Joystick1 = "固定摇杆";
    public static readonly string Joystick2 = "自由摇杆";


    public static readonly string Left = "左";
    public static readonly string Right = "右";

    public static readonly string Chat1 = "所有人";
    public static readonly string Chat2 = "互相关注";

    public static readonly string Friend1 = "禁止任何人";
    public static readonly string Friend2 = "不禁止";

    public static readonly string Invite2 = "屏蔽所有";
    public static readonly string Invite3 = "不屏蔽";
    /// <summary>
    /// {0} is a composite-format slot. string.Format(TextData.LimiteOver, 3) yields "您的排名是第3名".
    /// </summary>
    public static readonly string LimiteOver = "您的排名是第{0}名";

    public static readonly string NotEnoughSp = "不足以兑换";
    public static readonly string ExchangeSucess = "兑换成功";
    public static readonly string NotExchangeSp = "没有可兑换碎片";
    public static readonly string PopShopGetFirst = "恭喜获得新装扮";
    public static readonly string PopShopGetUp = "恭喜装扮升级";
    public static readonly string CreateError = "创建失败";

    public static readonly string Month = "月";
    public static readonly string Day = "日";
    public static readonly string Hour = "时";
    public static readonly string Minute = "分";

    public static readonly string VipNameChangeColor = "专属名称变色";
    public static readonly string VipChatChangeColor = "聊天文字变色";

    public static readonly string NotFoundPlayer = "没有查询到相关人员";
    public static readonly string SecondRankSpr = "js_paiming";
    public static readonly string SecondRankLab = "排  名";
    public static readonly string SecondKillSpr = "js_jisha";
    public static readonly string SecondKillLab = "击  杀";
    public static readonly string SecondLengthSpr = "js_changdu";
    public static readonly string SecondLengthLab = "长  度";
    public static readonly string SecondDamageSpr = "js_shanghai";
    public static readonly string SecondDamageLab = "伤  害";
    public static readonly string SecondKillAndDeathLab = "击杀/死亡";
    public static readonly string SecondDamageAndStrckLab = "建筑物/伤害";
    
    public static readonly string Victory = "胜利";
    public static readonly string Lose = "失败";

    public static readonly string AddSucessful = "添加成功";
    public static readonly string AddError1 = "对方好友列表满了";
    public static readonly string AddError2 = "禁止任何人加好友";
    public static readonly string Kill2 = "击杀";
    /// <summary>
    /// Waiting1 to Waiting3 differ only in their trailing dots: three, two and one.
    /// </summary>
    public static readonly string Waiting1 = "请稍等...";
    public static readonly string Waiting2 = "请稍等..";
    public static readonly string Waiting3 = "请稍等.";
    /// <summary>
    /// Each of these holds one | and no {0}. Splitting on | gives two parts with the item text
    /// going between them. For example, GoldBuy splits into "是否要以金币" and "购买", and DuiHuan splits
    /// into "是否要以" and "碎片兑换".
    /// </summary>
    public static readonly string DuiHuan = "是否要以|碎片兑换";
    public static readonly string GoldBuy = "是否要以金币|购买";
    public static readonly string RmbBuy = "是否要以点券|购买";
    public static readonly string LoveBuy = "是否要以爱心|购买";
    public static readonly string And = "和";


    /// <summary>
    /// These use {0} for the amount. string.Format(ChongZhiTips, 60) yields "充值60点卷".
    /// </summary>
    public static readonly string ChongZhiTips = "充值{0}点卷";
    public static readonly string ChongZhiMoreGetTips = "额外奖励{0}点卷";
    public static readonly string ChongZhiFirstTips = "首冲奖励{0}点卷";

    /// <summary>
    /// The | falls after the \n, so splitting gives "首冲奖励\n" and "点券". The line break stays with
    /// the first part, and the inserted amount starts the second line.
    /// </summary>
    public static readonly string ChongZhiFirstTips2 ="首冲奖励\n|点券";
    public static readonly string ChongZhiMoreGetTips2 = "额外奖励\n|点券";
    public static readonly string RMB = "点券";
    public static readonly string Glod = "金币";
    public static readonly string Cry = "水晶";
    public static readonly string Essence = "精华";

    /// <summary>
    /// As in BeKillName, the x is a literal mark with no format slot. Replace("x", "5") yields
    /// "吸收能量 + 5", since the text contains no other lowercase x.
    /// </summary>
    public static readonly string SuckBlood = "吸收能量 + x";
    public static readonly string SignIn = "日常签到";
    public static readonly string SignInHYD = "日常活跃";
    public static readonly string SignInGrowUp = "成长任务";

    public static readonly string JoinIn = "加入";
    public static readonly string Back = "返回";
    public static readonly string BattleOver = "战斗已结束!";
    /// <summary>
    /// The underscore in DeleBoxOne and DeleBoxTwo marks a value the caller inserts. DeleBoxThree
    /// instead wraps its whole text in a colour tag.
    /// </summary>
    public static readonly string DeleBoxOne = "您确定摧毁_宝箱吗?";
    public static readonly string DeleBoxTwo = "今日剩余_次机会";
    public static readonly string DeleBoxThree = "[F81414FF]摧毁后无法恢复[-]";
    public static readonly string DeleBoxNo = "今日摧毁宝箱数量达到上限";

    //飘字
    public static readonly string TipNoSpeed =  "宝宝有点小，宝宝没加速";
    public static readonly string TipNoBullet = "子弹数量不足，吃食物加子弹";

    //资源类型
    public static readonly string Asset_Prefab = ".prefab";
    public static readonly string Asset_Png = ".png";
    public static readonly string Asset_Txt = ".txt";
    public static readonly string Asset_Jpg = ".jpg";
    public static readonly string Asset_Tga = ".tga";
    public static readonly string Asset_Asset = ".asset";
    public static readonly string Asset_Ogg = ".ogg";
    public static readonly string Asset_Mp3 = ".mp3";
    public static readonly string Asset_Shader = ".shader";

    //公告
    public static readonly string QQ = "000000000";
    public static readonly string BB = "1.01";

    /// <summary>
    /// The pieces joined by + get no separator between them, so every line break comes from the \n
    /// at the end of a piece. The leading spaces inside each piece set the indent of each shown
    /// line.
    /// </summary>
    public static readonly string GG = "\n    欢迎各位玩家的到来！缘分让我们相聚^_^！ 希望《萌蛇联盟》可以为大家留下美好的游戏回忆\n" +
                       "  本次测试主要内容：\n" +
                       "    1.自由模式、对战模式3V3和5V5；\n" +
                       "    2.成长任务开放，达成目标可以得到更多奖励；\n" +
                       "    3.符文开放，搭配符文可以增强你的实力；\n" +
                       "    4.优化商店，你现在有更多的途径来获得装扮；\n" +
                       "    5.各种日常签到、聊天、好友、奖励等功能。\n" +
                       "    测试说明：当前版本为删档测试版，不代表游戏最终品质，体验过程中可能会遇到登录失败、连接中断、服务器关闭、数据丢失等异常情况；游戏内容也可能会根据实际测试情况进行调整，最终更新内容以游戏内为准，请各位蛇蛇们谅解。\n" +
                       "    本次删档测试时间为：2018年7月24日10点-2018年7月31日。祝各位蛇蛇们能在游戏中获得最愉快的体验！(▽)\n\n                              《萌蛇联盟》团队";

    /// <summary>
    /// The first piece ends with \n, which is the only thing separating rule 2 from rule 3.
    /// Removing it would run those two rules together on one line.
    /// </summary>
    public static readonly string EatDes = "1 一局只有一条命!死亡即出局.\n2 尽量活到最后,活的时间越长久奖励越好.\n" +
                                           "3 在安全区外会持续缩短长度.\n4 场景中随机刷新道具.";
}
