/*
 * Defines a protobuf-net message of six long amounts (gold, diamond, feats, crystal, rune, love)
 * on fields 1 to 6, plus an extension slot for unrecognised fields. Each amount is an independent
 * optional varint: any amount equal to 0 is left off the wire, and on decode an absent field reads
 * as 0, so receivers cannot tell an explicit 0 from one never sent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"GcRoleCurrencyUpdate")]
	public class GcRoleCurrencyUpdate : IExtensible
	{
		/// <summary>
		/// Example: gold 0 and diamond 120 write only field 2; the decoder still sees gold as 0.
		/// </summary>
		private long _gold = default(long);
		[ProtoMember(1, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		/// <summary>
		/// Varint size grows with magnitude: 120 fits one byte, 300 needs two.
		/// </summary>
		private long _diamond = default(long);
		[ProtoMember(2, IsRequired = false, Name=@"diamond", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}
		private long _feats = default(long);
		[ProtoMember(3, IsRequired = false, Name=@"feats", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long feats
		{
			get { return _feats; }
			set { _feats = value; }
		}
		private long _crystal = default(long);
		[ProtoMember(4, IsRequired = false, Name=@"crystal", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long crystal
		{
			get { return _crystal; }
			set { _crystal = value; }
		}
		private long _rune = default(long);
		[ProtoMember(5, IsRequired = false, Name=@"rune", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long rune
		{
			get { return _rune; }
			set { _rune = value; }
		}
		private long _love = default(long);
		[ProtoMember(6, IsRequired = false, Name=@"love", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long love
		{
			get { return _love; }
			set { _love = value; }
		}
		/// <summary>
		/// Stays null unless GetExtensionObject is asked to create it, such as when unknown fields
		/// arrive.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
