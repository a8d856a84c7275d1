/*
 * Moves network traffic between the game sockets and the main thread, with one GameSocket per
 * GameSocketType. CreateConnect gives each socket three callbacks: AddMsg, ConnectStateDelegate
 * and DisConnectStateDelegate. Each callback only appends to a lock-guarded list, and the source
 * comments say these callbacks fire on worker threads. Update, on the main thread, copies each
 * list into a temp list under its lock, then processes the copy outside it. Messages go to
 * handlers registered per command id, connection states become EventManager events, and errors
 * open a notice popup. The popup's confirm button either returns to MainScene or closes everything
 * and goes to login.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using FrameBase;

/// <summary>
/// Socket状态
/// </summary>
public class ConnectStateMsg
{
    /// <summary>
    /// Which socket reported the state change.
    /// </summary>
    public GameSocketType _socketType;

    /// <summary>
    /// Update reacts only to Connected and Disconnected, so any other state is read and dropped.
    /// </summary>
    public ConnectionState _connectState;
}

/// <summary>
/// 网络错误消息类型
/// </summary>
public class NetErrorStateMsg
{
    /// <summary>
    /// A value of GameSocketType.None sends OnClick straight to the full reset and login scene.
    /// </summary>
    public GameSocketType _socketType;

    /// <summary>
    /// OnLoad maps this reason to the popup text.
    /// </summary>
    public DisconnectReason _disConnectState;
}

public class CommunicationCenter
{
    /// <summary>
    /// 两种Socket，战场和非战场
    /// </summary>
    private GameSocket _newSocket;
    private GameSocket _newFightSocket;

    private string SERVER_ADDRESS = "192.168.1.44";
    private string SERVER_PORT = "11001";

    /// <summary>
    /// Lazily created by the Instance getter.
    /// </summary>
    private static CommunicationCenter _instance;

    //SocketConnection的数据
    private Dictionary<GameSocketType, GameSocket> _socketMap = new Dictionary<GameSocketType, GameSocket>();

    //以下是多线程通信时候的队列，工作线程中的回调函数增加入队列，主线程执行之后出队列
    private object sysLock;
    /// <summary>
    /// Filled by ConnectStateDelegate under sysLock. Update copies it into sysTempList and clears
    /// it, so events are dispatched without holding the lock while callbacks keep appending.
    /// </summary>
    private List<ConnectStateMsg> sysList = new List<ConnectStateMsg>();
    private List<ConnectStateMsg> sysTempList = new List<ConnectStateMsg>();

    private object errorLock;
    /// <summary>
    /// Same copy-and-clear pattern as sysList, guarded by errorLock and filled by
    /// DisConnectStateDelegate.
    /// </summary>
    private List<NetErrorStateMsg> errorList = new List<NetErrorStateMsg>();
    private List<NetErrorStateMsg> errorTempList = new List<NetErrorStateMsg>();

    private object msgLock;
    /// <summary>
    /// AddMsg and Update both lock on this list object itself, not on msgLock. The two stay
    /// consistent only while both use the same lock object.
    /// </summary>
    private List<MessageObject> msgList = new List<MessageObject>();
    private List<MessageObject> msgTempList = new List<MessageObject>();

    /// <summary>
    /// 收到消息后该向谁分发
    /// </summary>
    private Dictionary<int, List<IMessageHandler>> RegistMessage = new Dictionary<int, List<IMessageHandler>>();
    /// <summary>
    /// The lock objects are created here so they exist before any socket can invoke a callback.
    /// </summary>
    public CommunicationCenter()
    {
        sysLock = new object();
        errorLock = new object();
        msgLock = new object();
    }

    public static CommunicationCenter Instance
    {
        get
        {
            // The first access creates the instance, and later accesses return that same object.
            _instance = _instance ?? new CommunicationCenter();
            return _instance;
        }
    }

    /// <summary>
    /// 尝试链接
    /// </summary>
    public void CreateConnect(GameSocketType type, string ip, string port)
    {
        // An existing socket for this type is reused and reconnected, so calling twice with the
        // same type never creates a second GameSocket.
        if (_socketMap.ContainsKey(type))
        {
            _socketMap[type].TryConnect(ip, port, type);
        }
        else
        {
            // The three callbacks are what let this socket's traffic and state changes reach
            // Update's lists.
            GameSocket newSocket = new GameSocket(AddMsg, type, ConnectStateDelegate, DisConnectStateDelegate);
            newSocket.TryConnect(ip, port, type);
            _socketMap.Add(type, newSocket);
        }
    }

    /// <summary>
    /// The state is only queued here; it is dispatched on the next Update.
    /// </summary>
    public void ConnectStateDelegate(ConnectStateMsg state)
    {
        lock (sysLock)
        {
            sysList.Add(state);
        }
    }

    public void DisConnectStateDelegate(NetErrorStateMsg state)
    {
        lock (errorLock)
        {
            errorList.Add(state);
        }
    }

    /// <summary>
    /// This always touches the Room socket, whatever fight is, and the indexer throws
    /// KeyNotFoundException if no Room socket was created. It records the receive time and clears
    /// the long-time flag for the socket's heartbeat logic.
    /// </summary>
    public void UpdateHeartMsg(bool fight = false)
    {
        GameSocket gameSocket = _socketMap[GameSocketType.Room];

        gameSocket.ReceiveHeartTime = UnityEngine.Time.realtimeSinceStartup;

        gameSocket.RecodeHeartTime = true;

        gameSocket.CheckSocketLongTime = false;
    }

    /// <summary>
    /// Both entries are removed from the map, even when they are null, so a later CreateConnect
    /// builds fresh sockets.
    /// </summary>
    public void CloseAllConnection()
    {
        if (_socketMap.ContainsKey(GameSocketType.Room))
        {
            GameSocket gameSocket = _socketMap[GameSocketType.Room];

            if (gameSocket != null)
            {
                gameSocket.Close();
            }

            _socketMap.Remove(GameSocketType.Room);
        }

        if (_socketMap.ContainsKey(GameSocketType.Fight))
        {
            GameSocket gameSocket = _socketMap[GameSocketType.Fight];

            if (gameSocket != null)
            {
                gameSocket.Close();
            }

            _socketMap.Remove(GameSocketType.Fight);
        }
    }

    /// <summary>
    /// Only the Fight socket is closed, and the Room connection is left as it is.
    /// </summary>
    public void CloseFightConnection()
    {
        if (_socketMap.ContainsKey(GameSocketType.Fight))
        {
            GameSocket gameSocket = _socketMap[GameSocketType.Fight];

            if (gameSocket != null)
            {
                gameSocket.Close();
            }

            _socketMap.Remove(GameSocketType.Fight);
        }
    }

    /// <summary>
    /// 注册对消息感兴趣的消息处理接口
    /// </summary>
    public void RegistMessageHandler(int messageID, IMessageHandler handler)
    {
        // The list is created the first time an id is registered. The same handler added twice is
        // called twice per message.
        if (!RegistMessage.ContainsKey(messageID))
        {
            RegistMessage.Add(messageID, new List<IMessageHandler>());
        }

        RegistMessage[messageID].Add(handler);
    }


    /// <summary>
    /// Passing a null handler drops every handler for the id, and an unknown id is a no-op.
    /// </summary>
    public void UnRegistMessageHandler(int messageID, IMessageHandler handler = null)
    {
        if (RegistMessage.ContainsKey(messageID))
        {
            if (handler == null)
            {
                RegistMessage.Remove(messageID);
            }
            else
            {
                RegistMessage[messageID].Remove(handler);
            }

        }
    }

    /// <summary>
    /// Invoked by the socket's receive path, and the message is dispatched on a later Update.
    /// </summary>
    public void AddMsg(MessageObject data)
    {
        lock (msgList)
        {
            msgList.Add(data);
        }
    }

    /// <summary>
    /// 将收到的消息分发给感兴趣的人
    /// </summary>
    private void NewDispachHandler(MessageObject data)
    {
        // Messages with no registered handler are logged and discarded. Otherwise each handler
        // receives the payload and the id, in registration order.
        int id = data.CmdID;
        if (!RegistMessage.ContainsKey(id))
        {
            GameDebug.Log("不存在" + id);
            return;
        }

        List<IMessageHandler> list = RegistMessage[id];
        for (int i = 0; i < list.Count; i++)
        {
            list[i].HandleMessage(data.Obj, id);
        }
    }

    /// <summary>
    /// 向服务器发送消息
    /// </summary>
    public void SendMessage(MessageObject data, bool fight = false)
    {
        // A null message, a null payload or a missing socket all drop the send silently.
        // fight=true selects the Fight socket, otherwise the Room socket is used.
        if (data == null)
        {
            return;
        }

        if (data.Obj != null)
        {
            if (fight)
            {
                if (_socketMap.ContainsKey(GameSocketType.Fight))
                {
                    _socketMap[GameSocketType.Fight].SendMessage(data);
                }
            }
            else
            {
                if (_socketMap.ContainsKey(GameSocketType.Room))
                {
                    _socketMap[GameSocketType.Room].SendMessage(data);
                }
            }
        }
    }

    public void Update()
    {
        // Count is read without the lock as a cheap check. A message added just after this check
        // is picked up on the next frame.
        if (msgList.Count > 0)
        {
            lock (msgList)
            {
                msgTempList.Clear();

                msgTempList.AddRange(msgList);

                msgList.Clear();
            }

            int count = msgTempList.Count;
            for (int i = 0; i < count; i++)
            {
                // Handlers run after the lock is released, so the socket thread is never blocked
                // while game code handles a message.
                NewDispachHandler(msgTempList[i]);
            }
        }

        if (_socketMap.ContainsKey(GameSocketType.Room))
        {
            // The heartbeat is ticked every frame, but only for the Room socket.
            _socketMap[GameSocketType.Room].UpdateHeart();
        }


        if (sysList.Count > 0)
        {
            lock (sysLock)
            {
                sysTempList.Clear();
                sysTempList.AddRange(sysList);
                sysList.Clear();
            }

            int count = sysTempList.Count;

            for (int i = 0; i < count; i++)
            {
                ConnectStateMsg curMsg = sysTempList[i];
                // Both cases raise the same event and pass the state as its argument, so listeners
                // tell them apart by that value.
                switch (curMsg._connectState)
                {
                    case ConnectionState.Connected:
                        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.System_Action_ConnectState, curMsg._connectState);
                        break;
                    //连接断开
                    case ConnectionState.Disconnected:
                        {
                            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.System_Action_ConnectState, curMsg._connectState);
                        }
                        break;
                }
            }
        }

        if (errorList.Count > 0)
        {
            lock (errorLock)
            {
                errorTempList.Clear();

                errorTempList.AddRange(errorList);

                errorList.Clear();
            }

            int count = errorTempList.Count;
            for (int i = 0; i < count; i++)
            {
                // Each queued error goes through HandleError, which stores it and opens the notice
                // popup.
                HandleError(errorTempList[i]);
            }
        }
    }

    public void SetSendHeart()
    {
        if (_socketMap.ContainsKey(GameSocketType.Room))
        {
            // Heartbeat sending for the Room socket; SetSendBattleHeart does the same for the
            // Fight socket.
            _socketMap[GameSocketType.Room].SetSendHeart();
        }
    }

    public void SetSendBattleHeart()
    {
        if (_socketMap.ContainsKey(GameSocketType.Fight))
        {
            _socketMap[GameSocketType.Fight].SetSendHeart();
        }
    }

    /// <summary>
    /// Set by HandleError and read later by OnLoad and OnClick, which run after the popup has
    /// loaded or been clicked.
    /// </summary>
    private NetErrorStateMsg _CurErrorMsg;
    public void HandleError(NetErrorStateMsg error)
    {
        _CurErrorMsg = error;

        // OnLoad is invoked once the notice UI is ready.
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad);
    }

    private void OnLoad(UIInfo info)
    {
        NoticeProxy _NoticeSkin = info.m_ViewBaseProxy as NoticeProxy;

        string text = string.Empty;

        // Each text starts with a colour tag. Reasons not listed here leave the text empty.
        switch (_CurErrorMsg._disConnectState)
        {
            case DisconnectReason.NetworkError:
                {
                    text = "[5C5C5CFF]网络异常";
                    break;
                }
            case DisconnectReason.SendThread:
                {
                    text = "[5C5C5CFF]协议发送异常";
                    break;
                }
            case DisconnectReason.ServerDisconnected:
                {
                    text = "[5C5C5CFF]协议接收异常";
                    break;
                }
            case DisconnectReason.ClientDisconnected:
                {
                    text = "[5C5C5CFF]与服务器断开连接";
                    break;
                }
            case DisconnectReason.SendTimeOut:
                {
                    text = "[5C5C5CFF]协议发送超时";
                    break;
                }

        }

        // Sets the title, the body, the confirm callback and the button label. The other two
        // arguments are passed as null.
        _NoticeSkin.InitNoticeOne("连接错误提示", text, OnClick, "确定", null, null);
    }

    private void OnClick(object obj)
    {
        DisconnectReason petDisconnect = _CurErrorMsg._disConnectState;

        // With no specific socket, all connections close and the game returns to the login flow.
        if (_CurErrorMsg._socketType == GameSocketType.None)
        {
            Singleton<CamerManager>.Instance.SceneEffectManager.Init();

            CloseAllConnection();

            SingletonExtendMono<GameSceneManager>.Instance.EnterScene<LoginScene>("PreloadScene");
        }
        else
        {
            // If the Room socket is still connected, only the battle connection is dropped and the
            // player returns to the main scene. Otherwise the code falls back to the same full
            // reset as the None case.
            if (_socketMap.ContainsKey(GameSocketType.Room) && _socketMap[GameSocketType.Room].IsConnected())
            {
                CloseFightConnection();
                SingletonExtendMono<GameSceneManager>.Instance.EnterScene<MainScene>("MainScene");
            }
            else
            {
                Singleton<CamerManager>.Instance.SceneEffectManager.Init();

                CloseAllConnection();

                SingletonExtendMono<GameSceneManager>.Instance.EnterScene<LoginScene>("PreloadScene");
            }
        }
    }
}
