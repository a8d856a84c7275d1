/*
 * Defines a protobuf-net message with a repeated list of PsFightRecord on field 1, and an
 * extension slot that keeps unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"GcRoleFightRecord")]
	public class GcRoleFightRecord : IExtensible
	{
		/// <summary>
		/// Readonly and never null; decoded records are appended, and an empty list writes nothing.
		/// </summary>
		private readonly List<PsFightRecord> _records = new List<PsFightRecord>();
		[ProtoMember(1, Name=@"records", DataFormat = DataFormat.Default)]
		public List<PsFightRecord> records
		{
			get { return _records; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
