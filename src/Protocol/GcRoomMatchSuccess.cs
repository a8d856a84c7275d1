/*
 * Describes the two sides of a completed match as source and target lists of PsTeamMemberInfo
 * under tags 1 and 2. Both lists are created with the object and have no setter, so they are never
 * null. A side with no members is simply absent on the wire.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcRoomMatchSuccess")]
  public class GcRoomMatchSuccess : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Deserializing into an instance that already holds entries appends to these lists rather than
    /// replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsTeamMemberInfo> _source = new global::System.Collections.Generic.List<PsTeamMemberInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = @"source", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsTeamMemberInfo> source {
      get { return _source; }
    }
    private readonly global::System.Collections.Generic.List<PsTeamMemberInfo> _target = new global::System.Collections.Generic.List<PsTeamMemberInfo>();
    [global::ProtoBuf.ProtoMember(2, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsTeamMemberInfo> target {
      get { return _target; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
