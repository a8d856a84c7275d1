/*
 * Defines a protobuf-net message with two optional strings, roleId on field 1 and area on field 2,
 * plus an extension slot for unrecognised fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"CgRoleLogin")]
	public class CgRoleLogin : IExtensible
	{
		private string _roleId = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		/// <summary>
		/// Independent of roleId: each string is written only when non-empty, so a message may
		/// carry either, both or neither.
		/// </summary>
		private string _area = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"area", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string area
		{
			get { return _area; }
			set { _area = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
