/*
 * Defines a protobuf-net message carrying a repeated list of PsAttributeInfo on field 1, with an
 * extension slot for unrecognised fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"GcAttributeChange")]
	public class GcAttributeChange : IExtensible
	{
		/// <summary>
		/// Readonly with no setter, so it is never null; protobuf-net appends decoded items to this
		/// list, and an empty list writes nothing.
		/// </summary>
		private readonly List<PsAttributeInfo> _attributes = new List<PsAttributeInfo>();
		[ProtoMember(1, Name=@"attributes", DataFormat = DataFormat.Default)]
		public List<PsAttributeInfo> attributes
		{
			get { return _attributes; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
