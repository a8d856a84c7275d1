/*
 * Defines a protobuf-net message with ints, longs, strings and a repeated int list on fields 1 to
 * 8; unknown fields land in extensionObject. Fields are matched by tag number, never by
 * declaration order, and each scalar left at its default is omitted, so a receiver reads zero or
 * empty for anything not sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol {
	[Serializable, ProtoContract(Name=@"GcRechargeInfo")]
	public class GcRechargeInfo : IExtensible
	{
		private int _rechargeFirst = default(int);
		[ProtoMember(1, IsRequired = false, Name=@"rechargeFirst", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int rechargeFirst
		{
			get { return _rechargeFirst; }
			set { _rechargeFirst = value; }
		}
		/// <summary>
		/// Readonly and never null; each element is written with its own field-2 tag because
		/// IsPacked is not set, and decoded values are appended. Example: ids 3 and 7 produce two
		/// separate field-2 entries.
		/// </summary>
		private readonly List<int> _rechargeId = new List<int>();
		[ProtoMember(2, Name=@"rechargeId", DataFormat = DataFormat.TwosComplement)]
		public List<int> rechargeId
		{
			get { return _rechargeId; }
		}
		/// <summary>
		/// Written as a varint only when non-zero; a value of 0 is dropped and reads back as 0.
		/// </summary>
		private long _monthEndTime = default(long);
		[ProtoMember(3, IsRequired = false, Name=@"monthEndTime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long monthEndTime
		{
			get { return _monthEndTime; }
			set { _monthEndTime = value; }
		}
		private int _monthGetFlg = default(int);
		[ProtoMember(4, IsRequired = false, Name=@"monthGetFlg", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int monthGetFlg
		{
			get { return _monthGetFlg; }
			set { _monthGetFlg = value; }
		}
		/// <summary>
		/// Tag 7 is declared between tags 4 and 5, yet encoding follows tag numbers, so moving this
		/// block changes nothing while changing the number breaks peers.
		/// </summary>
		private string _monthPrivilege = string.Empty;
		[ProtoMember(7, IsRequired = false, Name=@"monthPrivilege", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string monthPrivilege
		{
			get { return _monthPrivilege; }
			set { _monthPrivilege = value; }
		}
		/// <summary>
		/// Tag 5, though declared after the tag-7 field; a value of 0 is omitted like the other
		/// longs.
		/// </summary>
		private long _longBeginTime = default(long);
		[ProtoMember(5, IsRequired = false, Name=@"longBeginTime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long longBeginTime
		{
			get { return _longBeginTime; }
			set { _longBeginTime = value; }
		}
		private int _longGetFlg = default(int);
		[ProtoMember(6, IsRequired = false, Name=@"longGetFlg", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int longGetFlg
		{
			get { return _longGetFlg; }
			set { _longGetFlg = value; }
		}
		/// <summary>
		/// Tag 8, the highest here; empty means not written and reads back as empty.
		/// </summary>
		private string _longPrivilege = string.Empty;
		[ProtoMember(8, IsRequired = false, Name=@"longPrivilege", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string longPrivilege
		{
			get { return _longPrivilege; }
			set { _longPrivilege = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
