/*
 * Defines a protobuf-net message holding the string content on field 1, plus an extension slot
 * that keeps unknown fields for a later write.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"GcNoviceBoot")]
	public class GcNoviceBoot : IExtensible
	{
		/// <summary>
		/// An empty content matches DefaultValue("") and produces no bytes on the wire.
		/// </summary>
		private string _content = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
