// The message registries: the ids the client sends (ClientMessageInit) and the class each received id decodes to
// (ServerMessageInit). Bodies are protobuf-net; a body-less command sends 0 bytes.
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class MessageCreate
{
    public static MessageCreate INSTANCE = new MessageCreate();

    private static readonly byte[] EmptyBody = new byte[0];

    //sent messages; null for a command with no body
    private Dictionary<int, Type> mSenderMap = new Dictionary<int, Type>();
    //received messages
    private Dictionary<int, Type> mReceiverMap = new Dictionary<int, Type>();
    //registration runs on the main thread, decoding on the network thread
    private object mLock = new object();

    public void AddSenderProtocol<T>(short id) where T : class, new()
    {
        lock (mLock)
        {
            mSenderMap[id] = typeof(T);
        }
    }

    public void AddSenderProtocol(short id)
    {
        lock (mLock)
        {
            mSenderMap[id] = null;
        }
    }

    public void AddReceiverProtocol<T>(short id) where T : class, new()
    {
        lock (mLock)
        {
            mReceiverMap[id] = typeof(T);
        }
    }

    /// <summary>
    /// Encodes a message body
    /// </summary>
    public byte[] Encode(int id, object obj)
    {
        Type type;
        bool registered;
        lock (mLock)
        {
            registered = mSenderMap.TryGetValue(id, out type);
        }
        if (registered && type == null)
        {
            return EmptyBody;
        }

        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.NonGeneric.Serialize(stream, obj);
            return stream.ToArray();
        }
    }

    /// <summary>
    /// Decodes a message body; null for an id with no class
    /// </summary>
    public object Decode(int id, byte[] buffer, int offset, int count)
    {
        Type type;
        lock (mLock)
        {
            mReceiverMap.TryGetValue(id, out type);
        }
        if (type == null)
        {
            return null;
        }

        using (MemoryStream stream = new MemoryStream(buffer, offset, count))
        {
            return Serializer.NonGeneric.Deserialize(type, stream);
        }
    }
}
