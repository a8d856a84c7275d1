/*
 * Defines a protobuf-net message whose data is a repeated list of PsMonthlyCard on field 1, plus
 * an extension slot for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"GcRechargeTableInfo")]
	public class GcRechargeTableInfo : IExtensible
	{
		/// <summary>
		/// Readonly, so never null; decoding appends each submessage here, and an empty list emits
		/// no bytes.
		/// </summary>
		private readonly List<PsMonthlyCard> _monthlyCards = new List<PsMonthlyCard>();
		[ProtoMember(1, Name=@"monthlyCards", DataFormat = DataFormat.Default)]
		public List<PsMonthlyCard> monthlyCards
		{
			get { return _monthlyCards; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
