/*
 * Keeps the local player's profile in one singleton, with private fields that have defaults and
 * are each read and written through a property. Most setters just store the value, and two do
 * more. Setting VipLv calls MenuViewProxy.Instance.ChangePlayerVip when that instance exists.
 * Setting Level reports the new level to AndroidPlatform under some conditions and raises
 * LivChange whenever the level really changes. Grade names and grade numbers are not stored here;
 * they are looked up in BeltManager on each call.
 */
using UnityEngine;
using FrameBase;
using System.Collections.Generic;

namespace FrameBase
{
    public class PlayerInfoManager : Singleton<PlayerInfoManager>
    {
        #region 私有变量
        /// <summary>
        /// 玩家名称
        /// </summary>
        string _name = "XIaoQ";
        /// <summary>
        /// 玩家用户ID（充值验证用）
        /// </summary>
        string _userID = string.Empty;
        /// <summary>
        /// 玩家角色ID
        /// </summary>
        string _roleId = string.Empty;
        /// <summary>
        /// 玩家头像ID
        /// </summary>
        string _face = string.Empty;
        /// <summary>
        /// 玩家头像框
        /// </summary>
        string _frame;
        /// <summary>
        /// 玩家性别
        /// </summary>
        int _sex = 0;
        /// <summary>
        /// 玩家等级
        /// </summary>
        int _level = 1;
        /// <summary>
        /// 玩家战阶分数
        /// </summary>
        int _playerGradeScore = 1000;
        /// <summary>
        /// 玩家排名最高战阶分数	
        /// </summary>
        int bestGradeScore = 1000;
        /// <summary>
        /// 玩家积分
        /// </summary>
        float _money = 0;
        /// <summary>
        /// 玩家钻石
        /// </summary>
        float _diamond = 0;
        /// <summary>
        /// 玩家晶核
        /// </summary>
        float _crystal = 0;
        /// <summary>
        /// 玩家精华
        /// </summary>
        float _essence = 0;
        /// <summary>
        /// 玩家爱心
        /// </summary>
        float _love = 0;
        /// <summary>
        /// 玩家vip等级
        /// </summary>
        int _vipLV = 0;
        /// <summary>
        /// 玩家交互摇一摇开关
        /// </summary>
        bool _canShake = false;
        /// <summary>
        /// 个性签名
        /// </summary>
        string _sign = string.Empty;
        /// <summary>
        /// 所在区域
        /// </summary>
        string _area = "保定";
        /// <summary>
        /// 玩家经验
        /// </summary>
        int _exp = 0;
        /// <summary>
        /// 玩家VIP等级
        /// </summary>
        int _vip = 0;
        /// <summary>
        /// 新邮件总数
        /// </summary>
        int _newMailNum = 0;
        /// <summary>
        /// 是否是新玩家
        /// </summary>
        bool _isNew = false;
        /// <summary>
        /// 修改名字次数
        /// </summary>
        int _changename = 0;
        /// <summary>
        /// 是否接受推送
        /// </summary>
        bool _gameTuiSong = false;
        /// <summary>
        /// 接受邀请提醒
        /// </summary>
        bool _addFriendsNotice = false;
        /// <summary>
        /// 是否有请求添加
        /// </summary>
        int _isnewFriends = 0;
        /// <summary>
        /// 是否接受邀请
        /// </summary>
        int _gameFriends = 0;
        /// <summary>
        /// 是否允许组队
        /// </summary>
        int _team = 0;
        /// <summary>
        /// 是否允许私聊
        /// </summary>
        int _chat = 0;
        /// <summary>
        /// 玩家霸气
        /// </summary>
        bool _isTongGao = true;
        /// <summary>
        /// 每日送爱心
        /// </summary>
        int _lovetoday = 0;
        /// <summary>
        /// 总的爱心
        /// </summary>
        int _lovetotal = 0;

        /// <summary>
        /// Set to true by the Level setter whenever the assigned level differs from the stored one;
        /// nothing in this class sets it back to false.
        /// </summary>
        public bool LivChange = false;

        string _snakeSkin = string.Empty; //蛇皮

        /// <summary>
        /// DieFoodID returns this default string until something assigns it.
        /// </summary>
        string _dieFood = "201";

