/*
 * Defines a protobuf-net message carrying a single long, now, on field 1, plus an extension slot
 * for unrecognised fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"GcSyncTime")]
	public class GcSyncTime : IExtensible
	{
		/// <summary>
		/// Written as a varint when non-zero; a value of 0 is dropped and reads back as 0.
		/// </summary>
		private long _now = default(long);
		[ProtoMember(1, IsRequired = false, Name=@"now", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long now
		{
			get { return _now; }
			set { _now = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
