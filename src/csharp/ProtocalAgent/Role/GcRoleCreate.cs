/*
 * Defines a protobuf-net message with a nested PsRoleInfo on field 1 and a bool newUser on field
 * 2, plus an extension slot for unknown fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"GcRoleCreate")]
	public class GcRoleCreate : IExtensible
	{
		/// <summary>
		/// A null roleInfo matches DefaultValue(null) and is not written; decoding a message
		/// without field 1 leaves it null, so readers must check.
		/// </summary>
		private PsRoleInfo _roleInfo;
		[ProtoMember(1, IsRequired = false, Name=@"roleInfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public PsRoleInfo roleInfo
		{
			get { return _roleInfo; }
			set { _roleInfo = value; }
		}
		/// <summary>
		/// A false newUser is omitted, while true is written as a one-byte varint.
		/// </summary>
		private bool _newUser;
		[ProtoMember(2, IsRequired = false, Name=@"newUser", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		public bool newUser
		{
			get { return _newUser; }
			set { _newUser = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
