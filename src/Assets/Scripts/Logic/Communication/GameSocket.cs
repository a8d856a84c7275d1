// TCP connection to a game server (lobby Room or battle Fight): connects and reads on a worker thread, writes on a send
// thread, and reports through CommunicationCenter's callbacks (which queue for the main thread).
// Frame, both ways: uint32 big-endian length of what follows, uint16 big-endian message id, protobuf-net body.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using Protocol;
using UnityEngine;

/// <summary>
/// One instance serves one socket type at a time and can be reused through TryConnect. Each
/// connection's threads hold their own TcpClient and stop once mClient no longer refers to it.
/// Replacing or nulling mClient is how Close and reconnects retire the old threads.
/// </summary>
public class GameSocket
{
    private const int HEAD_LENGTH = 4;
    private const int ID_LENGTH = 2;
    private const float HEART_INTERVAL = 5f;    //seconds between heartbeats
    private const float HEART_TIMEOUT = 15f;    //no heartbeat reply for this long is a timeout

    /// <summary>
    /// These three are not guarded by mLock. In this class only SetSendHeart and UpdateHeart write
    /// them, and ReceiveHeartTime is only read.
    /// </summary>
    public float ReceiveHeartTime;      //when the last heartbeat reply came
    public bool RecodeHeartTime;        //ReceiveHeartTime holds a reply
    public bool CheckSocketLongTime;    //a heartbeat was sent, waiting for its reply

    private Action<MessageObject> mOnMessage;
    private Action<ConnectStateMsg> mOnConnectState;
    private Action<NetErrorStateMsg> mOnError;
    private GameSocketType mSocketType;

    //shared by the main thread and the network threads
    private object mLock = new object();
    /// <summary>
    /// mClient marks the live connection. Every network thread compares its own client against it
    /// before acting or reporting.
    /// </summary>
    private TcpClient mClient;
    private bool mConnected;
    /// <summary>
    /// Frames wait here for SendLoop. The queue is cleared on Close and Fail, so a new connection
    /// never sends frames queued for an old one.
    /// </summary>
    private Queue<byte[]> mSendQueue = new Queue<byte[]>();

    /// <summary>
    /// These are read and set by the main thread outside the lock. Close and Fail, which may run on
    /// a network thread, clear mSendHeart under the lock.
    /// </summary>
    private bool mSendHeart;
    private float mHeartStartTime;
    private float mHeartSendTime;

    public GameSocket(Action<MessageObject> onMessage, GameSocketType type, Action<ConnectStateMsg> onConnectState, Action<NetErrorStateMsg> onError)
    {
        mOnMessage = onMessage;
        mSocketType = type;
        mOnConnectState = onConnectState;
        mOnError = onError;
    }

    /// <summary>
    /// Connects (dropping the current connection); the result comes through the connect-state callback
    /// </summary>
    public void TryConnect(string ip, string port, GameSocketType type)
    {
        // Close retires any earlier connection and its threads before the new client is recorded.
        Close();
        mSocketType = type;
        TcpClient client = new TcpClient();
        lock (mLock)
        {
            mClient = client;
        }
        // Connecting runs on a worker thread, so TryConnect returns at once. The captured client
        // lets that thread later check whether it is still current.
        Thread thread = new Thread(() => ConnectAndReceive(client, ip, port));
        thread.IsBackground = true;
        thread.Start();
    }

    public void Close()
    {
        TcpClient client;
        lock (mLock)
        {
            client = mClient;
            mClient = null;
            mConnected = false;
            mSendHeart = false;
            mSendQueue.Clear();
            // PulseAll wakes a SendLoop blocked in Monitor.Wait, so it sees that mClient changed
            // and exits.
            Monitor.PulseAll(mLock);
        }
        if (client != null)
        {
            // Closing the client makes a blocked Read or Write in the old threads fail. Their Fail
            // calls then report nothing, because mClient no longer matches.
            client.Close();
        }
    }

    public bool IsConnected()
    {
        lock (mLock)
        {
            return mConnected;
        }
    }

