/*
 * Defines a protobuf-net message holding one int, metaId, on field 1, plus an extension slot that
 * keeps unknown fields across deserialise and reserialise.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"CgRecharge")]
	public class CgRecharge : IExtensible
	{
		private int _metaId = default(int);
		/// <summary>
		/// TwosComplement writes a plain varint, so a metaId of 0 is skipped and 5 fits in one
		/// byte.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"metaId", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int metaId
		{
			get { return _metaId; }
			set { _metaId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
