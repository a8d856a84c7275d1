/*
 * Defines a protobuf-net message with a string roleId on field 1 and an int sex on field 2, plus
 * an extension slot that preserves unrecognised fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"CgRoleNameRandom")]
	public class CgRoleNameRandom : IExtensible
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
		/// Written as a varint only when non-zero; a received message missing field 2 leaves sex at
		/// 0.
		/// </summary>
		private int _sex = default(int);
		[ProtoMember(2, IsRequired = false, Name=@"sex", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int sex
		{
			get { return _sex; }
			set { _sex = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
