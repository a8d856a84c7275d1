/*
 * Defines a protobuf-net message whose single string roleId travels on field 1; unknown fields are
 * held in extensionObject and written back out.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"CgRoleInfo")]
	public class CgRoleInfo : IExtensible
	{
		/// <summary>
		/// An empty roleId equals the declared default, so it is omitted on write and reads back as
		/// empty.
		/// </summary>
		private string _roleId = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
