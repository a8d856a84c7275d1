/*
 * Defines a protobuf-net message with two longs, today on field 1 and totle on field 2, and an
 * extension slot for unrecognised fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"GcRoleShare")]
	public class GcRoleShare : IExtensible
	{
		/// <summary>
		/// A value of 0 is omitted and reads back as 0.
		/// </summary>
		private long _today = default(long);
		[ProtoMember(1, IsRequired = false, Name=@"today", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long today
		{
			get { return _today; }
			set { _today = value; }
		}
		/// <summary>
		/// Independent of today: each long is written as its own varint only when non-zero.
		/// </summary>
		private long _totle = default(long);
		[ProtoMember(2, IsRequired = false, Name=@"totle", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long totle
		{
			get { return _totle; }
			set { _totle = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