        /// <summary>
        /// 好友列表
        /// </summary>
        public List<string> myFriend;
        #endregion
        #region 公共属性
        /// <summary>
        /// 等级
        /// </summary>
        public int VipLv
        {
            // Independent of Vip: this property and Vip back separate fields, so setting one
            // leaves the other unchanged.
            get { return _vipLV; }
            set
            {
                // Stored before the notification, so the proxy sees the new level if it reads
                // VipLv.
                _vipLV = value;
                // With no menu proxy alive the value is still stored; only the notification is
                // skipped.
                if (MenuViewProxy.Instance != null)
                {
                    MenuViewProxy.Instance.ChangePlayerVip();
                }
            }
        }
        /// <summary>
        /// 摇一摇
        /// </summary>
        public bool CanShake
        {
            get { return _canShake; }
            set
            {
                _canShake = value;
            }
        }
        public int Lovetoday
        {
            // Lovetoday and Lovetotal are plain int counters, while Love is a float, and nothing
            // here keeps the three in step.
            get { return _lovetoday; }
            set
            {
                _lovetoday = value;
            }
        }
        public int Lovetotal
        {
            get { return _lovetotal; }
            set
            {
                _lovetotal = value;
            }
        }
        public string DieFoodID
        {
            get { return _dieFood; }
            set { _dieFood = value; }
        }
        /// <summary>
        /// 队伍
        /// </summary>
        public int SetTeam
        {
            // SetTeam, SetChat and SetGameFriends hold ints rather than bools; they start at 0 and
            // are stored as given, with no range check.
            get { return _team; }
            set { _team = value; }
        }
        /// <summary>
        /// 聊天
        /// </summary>
        public int SetChat
        {
            get { return _chat; }
            set { _chat = value; }
        }
        public int SetGameFriends
        {
            get { return _gameFriends; }
            set { _gameFriends = value; }
        }
        /// <summary>
        /// 玩家经验
        /// </summary>
        public int Exp
        {
            get { return _exp; }
            set
            {
                _exp = value;
            }
        }
        /// <summary>
        /// 所在区域
        /// </summary>
        public string Area
        {
            // Defaults to a fixed place name until assigned.
            get { return _area; }
            set { _area = value; }
        }
        /// <summary>
        /// 个性签名
        /// </summary>
        public string Sign
        {
            get { return _sign; }
            set { _sign = value; }
        }

