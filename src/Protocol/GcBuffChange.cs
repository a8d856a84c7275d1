/*
 * Describes changes for one element id (tag 1) with a list of PsBuffInfo entries (tag 2) and a
 * list of id strings named removeBuffIds (tag 3). Applying the two lists is left to the reader;
 * the message does not reconcile them.
 */
namespace Protocol {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GcBuffChange")]
  public class GcBuffChange : global::ProtoBuf.IExtensible {
    private string _elementId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"elementId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string elementId {
      get { return _elementId; }
      set { _elementId = value; }
    }
    /// <summary>
    /// Get-only list; populate it with Add, not by assignment.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PsBuffInfo> _buffs = new global::System.Collections.Generic.List<PsBuffInfo>();
    [global::ProtoBuf.ProtoMember(2, Name = @"buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PsBuffInfo> buffs {
      get { return _buffs; }
    }
    /// <summary>
    /// Each string becomes its own tag 3 entry, so duplicates are kept and the order of adding is
    /// preserved.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _removeBuffIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name = @"removeBuffIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> removeBuffIds {
      get { return _removeBuffIds; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
