/*
 * A protobuf-net message with no fields; only its type matters, and unknown fields received are
 * kept in extensionObject.
 */
using System;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"CgSyncTime")]
	public class CgSyncTime : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
