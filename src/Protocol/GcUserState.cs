/*
 * Carries a list of PsUserStage entries under tag 1, each written as its own length-delimited
 * record. The list is never null. A message with no entries reads as an empty list, and reading
 * into a reused instance appends.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcUserState")]
  public class GcUserState : global::ProtoBuf.IExtensible {
    private readonly global::System.Collections.Generic.List<PsUserStage> _userStageList = new global::System.Collections.Generic.List<PsUserStage>();
    [global::ProtoBuf.ProtoMember(1, Name = @"userStageList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsUserStage> userStageList {
      get { return _userStageList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
