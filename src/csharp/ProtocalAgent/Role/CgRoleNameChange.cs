/*
 * Defines a protobuf-net message with three strings (roleId, name, face on fields 1 to 3) and an
 * int sex on field 4; unknown fields are kept in extensionObject.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"CgRoleNameChange")]
	public class CgRoleNameChange : IExtensible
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
		/// Matched by tag 2, not by declaration order, so renumbering breaks existing senders and
		/// receivers.
		/// </summary>
		private string _name = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _face = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"face", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string face
		{
			get { return _face; }
			set { _face = value; }
		}
		/// <summary>
		/// A sex of 0 equals the default and is not written, so the receiver cannot tell 0 from
		/// absent.
		/// </summary>
		private int _sex = default(int);
		[ProtoMember(4, IsRequired = false, Name=@"sex", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int sex
		{
			get { return _sex; }
			set { _sex = value; }
		}
		/// <summary>
		/// Stays null until GetExtensionObject is called with createIfMissing true, which happens
		/// when unknown fields must be stored.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
