/*
 * A protobuf-net message with no fields, so only its type is meaningful; unknown fields are kept
 * in extensionObject.
 */
using System;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"GcRoleRepeatLogin")]
	public class GcRoleRepeatLogin : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