    public void SendMessage(MessageObject data)
    {
        // Example: a 10-byte body with CmdID 0x1234 gives a length of 12 and a 16-byte frame, 00
        // 00 00 0C 12 34, followed by the body.
        byte[] body = MessageCreate.INSTANCE.Encode(data.CmdID, data.Obj);
        int length = ID_LENGTH + body.Length;
        byte[] frame = new byte[HEAD_LENGTH + length];
        frame[0] = (byte)(length >> 24);
        frame[1] = (byte)(length >> 16);
        frame[2] = (byte)(length >> 8);
        frame[3] = (byte)length;
        frame[4] = (byte)(data.CmdID >> 8);
        frame[5] = (byte)data.CmdID;
        Buffer.BlockCopy(body, 0, frame, HEAD_LENGTH + ID_LENGTH, body.Length);

        lock (mLock)
        {
            // A message sent while not connected is dropped silently after it has been encoded.
            if (!mConnected)
            {
                return;
            }
            mSendQueue.Enqueue(frame);
            Monitor.PulseAll(mLock);
        }
    }

    /// <summary>
    /// Starts the heartbeat
    /// </summary>
    public void SetSendHeart()
    {
        float now = Time.realtimeSinceStartup;
        mSendHeart = true;
        mHeartStartTime = now;
        // Backdating the last send by one interval makes the next UpdateHeart send a heartbeat at
        // once.
        mHeartSendTime = now - HEART_INTERVAL;
        RecodeHeartTime = false;
        CheckSocketLongTime = false;
    }

    /// <summary>
    /// Each frame on the main thread: sends the heartbeat on time, drops the connection when replies stop
    /// </summary>
    public void UpdateHeart()
    {
        if (!mSendHeart || !IsConnected())
        {
            return;
        }

        float now = Time.realtimeSinceStartup;
        if (now - mHeartSendTime >= HEART_INTERVAL)
        {
            mHeartSendTime = now;
            CheckSocketLongTime = true;
            SendMessage(new MessageObject { CmdID = (int)CommandDefine.CGHeart, Obj = new CgHeart() });
        }

        // Until a reply is recorded, the timeout counts from SetSendHeart. Example: if the last
        // reply came at t=100, the first call after t=115 with a heartbeat pending fails the
        // connection.
        float lastTime = RecodeHeartTime ? ReceiveHeartTime : mHeartStartTime;
        if (CheckSocketLongTime && now - lastTime > HEART_TIMEOUT)
        {
            TcpClient client;
            lock (mLock)
            {
                client = mClient;
            }
            // If another thread already failed this client, mClient is null and Fail reports
            // nothing.
            Fail(client, DisconnectReason.SendTimeOut);
        }
    }

    private void ConnectAndReceive(TcpClient client, string ip, string port)
    {
        try
        {
            // A port that int.Parse rejects throws here too, so it is reported the same way as a
            // failed connect.
            client.Connect(ip, int.Parse(port));
        }
        catch (Exception e)
        {
            bool current;
            lock (mLock)
            {
                // Only a client that is still current reports Disconnected. One replaced by Close
                // or a newer TryConnect closes quietly.
                current = mClient == client;
                if (current)
                {
                    mClient = null;
                }
            }
            client.Close();
            if (current)
            {
                Debug.LogWarning(mSocketType + " connect " + ip + ":" + port + " failed: " + e.Message);
                mOnConnectState(new ConnectStateMsg { _socketType = mSocketType, _connectState = ConnectionState.Disconnected });
            }
            return;
        }

        NetworkStream stream = client.GetStream();
        lock (mLock)
        {
            // A Close or a new TryConnect during the connect replaced this client, so it is
            // dropped with no report.
            if (mClient != client)
            {
                client.Close();
                return;
            }
            mConnected = true;
        }

        Thread sendThread = new Thread(() => SendLoop(client, stream));
        sendThread.IsBackground = true;
        sendThread.Start();

        mOnConnectState(new ConnectStateMsg { _socketType = mSocketType, _connectState = ConnectionState.Connected });

        // The connect thread becomes the receive thread and stays in ReceiveLoop until the
        // connection ends.
        ReceiveLoop(client, stream);
    }

