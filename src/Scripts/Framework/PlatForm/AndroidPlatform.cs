/*
 * Bridges the game to Android through AndroidJavaClass and AndroidJavaObject. Account, payment,
 * vibration, APK install and extra-data calls go to static methods of the game's Java bridge class
 * created in Awake. Exit, the location service and the clipboard go to the current UnityPlayer
 * activity, and local notifications go through a notificator object created on first use. Messages
 * from Java arrive as pipe-separated strings in HandleAndroidMessage, which routes them to
 * networking, analytics, events and scene changes. Awake must have run before any method that uses
 * platformJc.
 */
using UnityEngine;
using FrameBase;
using System.Collections.Generic;
using System.Text;
using Protocol;

/// <summary>
/// 安卓平台接口
/// </summary>
public class AndroidPlatform : MonoBehaviour,PlatformInterface
{
    /// <summary>
    /// Set in Awake to the most recently awakened instance.
    /// </summary>
    public static AndroidPlatform _intance;
    private AndroidJavaClass platformJc;
    /// <summary>
    /// Created lazily by the first method that needs the current activity, then reused.
    /// </summary>
    private AndroidJavaClass unityPlayerJc;
    private AndroidJavaObject broadcastReceiverJc;
    private long mPauseTime;
    private long mResumeTime;

    private void Awake()
    {
        platformJc = new AndroidJavaClass("com.tencent.ace.drabetra.snake.GameInvoke");
        _intance = this;
    }

