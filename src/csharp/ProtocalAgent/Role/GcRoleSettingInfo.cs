/*
 * Defines a protobuf-net message whose data is a repeated list of PsSwitchInfo on field 1, plus an
 * extension slot for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"GcRoleSettingInfo")]
	public class GcRoleSettingInfo : IExtensible
	{
		/// <summary>
		/// Readonly and never null; decoding appends each entry, and an empty list writes nothing.
		/// </summary>
		private readonly List<PsSwitchInfo> _switches = new List<PsSwitchInfo>();
		[ProtoMember(1, Name=@"switches", DataFormat = DataFormat.Default)]
		public List<PsSwitchInfo> switches
		{
			get { return _switches; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
