/*
 * A protobuf-net message with no fields, so its type alone carries meaning; unknown incoming
 * fields are kept in extensionObject.
 */
using System;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"CgRoleBackstage")]
	public class CgRoleBackstage : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
