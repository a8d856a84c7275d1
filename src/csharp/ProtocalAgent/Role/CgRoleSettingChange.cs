/*
 * Defines a protobuf-net message with roleId on field 1, a PsSwitchType value on field 2 and an
 * int status on field 3; unknown fields are retained in extensionObject.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"CgRoleSettingChange")]
	public class CgRoleSettingChange : IExtensible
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
		/// The enum is sent as a varint of its underlying value; a type equal to SWITCH_UNKNOW
		/// matches the DefaultValue and is skipped, so a decoder of this class still ends up with
		/// SWITCH_UNKNOW.
		/// </summary>
		private PsSwitchType _type = PsSwitchType.SWITCH_UNKNOW;
		[ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PsSwitchType.SWITCH_UNKNOW)]
		public PsSwitchType type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// A status of 0 is omitted on write and decodes back as 0.
		/// </summary>
		private int _status = default(int);
		[ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
