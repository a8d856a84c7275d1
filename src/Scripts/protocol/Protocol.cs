/*
 * Defines the message classes for a protobuf-net wire schema, each a plain data holder with no
 * logic of its own. Each class that declares properties maps them to numbered protobuf fields, and
 * the serializer reads and writes by those numbers rather than by property names, so the numbers
 * are the contract with the other side. Scalar and string fields declare a default, and
 * protobuf-net leaves out a non-required value equal to it when writing, so a reader gets that
 * default back. Repeated fields are read-only lists created with the object, which the
 * deserializer fills by appending. Every class also keeps an extension slot for fields it does not
 * declare.
 */
namespace Protocol {
	/// <summary>
	/// Carries one optional nested message under tag 1 and nothing else apart from any undeclared
	/// fields kept from a read.
	/// </summary>
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="GcRoomFightCountUpdate")]
	public class GcRoomFightCountUpdate : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Starts as null, matching the declared default, so an unset team is not written, and a
		/// message decoded without field 1 leaves it null; callers must check for null before using
		/// it.
		/// </summary>
		private PsFightCountTeam _team = null;
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="team", DataFormat = ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public PsFightCountTeam team
		{
			get { return _team; }
			set { _team = value; }
		}
		/// <summary>
		/// Holds fields that arrived with tag numbers this class does not declare, so they can be
		/// written back out if the object is serialized again.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// protobuf-net calls this while reading and writing; with createIfMissing false it can
		/// return null when no undeclared fields were seen, and with true it allocates the store on
		/// first use through the ref to the field.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Carries a host string and a port as two independent optional fields, so a decoded message
	/// can hold one set and the other left at its default.
	/// </summary>
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="GcRoomMatchSuccessChangeServer")]
	public class GcRoomMatchSuccessChangeServer : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// The empty-string default means an empty address is not written, and a message without
		/// field 1 reads back as empty rather than null.
		/// </summary>
		private string _serverIp = "";
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="serverIp", DataFormat = ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string serverIp
		{
			get { return _serverIp; }
			set { _serverIp = value; }
		}
		
		private int _serverPort = default(int);
		/// <summary>
		/// TwosComplement is a plain varint here: a port up to 65535 takes at most three bytes,
		/// while a negative value would be sign-extended and take ten.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="serverPort", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int serverPort
		{
			get { return _serverPort; }
			set { _serverPort = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Two string fields under tags 1 and 2; swapping the numbers would swap the values on any peer
	/// that keeps the old numbering, with no error raised.
	/// </summary>
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="CbEnterBattleRoom")]
	public class CbEnterBattleRoom : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Left out on write while empty; a reader that finds no field 1 keeps this initial empty
		/// value.
		/// </summary>
		private string _userId = "";
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="userId", DataFormat = ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string userId
		{
			get { return _userId; }
			set { _userId = value; }
		}
		
		/// <summary>
		/// Follows the same default rule as userId, under its own tag 2.
		/// </summary>
		private string _roleId = "";
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="roleId", DataFormat = ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="BcEnterBattleRoom")]
	public partial class BcEnterBattleRoom : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// A result code of 0 equals the default and is never written, so a reader cannot tell an
		/// explicit 0 from an absent field; both give 0.
		/// </summary>
		private int _ret = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="CbBattleRoomSpeed")]
	public class CbBattleRoomSpeed : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// A speed of 0 is not written; a value like 100 costs one tag byte plus one varint byte,
		/// and 300 needs two varint bytes.
		/// </summary>
		private int _speed = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="speed", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int speed
		{
			get { return _speed; }
			set { _speed = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="BcBattleRoomSpeed")]
	public class BcBattleRoomSpeed : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// This result is text rather than a number; an empty value is omitted on write and read
		/// back as empty.
		/// </summary>
		private string _ret = "";
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret", DataFormat = ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Two repeated fields of the same element type, told apart on the wire only by tags 1 and 2.
	/// </summary>
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="BcBattleRoomSpeedNotice")]
	public class BcBattleRoomSpeedNotice : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Created with the object and exposed without a setter, so protobuf-net fills it by adding
		/// each decoded element; deserializing into an instance that already has entries appends to
		/// them instead of replacing them.
		/// </summary>
		private readonly System.Collections.Generic.List<PsUserLoadSpeed> _sourceUserLoad = new System.Collections.Generic.List<PsUserLoadSpeed>();
		/// <summary>
		/// Not packed, so each element is written as its own length-delimited record under tag 1,
		/// and an empty list writes nothing at all.
		/// </summary>
		[ProtoBuf.ProtoMember(1, Name="sourceUserLoad", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<PsUserLoadSpeed> sourceUserLoad
		{
			get { return _sourceUserLoad; }
		}
	    
		/// <summary>
		/// Same list rules as sourceUserLoad, under tag 2; elements from the two lists never mix on
		/// read because the tag decides which list gets each one.
		/// </summary>
		private readonly System.Collections.Generic.List<PsUserLoadSpeed> _targetUserLoad = new System.Collections.Generic.List<PsUserLoadSpeed>();
		[ProtoBuf.ProtoMember(2, Name="targetUserLoad", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<PsUserLoadSpeed> targetUserLoad
		{
			get { return _targetUserLoad; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="CgRoomStart")]
	public partial class CgRoomStart : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// With no declared fields, an instance serializes to zero bytes unless undeclared fields
		/// were kept from an earlier read.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="GcRoomStart")]
	public class GcRoomStart : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Empty message body; any bytes it receives end up in the extension slot.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="BcBattleRoomCreateOk")]
	public class BcBattleRoomCreateOk : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Text result with an empty default; an empty string is not written and reads back as
		/// empty.
		/// </summary>
		private string _ret = "";
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret", DataFormat = ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="BcBattleRoomAllLoadOk")]
	public class BcBattleRoomAllLoadOk : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Declares no fields, so its encoded form holds only what the extension slot kept.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="CbBattleMemberInfo")]
	public partial class CbBattleMemberInfo : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// No declared fields; the encoded form is empty unless undeclared fields were kept from a
		/// read.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="BcBattleMemberInfo")]
	public class BcBattleMemberInfo : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Filled by appending one decoded element per tag-1 record; an empty list is not written,
		/// so a reader sees an empty list, never null.
		/// </summary>
		private readonly System.Collections.Generic.List<PsTeamMemberInfo> _info = new System.Collections.Generic.List<PsTeamMemberInfo>();
		[ProtoBuf.ProtoMember(1, Name="info", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<PsTeamMemberInfo> info
		{
			get { return _info; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="BcBattleOver")]
	public class BcBattleOver : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// No declared fields; the message body is empty on the wire.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="CgMatchCancel")]
	public class CgMatchCancel : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// No declared fields; the message body is empty on the wire.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Mixes an enum, a string, float coordinates, integers, a 64-bit number and a flag under tags
	/// 1 to 11.
	/// </summary>
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="GcPubgJoin")]
	public class GcPubgJoin : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// The enum is sent as its underlying integer in varint form; a value equal to
		/// ROOM_TYPE_UNKNOW is not written, so an absent field reads back as that member.
		/// </summary>
		private PsRoomType _type = PsRoomType.ROOM_TYPE_UNKNOW;
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(PsRoomType.ROOM_TYPE_UNKNOW)]
		public PsRoomType type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		/// <summary>
		/// Empty string is the default and is omitted on write.
		/// </summary>
		private string _stageId = "";
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="stageId", DataFormat = ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string stageId
		{
			get { return _stageId; }
			set { _stageId = value; }
		}
		
		/// <summary>
		/// FixedSize gives a float a constant four bytes plus one tag byte, whatever the value; 0.0
		/// equals the default and is left out.
		/// </summary>
		private float _newX = default(float);
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="newX", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float newX
		{
			get { return _newX; }
			set { _newX = value; }
		}
		
		/// <summary>
		/// Same four-byte encoding as newX, under tag 4.
		/// </summary>
		private float _newY = default(float);
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name="newY", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float newY
		{
			get { return _newY; }
			set { _newY = value; }
		}
		
		/// <summary>
		/// Varint integer; 0 is not written, and a negative value would take ten bytes.
		/// </summary>
		private int _newR = default(int);
		[ProtoBuf.ProtoMember(5, IsRequired = false, Name="newR", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int newR
		{
			get { return _newR; }
			set { _newR = value; }
		}
		
		/// <summary>
		/// Fields 6 to 8 repeat the types of fields 3 to 5 under their own tags, so each group can
		/// be set or left out independently.
		/// </summary>
		private float _x = default(float);
		[ProtoBuf.ProtoMember(6, IsRequired = false, Name="x", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float x
		{
			get { return _x; }
			set { _x = value; }
		}
		
		/// <summary>
		/// Four-byte float under tag 7; 0.0 is omitted.
		/// </summary>
		private float _y = default(float);
		[ProtoBuf.ProtoMember(7, IsRequired = false, Name="y", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float y
		{
			get { return _y; }
			set { _y = value; }
		}
		
		/// <summary>
		/// Varint integer under tag 8; 0 is omitted.
		/// </summary>
		private int _r = default(int);
		[ProtoBuf.ProtoMember(8, IsRequired = false, Name="r", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int r
		{
			get { return _r; }
			set { _r = value; }
		}
		
		/// <summary>
		/// A 64-bit varint: 1000 takes two bytes and larger numbers grow by one byte per seven
		/// bits, up to ten bytes for the largest or negative values.
		/// </summary>
		private long _time = default(long);
		[ProtoBuf.ProtoMember(9, IsRequired = false, Name="time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(long))]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}
		
		/// <summary>
		/// false is the default and is not written; true goes out as a one-byte varint after a
		/// one-byte tag.
		/// </summary>
		private bool _isMove = default(bool);
		[ProtoBuf.ProtoMember(10, IsRequired = false, Name="isMove", DataFormat = ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(default(bool))]
		public bool isMove
		{
			get { return _isMove; }
			set { _isMove = value; }
		}
		
		/// <summary>
		/// Varint integer under tag 11, the highest tag in this class; tag numbers up to 15 still
		/// fit in a single tag byte.
		/// </summary>
		private int _num = default(int);
		[ProtoBuf.ProtoMember(11, IsRequired = false, Name="num", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="CgLevelReward")]
	public class CgLevelReward : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// No declared fields; the message body is empty on the wire.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="GcLevelReward")]
	public class GcLevelReward : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Level 0 equals the default and is not sent; a reader with no field 1 sees 0.
		/// </summary>
		private int _level = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="CgCode")]
	public class CgCode : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// A single string under tag 1; empty is the default and is omitted.
		/// </summary>
		private string _code = "";
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="code", DataFormat = ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string code
		{
			get { return _code; }
			set { _code = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="GcCode")]
	public class GcCode : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Result code 0 is not written, so an explicit 0 and a missing field read the same.
		/// </summary>
		private int _result = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="result", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		
		/// <summary>
		/// Repeated nested messages under tag 2, one record per element; an empty list adds nothing
		/// to the encoded size.
		/// </summary>
		private readonly System.Collections.Generic.List<PsSimpleGoods> _goods = new System.Collections.Generic.List<PsSimpleGoods>();
		[ProtoBuf.ProtoMember(2, Name="goods", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<PsSimpleGoods> goods
		{
			get { return _goods; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="GcLoginReward")]
	public class GcLoginReward : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Two independent counters; either one left at 0 is left out on write.
		/// </summary>
		private int _getTimes = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="getTimes", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int getTimes
		{
			get { return _getTimes; }
			set { _getTimes = value; }
		}
		
		/// <summary>
		/// Varint under tag 2, decoded separately from getTimes.
		/// </summary>
		private int _loginTimes = default(int);
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="loginTimes", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int loginTimes
		{
			get { return _loginTimes; }
			set { _loginTimes = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="CgLoginRewardGet")]
	public class CgLoginRewardGet : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Varint under tag 1; 0 is omitted and reads back as 0.
		/// </summary>
		private int _times = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="times", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int times
		{
			get { return _times; }
			set { _times = value; }
		}
		
		/// <summary>
		/// Varint under tag 2; a choice of 0 cannot be told apart from an unset field.
		/// </summary>
		private int _choose = default(int);
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="choose", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int choose
		{
			get { return _choose; }
			set { _choose = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="GcLoginRewardGet")]
	public class GcLoginRewardGet : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Result code 0 is not written and reads back as 0.
		/// </summary>
		private int _result = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="result", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="GcMapElementAppear")]
	public partial class GcMapElementAppear : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Nine repeated fields, one per element type, under tags 1 to 9; each is filled by
		/// appending, and any of them can be empty, in which case nothing is written for it.
		/// </summary>
		private readonly System.Collections.Generic.List<PsMapRole> _roles = new System.Collections.Generic.List<PsMapRole>();
		[ProtoBuf.ProtoMember(1, Name="roles", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<PsMapRole> roles
		{
			get { return _roles; }
		}
	    
		private readonly System.Collections.Generic.List<PsMapFood> _foods = new System.Collections.Generic.List<PsMapFood>();
		[ProtoBuf.ProtoMember(2, Name="foods", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<PsMapFood> foods
		{
			get { return _foods; }
		}
	    
		private readonly System.Collections.Generic.List<PsMapCrystal> _crystals = new System.Collections.Generic.List<PsMapCrystal>();
		[ProtoBuf.ProtoMember(3, Name="crystals", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<PsMapCrystal> crystals
		{
			get { return _crystals; }
		}
	    
		private readonly System.Collections.Generic.List<PsBullet> _bullets = new System.Collections.Generic.List<PsBullet>();
		[ProtoBuf.ProtoMember(4, Name="bullets", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<PsBullet> bullets
		{
			get { return _bullets; }
		}
	    
		private readonly System.Collections.Generic.List<PsMapMonster> _monsters = new System.Collections.Generic.List<PsMapMonster>();
		[ProtoBuf.ProtoMember(5, Name="monsters", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<PsMapMonster> monsters
		{
			get { return _monsters; }
		}
	    
		private readonly System.Collections.Generic.List<PsMapBox> _boxs = new System.Collections.Generic.List<PsMapBox>();
		[ProtoBuf.ProtoMember(6, Name="boxs", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<PsMapBox> boxs
		{
			get { return _boxs; }
		}
	    
		private readonly System.Collections.Generic.List<PsMapTower> _towers = new System.Collections.Generic.List<PsMapTower>();
		[ProtoBuf.ProtoMember(7, Name="towers", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<PsMapTower> towers
		{
			get { return _towers; }
		}
	    
		private readonly System.Collections.Generic.List<PsMapItem> _items = new System.Collections.Generic.List<PsMapItem>();
		[ProtoBuf.ProtoMember(8, Name="items", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<PsMapItem> items
		{
			get { return _items; }
		}
	    
		private readonly System.Collections.Generic.List<PsMapMine> _mines = new System.Collections.Generic.List<PsMapMine>();
		[ProtoBuf.ProtoMember(9, Name="mines", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<PsMapMine> mines
		{
			get { return _mines; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="GcMapElementDisappear")]
	public class GcMapElementDisappear : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Lists of strings rather than nested messages; the tags run 1 and then 3 to 7, so tag 2
		/// has no property here and a field 2 that arrives is kept in the extension slot.
		/// </summary>
		private readonly System.Collections.Generic.List<string> _roles = new System.Collections.Generic.List<string>();
		[ProtoBuf.ProtoMember(1, Name="roles", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<string> roles
		{
			get { return _roles; }
		}
	    
		/// <summary>
		/// Tag 3 here while the matching list in GcMapElementAppear uses tag 5, so the two classes
		/// cannot be decoded from each other's bytes.
		/// </summary>
		private readonly System.Collections.Generic.List<string> _monsters = new System.Collections.Generic.List<string>();
		[ProtoBuf.ProtoMember(3, Name="monsters", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<string> monsters
		{
			get { return _monsters; }
		}
	    
		/// <summary>
		/// Strings under tag 4, each element written as its own record.
		/// </summary>
		private readonly System.Collections.Generic.List<string> _boxs = new System.Collections.Generic.List<string>();
		[ProtoBuf.ProtoMember(4, Name="boxs", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<string> boxs
		{
			get { return _boxs; }
		}
	    
		/// <summary>
		/// Strings under tag 5; an empty list writes nothing.
		/// </summary>
		private readonly System.Collections.Generic.List<string> _towers = new System.Collections.Generic.List<string>();
		[ProtoBuf.ProtoMember(5, Name="towers", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<string> towers
		{
			get { return _towers; }
		}
	    
		/// <summary>
		/// Strings under tag 6, filled by appending on read.
		/// </summary>
		private readonly System.Collections.Generic.List<string> _items = new System.Collections.Generic.List<string>();
		[ProtoBuf.ProtoMember(6, Name="items", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<string> items
		{
			get { return _items; }
		}
	    
		/// <summary>
		/// Strings under tag 7, the highest tag in this class.
		/// </summary>
		private readonly System.Collections.Generic.List<string> _mines = new System.Collections.Generic.List<string>();
		[ProtoBuf.ProtoMember(7, Name="mines", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<string> mines
		{
			get { return _mines; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="CgMapElementEnter")]
	public partial class CgMapElementEnter : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// No declared fields; only kept undeclared fields are written.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="CgMapElementLeave")]
	public class CgMapElementLeave : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// No declared fields; the message body is empty on the wire.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name="CgMapElementMove")]
	public class CgMapElementMove : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// All six floats use a fixed four bytes plus a one-byte tag, so a message with every field
		/// nonzero is 6 × 5 = 30 bytes, and each field that is 0.0 takes nothing.
		/// </summary>
		private float _angle = default(float);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="angle", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float angle
		{
			get { return _angle; }
			set { _angle = value; }
		}
		
		/// <summary>
		/// Four-byte float under tag 2; 0.0 is omitted.
		/// </summary>
		private float _x = default(float);
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="x", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float x
		{
			get { return _x; }
			set { _x = value; }
		}
		
		/// <summary>
		/// Four-byte float under tag 3; 0.0 is omitted.
		/// </summary>
		private float _y = default(float);
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="y", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float y
		{
			get { return _y; }
			set { _y = value; }
		}
		
		/// <summary>
		/// The x and y parts of the direction are separate fields, so either can be 0.0 and left
		/// out while the other is sent.
		/// </summary>
		private float _directX = default(float);
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name="directX", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float directX
		{
			get { return _directX; }
			set { _directX = value; }
		}
		
		/// <summary>
		/// Four-byte float under tag 5, read independently of directX.
		/// </summary>
		private float _directY = default(float);
		[ProtoBuf.ProtoMember(5, IsRequired = false, Name="directY", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float directY
		{
			get { return _directY; }
			set { _directY = value; }
		}
		
		/// <summary>
		/// Four-byte float under tag 6; a distance of 0.0 is not written and reads back as 0.0.
		/// </summary>
		private float _distance = default(float);
		[ProtoBuf.ProtoMember(6, IsRequired = false, Name="distance", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float distance
		{
			get { return _distance; }
			set { _distance = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