    private void ReceiveLoop(TcpClient client, NetworkStream stream)
    {
        byte[] head = new byte[HEAD_LENGTH];
        try
        {
            while (true)
            {
                if (!ReadFull(stream, head, HEAD_LENGTH))
                {
                    Fail(client, DisconnectReason.ClientDisconnected);
                    return;
                }
                // The length counts the two id bytes plus the body. A first byte of 0x80 or more
                // shifts into a negative int and takes the branch below, like any value under 2.
                int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                if (length < ID_LENGTH)
                {
                    Fail(client, DisconnectReason.ServerDisconnected);
                    return;
                }
                byte[] data = new byte[length];
                if (!ReadFull(stream, data, length))
                {
                    Fail(client, DisconnectReason.ClientDisconnected);
                    return;
                }

                // The id is read big-endian from the first two bytes. The body starts at offset 2
                // and is length minus 2 bytes long, so a length of exactly 2 decodes an empty
                // body.
                int id = (data[0] << 8) | data[1];
                object obj;
                try
                {
                    obj = MessageCreate.INSTANCE.Decode(id, data, ID_LENGTH, length - ID_LENGTH);
                }
                catch (Exception e)
                {
                    Debug.LogError(mSocketType + " message " + id + " decode failed: " + e.Message);
                    Fail(client, DisconnectReason.ServerDisconnected);
                    return;
                }

                // This check before the callback keeps a message read after a Close or reconnect
                // from being delivered.
                lock (mLock)
                {
                    if (mClient != client)
                    {
                        return;
                    }
                }
                mOnMessage(new MessageObject { CmdID = id, Obj = obj });
            }
        }
        catch (Exception)
        {
            // Other exceptions, such as Read failing after the client was closed, land here. Fail
            // reports them only if this client is still current.
            Fail(client, DisconnectReason.NetworkError);
        }
    }

    private static bool ReadFull(NetworkStream stream, byte[] buffer, int count)
    {
        int offset = 0;
        while (offset < count)
        {
            int read = stream.Read(buffer, offset, count - offset);
            // Read returns 0 when the peer has closed the stream, so a partly read frame counts as
            // lost.
            if (read <= 0)
            {
                return false;
            }
            offset += read;
        }
        return true;
    }

    private void SendLoop(TcpClient client, NetworkStream stream)
    {
        while (true)
        {
            byte[] frame;
            lock (mLock)
            {
                // Waits until a frame is queued or this client stops being current. SendMessage,
                // Close and Fail all pulse the lock.
                while (mClient == client && mSendQueue.Count == 0)
                {
                    Monitor.Wait(mLock);
                }
                if (mClient != client)
                {
                    return;
                }
                // The frame is dequeued inside the lock and written outside it, so a slow write
                // does not hold up SendMessage or Close.
                frame = mSendQueue.Dequeue();
            }

            try
            {
                stream.Write(frame, 0, frame.Length);
            }
            catch (Exception)
            {
                Fail(client, DisconnectReason.SendThread);
                return;
            }
        }
    }

    /// <summary>
    /// Drops the connection and reports the error (a connection already closed or replaced reports nothing)
    /// </summary>
    private void Fail(TcpClient client, DisconnectReason reason)
    {
        lock (mLock)
        {
            // The first caller for a client wins. Later calls from the other thread or from
            // UpdateHeart return here, so each connection reports at most one error.
            if (client == null || mClient != client)
            {
                return;
            }
            mClient = null;
            mConnected = false;
            mSendHeart = false;
            mSendQueue.Clear();
            Monitor.PulseAll(mLock);
        }
        // Closing the client ends the other network thread's blocking call, and that thread's own
        // Fail then returns early.
        client.Close();
        // The error callback runs on whichever thread detected the failure: the main thread for a
        // heartbeat timeout, otherwise a network thread.
        mOnError(new NetErrorStateMsg { _socketType = mSocketType, _disConnectState = reason });
    }
}