    public void ClearNotificator()
    {
        // The notificator object is created once; if the class cannot be found, the error is
        // logged and nothing is cleared.
        if (broadcastReceiverJc == null)
        {
            try
            {
                broadcastReceiverJc = new AndroidJavaObject("com.tencent.ace.drabetra.snake.AndroidNotificator");
            }
            catch
            {

                Debug.LogError("AnroidNotificator class not Find");
                return;
            }
        }
        broadcastReceiverJc.CallStatic("ClearNotification");
        broadcastReceiverJc.CallStatic("ClearAlarmManger");
    }
    public void Notificator()
    {
        if (broadcastReceiverJc == null)
        {
            try
            {
                broadcastReceiverJc = new AndroidJavaObject("com.tencent.ace.drabetra.snake.AndroidNotificator");
            }
            catch
            {

                Debug.LogError("AnroidNotificator class not Find");
                return;
            }
        }
        // Existing notifications and alarms are cleared first, so each call replaces the whole
        // schedule.
        ClearNotificator();
        List<NoticeItem> noticeItem = Singleton<SendNoticeManager>.Instance.mDatas;
        int length = noticeItem.Count;
        NoticeItem item = null;
        string[] time = null;
        for (int i = 0; i < noticeItem.Count; i++)
        {
            item = noticeItem[i];
            if (item.Type == 1)
            {
                // Type 1 items hold a daily clock time as hour|minute; the delay is the number of
                // seconds until that time today, or tomorrow if it has passed. Example: at 21:00
                // with 20|30, today's time is past, so tomorrow's gives 84600 seconds.
                time = item.Time.Split('|');
                System.DateTime notice = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, int.Parse(time[0]), int.Parse(time[1]), 00);
                int interval = (int)(notice - System.DateTime.Now).TotalSeconds;
                if (interval <= 0)
                {
                    notice = notice.AddDays(1);
                    interval = (int)(notice - System.DateTime.Now).TotalSeconds;
                }
                broadcastReceiverJc.CallStatic("AddNotification", Application.productName, item.Title, item.Content, interval);
            }
            else
            {
                // Other types store the delay in seconds directly in the Time string.
                broadcastReceiverJc.CallStatic("AddNotification", Application.productName, item.Title, item.Content, int.Parse(item.Time));
            }
        }
        broadcastReceiverJc.CallStatic("ShowNotification");
    }

    /// <summary>
    /// 退出
    /// </summary>
    public void Exit()
    {
        if (unityPlayerJc == null)
        {
            unityPlayerJc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        }
        AndroidJavaObject jo = unityPlayerJc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("exit");
    }

    /// <summary>
    /// 开启服务
    /// </summary>
    public void StartLocation()
    {
        if (unityPlayerJc == null)
        {
            unityPlayerJc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        }
        AndroidJavaObject jo = unityPlayerJc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("startLocationService");
    }

    /// <summary>
    /// 停止服务
    /// </summary>
    void StopLocation()
    {
        if (unityPlayerJc == null)
        {
            unityPlayerJc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        }
        AndroidJavaObject jo = unityPlayerJc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("stopLocationService");
    }

    /// <summary>
    /// 登录
    /// </summary>
    public void Login()
    {
        platformJc.CallStatic("login");
    }
    /// <summary>
    /// 切换账号
    /// </summary>
    /// 
    public void Logout()
    {
        // Reports the current role with data type 5 before the Java logout runs; Money is cast to
        // int.
        SetExtraData(5, Singleton<PlayerInfoManager>.Instance.RoleId, Singleton<PlayerInfoManager>.Instance.Name, Singleton<PlayerInfoManager>.Instance.Level.ToString(), GameConfig.serverID, "官方服务器", string.Empty, (int)(Singleton<PlayerInfoManager>.Instance.Money));
        platformJc.CallStatic("logout");

    }
    /// <summary>
    /// 展示账户中心
    /// </summary>
    public void ShowAccountCenter()
    {
        platformJc.CallStatic("showAccountCenter");
    }
    /// <summary>
    /// 重启
    /// </summary>
    public void Restart()
    {
        AndroidJavaClass restartJc = new AndroidJavaClass("com.tencent.ace.drabetra.snake.Restart");
        AndroidJavaObject restartObj = restartJc.CallStatic<AndroidJavaObject>("getInstance");
        // Gets the Java restart helper's instance from getInstance and calls restart with 1000.
        restartObj.Call("restart", 1000);
    }
    /// <summary>
    /// 安装APK
    /// </summary>
    public void InstallApk(string installPath, string apkName)
    {
        if (unityPlayerJc == null)
        {
            unityPlayerJc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        }
        AndroidJavaObject jo = unityPlayerJc.GetStatic<AndroidJavaObject>("currentActivity");
        // Passes the activity and the full APK path, joined with a slash.
        platformJc.CallStatic("InstallApk", jo, installPath + "/" + apkName);
    }
    public void SaveText(string text)
    {
        if (unityPlayerJc == null)
        {
            unityPlayerJc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        }
        AndroidJavaObject jo = unityPlayerJc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("copyTextToClipboard", text);
    }

    /// <summary>
    /// 振动
    /// </summary>
    public void Vibrate()
    {
        platformJc.CallStatic("vibrate");
    }
    /// <summary>
    /// 设置sdk
    /// </summary>
    /// <param name="dataType"></param>
    /// <param name="roleId"></param>
    /// <param name="roleName"></param>
    /// <param name="roleLevel"></param>
    /// <param name="serverId"></param>
    /// <param name="serverName"></param>
    /// <param name="time"></param>
    /// <param name="moneyNum"></param>
    public void SetExtraData(int dataType, string roleId, string roleName, string roleLevel, string serverId, string serverName, string time, int moneyNum)
    {
        // The time string sent depends on dataType: above 1 it is GameManager.mNowTime; for 1 or
        // lower it is the current Unix time from TimeUtil.
        if (dataType > 1)
        {
            platformJc.CallStatic("setExtraData", dataType, roleId, roleName, roleLevel, serverId, serverName, GameManager.mNowTime.ToString(), moneyNum);
        }
        else
        {
            platformJc.CallStatic("setExtraData", dataType, roleId, roleName, roleLevel, serverId, serverName, TimeUtil.GetCurrentTimeUnix().ToString(), moneyNum);
        }
    }
    /// <summary>
    /// 处理安卓回调消息
    /// </summary>
    /// <param name="msg"></param>
    public void HandleAndroidMessage(string msg)
    {
        string[] temp = null;
        // A message containing '|' is split and its first field becomes the command; the remaining
        // fields stay in temp for the cases that read them.
        if (msg.Contains("|"))
        {
            temp = msg.Split('|');
        }
        if (temp!=null)
        {
            msg = temp[0];
        }
        
       switch (msg)
       {
           // Pause sends an empty CgRoleBackstage message with id 1054 only when a role id is set,
           // then ends the analytics session.
           case "Pause":
               if (Singleton<PlayerInfoManager>.Instance.RoleId!=null&&Singleton<PlayerInfoManager>.Instance.RoleId.Length>0)
               {
                   Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgRoleBackstage>(1054, false);
               }
               TalkingDataGA.OnEnd();
               break;
           // Resume restarts the heartbeat and the analytics session and, if a role id is set,
           // sends CgSyncTime with id 1050.
           case "Resume":
               CommunicationCenter.Instance.SetSendHeart();
               TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "0");
               if (Singleton<PlayerInfoManager>.Instance.RoleId != null && Singleton<PlayerInfoManager>.Instance.RoleId.Length > 0)
               {
                   Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgSyncTime>(1050, false);
               }
               break;
           // Login needs at least three fields: field 2 is parsed as a bool for account-center
           // support, and field 1 is passed with the version-check event.
           case "Login":
               GameConfig.isSupportAccountCenter = bool.Parse(temp[2]);
               Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_StartCheckVersion, temp[1]);
               break;
           // Logout reinitializes the scene effect manager and loads LoginScene through the scene
           // named PreloadScene.
           case "Logout":
               Singleton<CamerManager>.Instance.SceneEffectManager.Init();
               SingletonExtendMono<GameSceneManager>.Instance.EnterScene<LoginScene>("PreloadScene");
               break;
           // Location needs two fields; the location service is stopped once a result arrives, and
           // field 1 is broadcast.
           case "Location":
               StopLocation();
               Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_LocationInfo, temp[1]);
               break;
           default:
               break;
       }
    }

    /// <summary>
    /// 支付sdk
    /// </summary>
    public void Pay(PayData paydata, int curMoney, string serverId, string serverName, string roleID, string roleName, int roleLevel, int vip)
    {
        // Builds one pipe-separated string of 11 fields in this fixed order: product id, name,
        // description, price, current money, server id, server name, role id, role name, role
        // level and vip.
        StringBuilder data = new StringBuilder();
        data.Append(paydata.productid);
        data.Append("|");
        data.Append(paydata.productname);
        data.Append("|");
        data.Append(paydata.productDes);
        data.Append("|");
        data.Append(paydata.price);
        data.Append("|");
        data.Append(curMoney);
        data.Append("|");
        data.Append(serverId);
        data.Append("|");
        data.Append(serverName);
        data.Append("|");
        data.Append(roleID);
        data.Append("|");
        data.Append(roleName);
        data.Append("|");
        data.Append(roleLevel);
        data.Append("|");
        data.Append(vip);
        platformJc.CallStatic("pay", data.ToString());
    }
}
