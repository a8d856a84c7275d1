// Stand-in for the game's servers: one client's connection to the room or the fight server, and what the stand-in
// knows about it (the role that logged in on it, whether it entered the battle room).
using System;
using System.IO;
using System.Net.Sockets;
using ProtoBuf;

namespace GameServer
{
    internal sealed class ClientConnection
    {
        private readonly TcpClient mClient;
        private readonly NetworkStream mStream;
        private readonly object mSendLock = new object();

        public ClientConnection(TcpClient client, bool fight)
        {
            mClient = client;
            mStream = client.GetStream();
            Fight = fight;
        }

        public bool Fight { get; private set; }
        public NetworkStream Stream { get { return mStream; } }

        // The role that sent CgRoleCreate on this connection.
        public RoleRecord Role;
        // NoviceBoot went out after the role's first CgRoleInfo.
        public bool BootSent;
        // Fight server: the role entered the battle room (CbEnterBattleRoom), and its last load progress.
        public bool InBattleRoom;
        public int LoadSpeed;

        // Frame: uint32 big-endian length of what follows, uint16 big-endian id, protobuf-net body (none for null).
        public void Send(int id, object message)
        {
            byte[] body = new byte[0];
            if (message != null)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    Serializer.NonGeneric.Serialize(stream, message);
                    body = stream.ToArray();
                }
            }
            int length = 2 + body.Length;
            byte[] frame = new byte[4 + length];
            frame[0] = (byte)(length >> 24);
            frame[1] = (byte)(length >> 16);
            frame[2] = (byte)(length >> 8);
            frame[3] = (byte)length;
            frame[4] = (byte)(id >> 8);
            frame[5] = (byte)id;
            Buffer.BlockCopy(body, 0, frame, 6, body.Length);
            try
            {
                lock (mSendLock)
                {
                    mStream.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception)
            {
                Close();
            }
        }

        public void Close()
        {
            mClient.Close();
        }
    }
}
