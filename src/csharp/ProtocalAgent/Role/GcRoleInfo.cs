/*
 * Defines a protobuf-net message wrapping a single nested PsRoleInfo on field 1, plus an extension
 * slot for unrecognised fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"GcRoleInfo")]
	public class GcRoleInfo : IExtensible
	{
		/// <summary>
		/// Null by default and not written when null, so a decoded message may leave it null.
		/// </summary>
		private PsRoleInfo _roleInfo;
		[ProtoMember(1, IsRequired = false, Name=@"roleInfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public PsRoleInfo roleInfo
		{
			get { return _roleInfo; }
			set { _roleInfo = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
