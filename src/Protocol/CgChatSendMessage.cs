/*
 * Chat send request holding a room type (field 1, written as a varint), plus the room id, text
 * content and voice id (fields 2 to 4, strings). Every field is optional and starts at its
 * declared default, so unset fields are not written.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CgChatSendMessage")]
  public class CgChatSendMessage : global::ProtoBuf.IExtensible {
    /// <summary>
    /// CHAT_UNKNOW is both the start value and the default, so a message whose type is never set
    /// reaches the wire without field 1.
    /// </summary>
    private PsChatRoomType _type = PsChatRoomType.CHAT_UNKNOW;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PsChatRoomType.CHAT_UNKNOW)]
    public PsChatRoomType type {
      get { return _type; }
      set { _type = value; }
    }
    private string _roomId = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roomId {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private string _content = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string content {
      get { return _content; }
      set { _content = value; }
    }
    /// <summary>
    /// Starts as an empty string, never null, so readers can test its length without a null check;
    /// an empty value is skipped when writing.
    /// </summary>
    private string _voiceId = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"voiceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string voiceId {
      get { return _voiceId; }
      set { _voiceId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
