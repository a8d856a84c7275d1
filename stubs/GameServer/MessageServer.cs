// Stand-in for the game's servers: a TCP server on 127.0.0.1 speaking GameSocket's framing (uint32 big-endian length
// of what follows, uint16 big-endian id, protobuf-net body). Each client is read on its own thread; what it sends is
// decoded with the request table and handed to the service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    internal sealed class MessageServer
    {
        private readonly bool mFight;
        private readonly MessageCreate mRequests;
        private readonly Action<ClientConnection, int, object> mHandle;
        private readonly Action<ClientConnection> mClosed;
        private readonly Action<ReceivedMessage> mReceived;
        private readonly List<ClientConnection> mClients = new List<ClientConnection>();
        private TcpListener mListener;

        public MessageServer(bool fight, int port, MessageCreate requests, Action<ClientConnection, int, object> handle,
            Action<ClientConnection> closed, Action<ReceivedMessage> received)
        {
            mFight = fight;
            mRequests = requests;
            mHandle = handle;
            mClosed = closed;
            mReceived = received;
            mListener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port { get { return ((IPEndPoint)mListener.LocalEndpoint).Port; } }

        public void Start()
        {
            mListener.Start();
            Thread thread = new Thread(AcceptLoop);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            mListener.Stop();
            Drop();
        }

        public ClientConnection[] Clients()
        {
            lock (mClients)
            {
                return mClients.ToArray();
            }
        }

        public void Push(int id, object message)
        {
            foreach (ClientConnection client in Clients())
            {
                client.Send(id, message);
            }
        }

        public void Drop()
        {
            foreach (ClientConnection client in Clients())
            {
                client.Close();
            }
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient tcp;
                try
                {
                    tcp = mListener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                ClientConnection client = new ClientConnection(tcp, mFight);
                lock (mClients)
                {
                    mClients.Add(client);
                }
                Thread thread = new Thread(() => ReadLoop(client));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void ReadLoop(ClientConnection client)
        {
            byte[] head = new byte[4];
            try
            {
                while (ReadFull(client.Stream, head, 4))
                {
                    int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                    if (length < 2)
                    {
                        break;
                    }
                    byte[] data = new byte[length];
                    if (!ReadFull(client.Stream, data, length))
                    {
                        break;
                    }
                    int id = (data[0] << 8) | data[1];
                    object message = mRequests.Decode(id, data, 2, length - 2);
                    mReceived(new ReceivedMessage(mFight, id, message));
                    try
                    {
                        mHandle(client, id, message);
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine((mFight ? "fight" : "room") + " message " + id + " failed: " + e);
                    }
                }
            }
            catch (Exception)
            {
            }
            lock (mClients)
            {
                mClients.Remove(client);
            }
            client.Close();
            mClosed(client);
        }

        private static bool ReadFull(Stream stream, byte[] buffer, int count)
        {
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                if (read <= 0)
                {
                    return false;
                }
                offset += read;
            }
            return true;
        }
    }
}
