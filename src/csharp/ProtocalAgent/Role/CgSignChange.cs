/*
 * Defines a protobuf-net message with the string Sign on field 1 and roleId on field 2, and an
 * extension slot for unknown fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"CgSignChange")]
	public class CgSignChange : IExtensible
	{
		/// <summary>
		/// Here Sign takes tag 1 and roleId tag 2, unlike sibling messages where roleId is field 1;
		/// peers must use these same numbers.
		/// </summary>
		private string _Sign = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"Sign", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string Sign
		{
			get { return _Sign; }
			set { _Sign = value; }
		}
		private string _roleId = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.Default)]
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
