/*
 * Defines a protobuf-net message carrying one string, name, on field 1, and an extension slot that
 * keeps unknown fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"GcRoleNameRandom")]
	public class GcRoleNameRandom : IExtensible
	{
		/// <summary>
		/// An empty name equals the declared default and is not written.
		/// </summary>
		private string _name = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