        /// <summary>
        /// 后宫霸气
        /// </summary>
        public bool IsTongGao
        {
            // Starts true, unlike the other boolean fields here, which start false.
            get { return _isTongGao; }
            set { _isTongGao = value; }
        }
        /// <summary>
        /// 玩家名称
        /// </summary>
        public string Name
        {
            // Returns the non-empty default until a real name is assigned; the Level setter reads
            // this through Instance when it reports.
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 玩家头像
        /// </summary>
        public string Face
        {
            get { return _face; }
            set { _face = value; }
        }
        /// <summary>
        /// 头像框
        /// </summary>
        public string Frame
        {
            // Unlike Face and Sign, the frame field has no initializer, so this returns null until
            // assigned.
            get { return _frame; }
            set { _frame = value; }
        }

        /// <summary>
        /// 玩家性别
        /// </summary>
        public int Sex
        {
            get { return _sex; }
            set { _sex = value; }
        }

        /// <summary>
        /// 等级
        /// </summary>
        public int Level
        {
            get { return _level; }
            set
            {
                // Reports only on a real change to a level above 1 outside the first login: going
                // from 1 to 2 with FirtLogin false reports, going from 3 to 1 does not, and
                // setting 2 again over 2 does neither.
                if (_level != value&&value>1 && !GameConfig.FirtLogin)
                {
                    // Reads RoleId, Name and Money through Instance rather than this object and
                    // passes the new level as text; the int cast truncates Money toward zero, so
                    // 99.9 is sent as 99.
                    AndroidPlatform._intance.SetExtraData(4, PlayerInfoManager.Instance.RoleId, PlayerInfoManager.Instance.Name, value.ToString(), GameConfig.serverID, "官方服务器", string.Empty, (int)PlayerInfoManager.Instance.Money);
                }
                // Checked before the assignment below, because afterwards _level already equals
                // value and no change could be seen.
                if (_level != value)
                {
                    LivChange = true;
                }
            
                    // Stored in every case, including values of 1 or less and values equal to the
                    // current one.
                    _level = value;
            }
        }
        /// <summary>
        /// 积分
        /// </summary>
        public float Money
        {
            // Currencies are floats; their setters accept any value, negatives included, with no
            // clamping and no notification.
            get { return _money; }
            set
            {                             
                _money = value;               
            }
        }
        /// <summary>
        /// 水晶
        /// </summary>
        public float Crystal
        {
            get { return _crystal; }
            set
            {
                _crystal = value;
            }
        }
        /// <summary>
        /// 精华币
        /// </summary>
        public float Essence
        {
            get { return _essence; }
            set
            {
                _essence = value;
            }
        }
        /// <summary>
        /// 话费券
        /// </summary>
        public float Diamond
        {
            get { return _diamond; }
            set
            {
                _diamond = value;
            }
        }
        public float Love
        {
            get { return _love; }
            set
            {
                _love = value;
            }
        }
        /// <summary>
        /// 玩家VIP等级
        /// </summary>
        public int Vip
        {
            // Setting Vip does not notify the menu proxy; only VipLv does.
            get { return _vip; }
            set
            {
                _vip = value;
            }
        }
        /// <summary>
        /// 排名最高战阶分数
        /// </summary>
        public int BestGradeScore
        {
            // Not updated from PlayerGradeScore; both start at 1000 and change only when assigned
            // directly.
            get { return bestGradeScore; }
            set { bestGradeScore = value; }
        }
        /// <summary>
        /// 玩家战阶分数
        /// </summary>
        public int PlayerGradeScore
        {
            // PlayerGrade and PlayerGradeName take a number argument and do not read this score.
            get { return _playerGradeScore; }
            set { _playerGradeScore = value; }
        }
        /// <summary>
        /// 角色ID
        /// </summary>
        public string RoleId
        {
            // Starts empty, and the Level setter forwards whatever is here when it reports, so an
            // unset role ID is sent as an empty string.
            get { return _roleId; }
            set { _roleId = value; }
        }
        /// <summary>
        /// 账号ID（充值用）
        /// </summary>
        public string UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        /// <summary>
        /// 新邮件数量
        /// </summary>
        public int NewMailNum
        {
            get { return _newMailNum; }
            set { _newMailNum = value; }
        }
        /// <summary>
        /// 是否是新玩家
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        /// <summary>
        /// 接受推送
        /// </summary>
        public bool GameTuiSong
        {
            get { return _gameTuiSong; }
            set { _gameTuiSong = value; }
        }
        /// <summary>
        /// 接受邀请提醒
        /// </summary>
        public bool AddFriendsNotice
        {
            get { return _addFriendsNotice; }
            set { _addFriendsNotice = value; }
        }
        /// <summary>
        /// 是否有请求添加
        /// </summary>
        public int IsnewFriends
        {
            get { return _isnewFriends; }
            set { _isnewFriends = value; }
        }
        /// <summary>
        /// 修改名字次数
        /// </summary>
        public int Changename
        {
            get { return _changename; }
            set { _changename = value; }
        }

        public string SnakeSkin
        {
            get { return _snakeSkin; }
            set { _snakeSkin = value; }
        }
        #endregion
        #region 重载函数
        /// <summary>
        /// 查询战阶名称
        /// </summary>
        /// <param name="number">id</param>
        /// <returns>战阶名称</returns>
        public string PlayerGradeName(int number)
        {
            // Delegates each call to the BeltManager singleton, so the name reflects that data at
            // call time; nothing is cached here.
            return Singleton<BeltManager>.Instance.GetGradeName(number);
        }
        /// <summary>
        /// 查询战阶段位
        /// </summary>
        /// <param name="number">ID</param>
        /// <returns>返回ID</returns>
        public int PlayerGrade(int number)
        {
            // int.Parse throws FormatException when BeltManager returns text that is not an
            // integer and ArgumentNullException when it returns null; no fallback value is used.
            return int.Parse(Singleton<BeltManager>.Instance.GetGrade(number));
        }
        public void OnChangedName()
        {
        }
        private void ChangePlayerName(object NewName)
        {
        }

        #endregion
    }
}
