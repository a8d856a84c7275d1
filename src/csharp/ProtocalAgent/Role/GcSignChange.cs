/*
 * Defines a protobuf-net message holding one int, errorCode, on field 1, with an extension slot
 * that preserves unknown fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"GcSignChange")]
	public class GcSignChange : IExtensible
	{
		/// <summary>
		/// Omitted when 0, so an absent errorCode and an explicit 0 decode the same.
		/// </summary>
		private int _errorCode = default(int);
		[ProtoMember(1, IsRequired = false, Name=@"errorCode", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int errorCode
		{
			get { return _errorCode; }
			set { _errorCode = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
