/*
 * Plain message classes that protobuf-net reads and writes in the Protocol Buffers wire format,
 * with each property bound to a fixed field number by its ProtoMember attribute. When writing, the
 * serializer walks the tagged properties and emits each value that differs from its DefaultValue.
 * When reading, it sets properties by tag and leaves absent ones at their field initializers.
 * PsSimpleGoods, PsTeamMemberInfo and PsRoleInfo travel as repeated sub-messages inside PsEmail,
 * PsTeamInfo and PsChatRoomInfo. Every class keeps a private extension slot so that fields it does
 * not declare survive a read followed by a write.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol
{
	///<summary>
	///点
	///</summary>
    [global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "PsPoint")]
	public class PsPoint : global::ProtoBuf.IExtensible
	{
        ///<summary>
        ///横坐标
        ///</summary>
 		private int _x;
 		/// <summary>
 		/// TwosComplement means a plain varint on the wire. For example, x = 5 takes one byte after
 		/// the one-byte key (1&lt;&lt;3)|0 = 0x08, but any negative x is sign-extended to ten
 		/// bytes. Because DefaultValue is 0, an x of 0 is not written at all, and a reader leaves
 		/// _x at 0.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="x", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValue(default(int))]
        public int x
 		{
 			get { return _x; }
 			// The setter accepts any int with no range check, so out-of-range coordinates are
 			// carried unchanged.
 			set { _x = value; }
 		}

        ///<summary>
        ///纵坐标
        ///</summary>
 		private int _y;
 		/// <summary>
 		/// Tag 2 separates y from x's tag 1. The number, not the property name, identifies the
 		/// value on the wire, so renaming y keeps old payloads readable while renumbering it does
 		/// not.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="y", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int y
 		{
 			get { return _y; }
 			set { _y = value; }
 		}
 		/// <summary>
 		/// Holds fields whose numbers this class does not declare. protobuf-net fills it lazily
 		/// while reading, and it stays null until such a field arrives or storage is requested with
 		/// createIfMissing set.
 		/// </summary>
 		private ProtoBuf.IExtension extensionObject;
 		
    /// <summary>
    /// Implemented explicitly, so the hook is reachable only through IExtensible and not on
    /// PsPoint's public members. Extensible.GetExtensionObject creates storage in the ref field
    /// only when createIfMissing is true; otherwise it returns what is already there, possibly
    /// null.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  	}

	///<summary>
	///向量
	///</summary>
    [global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "PsVector")]
	public class PsVector : global::ProtoBuf.IExtensible
	{
        ///<summary>
        ///横坐标
        ///</summary>
 		private float _x;
 		/// <summary>
 		/// FixedSize writes each float as a 4-byte value with wire type 5, unlike PsPoint's varint
 		/// ints with wire type 0. A PsPoint payload therefore does not line up with PsVector's
 		/// fields, even though both classes use tags 1 and 2.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="x", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float x
 		{
 			get { return _x; }
 			set { _x = value; }
 		}

        ///<summary>
        ///纵坐标
        ///</summary>
 		private float _y;
 		/// <summary>
 		/// A y of 0.0f equals the DefaultValue and is omitted. Any other value, even one as small
 		/// as 0.001f, costs 4 bytes plus a one-byte key.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="y", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float y
 		{
 			get { return _y; }
 			set { _y = value; }
 		}
 		/// <summary>
 		/// This store belongs to the instance. Copying x and y into another PsVector does not carry
 		/// unknown fields along; they stay with the object that was deserialized.
 		/// </summary>
 		private ProtoBuf.IExtension extensionObject;
 		
    /// <summary>
    /// protobuf-net calls this with createIfMissing true when an unrecognized tag appears during a
    /// read. During a write, it uses the stored extension data to emit those fields again.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  	}

	///<summary>
	///房间信息
	///</summary>
    [global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "PsRoomInfo")]
	public class PsRoomInfo : global::ProtoBuf.IExtensible
	{
        ///<summary>
        ///ID
        ///</summary>
 		private string _roomId = string.Empty;
 		/// <summary>
 		/// roomId starts as string.Empty, and DefaultValue("") matches it, so an empty id is not
 		/// sent and reads back as empty. A null assigned through the setter is also not written and
 		/// arrives as string.Empty rather than null.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="roomId", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string roomId
 		{
 			get { return _roomId; }
 			// No trimming or validation happens here; whatever is assigned, null included, is held
 			// until serialization.
 			set { _roomId = value; }
 		}

        ///<summary>
        ///类型
        ///</summary>
 		private PsRoomType _type;
 		/// <summary>
 		/// The enum is written as its integer value in a varint. Only a type equal to
 		/// ROOM_TYPE_UNKNOW, the declared DefaultValue, is left out of the payload.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(PsRoomType.ROOM_TYPE_UNKNOW)]
        public PsRoomType type
 		{
 			get { return _type; }
 			set { _type = value; }
 		}

        ///<summary>
        ///创建时间
        ///</summary>
 		private long _createTime;
 		/// <summary>
 		/// createTime is a long varint carried 7 bits per byte. A value such as 1,700,000,000,000
 		/// has 41 significant bits and so needs 6 bytes, while 0 is omitted.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="createTime", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long createTime
 		{
 			get { return _createTime; }
 			set { _createTime = value; }
 		}

        ///<summary>
        ///分数
        ///</summary>
 		private int _score;
 		/// <summary>
 		/// score is an int here but a long in PsRoleRankInfo and PsFriendInfo. Both widths use the
 		/// same varint encoding, so changing this property between int and long keeps existing
 		/// payloads readable as long as values fit in an int.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="score", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int score
 		{
 			get { return _score; }
 			set { _score = value; }
 		}
 		/// <summary>
 		/// PsRoomInfo keeps its own unknown-field buffer. Extra tags from a sender with a wider
 		/// schema are kept and written out again, not dropped.
 		/// </summary>
 		private ProtoBuf.IExtension extensionObject;
 		
    /// <summary>
    /// Callers holding a PsRoomInfo reference must cast to IExtensible to reach this method.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  	}

	///<summary>
	///玩家排名信息
	///</summary>
    [global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "PsRoleRankInfo")]
	public class PsRoleRankInfo : global::ProtoBuf.IExtensible
	{
        ///<summary>
        ///用户ID
        ///</summary>
 		private string _userId = string.Empty;
 		/// <summary>
 		/// userId and roleId are separate fields 1 and 2. Nothing here links them or requires both,
 		/// so an entry may carry either one empty.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="userId", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string userId
 		{
 			get { return _userId; }
 			set { _userId = value; }
 		}

        ///<summary>
        ///玩家ID
        ///</summary>
 		private string _roleId = string.Empty;
 		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="roleId", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string roleId
 		{
 			get { return _roleId; }
 			set { _roleId = value; }
 		}

        ///<summary>
        ///名字
        ///</summary>
 		private string _name = string.Empty;
 		/// <summary>
 		/// Strings go out as length-prefixed UTF-8. A name of three CJK characters uses 9 payload
 		/// bytes, plus one length byte and the one-byte key (3&lt;&lt;3)|2 = 26.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="name", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string name
 		{
 			get { return _name; }
 			set { _name = value; }
 		}

        ///<summary>
        ///头像
        ///</summary>
 		private string _face = string.Empty;
 		/// <summary>
 		/// face is an arbitrary string on the wire; this class places no constraint on its format.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="face", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string face
 		{
 			get { return _face; }
 			set { _face = value; }
 		}

        ///<summary>
        ///性别
        ///</summary>
 		private int _sex;
 		/// <summary>
 		/// sex is a bare int rather than an enum, so this class attaches no meaning to its numbers.
 		/// Only 0, the DefaultValue, is skipped when writing.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="sex", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int sex
 		{
 			get { return _sex; }
 			set { _sex = value; }
 		}

        ///<summary>
        ///分数
        ///</summary>
 		private long _score;
 		/// <summary>
 		/// Declared long, so scores beyond int range fit. A negative score is still sign-extended
 		/// to a ten-byte varint under TwosComplement.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="score", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long score
 		{
 			get { return _score; }
 			set { _score = value; }
 		}

        ///<summary>
        ///签名
        ///</summary>
 		private string _sign = string.Empty;
 		/// <summary>
 		/// sign follows the same empty-string rule as the other text fields: "" and null are both
 		/// left out and read back as string.Empty.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="sign", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string sign
 		{
 			get { return _sign; }
 			set { _sign = value; }
 		}

        ///<summary>
        ///会员等级
        ///</summary>
 		private int _cardLevel;
 		/// <summary>
 		/// cardLevel uses tag 8 here, while PsFriendInfo puts cardLevel at 12 and PsTeamMemberInfo
 		/// at 10. Tags only have to be unique within one class, so these numbers are unrelated
 		/// across messages.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(8, IsRequired=false, Name="cardLevel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int cardLevel
 		{
 			get { return _cardLevel; }
 			set { _cardLevel = value; }
 		}
 		/// <summary>
 		/// Unknown-field storage for a rank entry, created on demand.
 		/// </summary>
 		private ProtoBuf.IExtension extensionObject;
 		
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  	}

	///<summary>
	///物品
	///</summary>
    [global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "PsSimpleGoods")]
	public class PsSimpleGoods : global::ProtoBuf.IExtensible
	{
        ///<summary>
        ///唯一ID
        ///</summary>
 		private string _metaId = string.Empty;
 		/// <summary>
 		/// metaId identifies the goods kind by string, with count and type travelling beside it as
 		/// fields 2 and 3.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="metaId", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string metaId
 		{
 			get { return _metaId; }
 			set { _metaId = value; }
 		}

        ///<summary>
        ///数量
        ///</summary>
 		private int _count;
 		/// <summary>
 		/// count has no lower bound enforced. Since 0 is omitted, a receiver cannot tell an
 		/// explicit 0 from a count that was never set.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int count
 		{
 			get { return _count; }
 			set { _count = value; }
 		}

        ///<summary>
        ///类型
        ///</summary>
 		private PsTitleType _type;
 		/// <summary>
 		/// type uses PsTitleType. Only its TITLE_UNKNOW member matches the DefaultValue and is left
 		/// out of the payload.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(PsTitleType.TITLE_UNKNOW)]
        public PsTitleType type
 		{
 			get { return _type; }
 			set { _type = value; }
 		}
 		/// <summary>
 		/// Each PsSimpleGoods inside an email's items list carries its own extension store,
 		/// separate from the email's.
 		/// </summary>
 		private ProtoBuf.IExtension extensionObject;
 		
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  	}

	///<summary>
	///邮件
	///</summary>
    [global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "PsEmail")]
	public class PsEmail : global::ProtoBuf.IExtensible
	{
        ///<summary>
        ///ID
        ///</summary>
 		private string _id = string.Empty;
 		/// <summary>
 		/// id is field 1 of the email message and follows the empty-string default rule, so an
 		/// email with no id set sends no field 1 at all.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string id
 		{
 			get { return _id; }
 			set { _id = value; }
 		}

        ///<summary>
        ///接收GUID
        ///</summary>
 		private string _roleId = string.Empty;
 		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="roleId", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string roleId
 		{
 			get { return _roleId; }
 			set { _roleId = value; }
 		}

        ///<summary>
        ///标题
        ///</summary>
 		private string _title = string.Empty;
 		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="title", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string title
 		{
 			get { return _title; }
 			set { _title = value; }
 		}

        ///<summary>
        ///内容
        ///</summary>
 		private string _content = string.Empty;
 		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="content", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string content
 		{
 			get { return _content; }
 			set { _content = value; }
 		}

        ///<summary>
        ///类型
        ///</summary>
 		private int _type;
 		/// <summary>
 		/// type is a bare int here, not an enum; 0 is the value omitted on the wire.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type
 		{
 			get { return _type; }
 			set { _type = value; }
 		}

        ///<summary>
        ///读取状态
        ///</summary>
 		private int _status;
 		/// <summary>
 		/// status is an int with no enum attached. As elsewhere, a value of 0 is not transmitted
 		/// and a receiver sees the initializer's 0.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="status", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int status
 		{
 			get { return _status; }
 			set { _status = value; }
 		}

        ///<summary>
        ///附件物品
        ///</summary>
 		private readonly List<PsSimpleGoods> _items = new List<PsSimpleGoods>();
		/// <summary>
		/// No IsPacked is set, so each goods entry is written as its own length-delimited field
		/// with key (7&lt;&lt;3)|2 = 58. The property has only a getter, so protobuf-net adds
		/// decoded entries to the existing list; deserializing into an email that already holds
		/// items appends to them instead of replacing them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, Name="items", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PsSimpleGoods> items
		{
			// Returns the single list created with the object. Callers change attachments through
			// it because the field is readonly and there is no setter.
			get { return _items; }
		}
			
        ///<summary>
        ///创建时间
        ///</summary>
 		private long _createTime;
 		/// <summary>
 		/// createTime is tag 8, placed after the repeated items at tag 7. The order of declaration
 		/// does not affect decoding, since each value is found by its tag.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(8, IsRequired=false, Name="createTime", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long createTime
 		{
 			get { return _createTime; }
 			set { _createTime = value; }
 		}

        ///<summary>
        ///有效期
        ///</summary>
 		private long _validTime;
 		/// <summary>
 		/// validTime is stored independently of createTime; nothing here derives one from the other
 		/// or checks their order.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(9, IsRequired=false, Name="validTime", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long validTime
 		{
 			get { return _validTime; }
 			set { _validTime = value; }
 		}
 		/// <summary>
 		/// Unknown fields of an email, including any unknown tags read alongside the attachments,
 		/// land here.
 		/// </summary>
 		private ProtoBuf.IExtension extensionObject;
 		
    /// <summary>
    /// Same lazy creation as the other classes: storage appears only when protobuf-net or a caller
    /// asks with createIfMissing true.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  	}

	///<summary>
	///好友信息
	///</summary>
    [global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "PsFriendInfo")]
	public class PsFriendInfo : global::ProtoBuf.IExtensible
	{
        ///<summary>
        ///用户ID
        ///</summary>
 		private string _userId = string.Empty;
 		/// <summary>
 		/// userId is the first of five string fields that open the friend record. An empty userId
 		/// is not written, just like the empty roleId, name, face and area.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="userId", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string userId
 		{
 			get { return _userId; }
 			set { _userId = value; }
 		}

        ///<summary>
        ///玩家ID
        ///</summary>
 		private string _roleId = string.Empty;
 		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="roleId", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string roleId
 		{
 			get { return _roleId; }
 			set { _roleId = value; }
 		}

        ///<summary>
        ///姓名
        ///</summary>
 		private string _name = string.Empty;
 		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="name", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string name
 		{
 			get { return _name; }
 			set { _name = value; }
 		}

        ///<summary>
        ///头像
        ///</summary>
 		private string _face = string.Empty;
 		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="face", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string face
 		{
 			get { return _face; }
 			set { _face = value; }
 		}

        ///<summary>
        ///地区
        ///</summary>
 		private string _area = string.Empty;
 		/// <summary>
 		/// area is free text with no format enforced here.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="area", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string area
 		{
 			get { return _area; }
 			set { _area = value; }
 		}

        ///<summary>
        ///签名
        ///</summary>
 		private string _signature = string.Empty;
 		/// <summary>
 		/// Field numbers jump from 5 to 7 here, leaving 6 unused by this class. A payload that
 		/// still carries field 6 has it kept in the extension buffer rather than lost.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="signature", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string signature
 		{
 			get { return _signature; }
 			set { _signature = value; }
 		}

        ///<summary>
        ///鲜花数
        ///</summary>
 		private long _flowers;
 		/// <summary>
 		/// flowers is a long varint, so a count of 200 takes 2 bytes: 200 exceeds 127 and spills
 		/// into a second 7-bit group.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(8, IsRequired=false, Name="flowers", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long flowers
 		{
 			get { return _flowers; }
 			set { _flowers = value; }
 		}

        ///<summary>
        ///粉丝数
        ///</summary>
 		private long _fans;
 		/// <summary>
 		/// fans uses the same long varint encoding, so large follower counts cost more bytes but
 		/// never overflow an int.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(9, IsRequired=false, Name="fans", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long fans
 		{
 			get { return _fans; }
 			set { _fans = value; }
 		}

        ///<summary>
        ///总积分
        ///</summary>
 		private long _score;
 		/// <summary>
 		/// score at tag 10 is a long, unlike PsRoomInfo's int score at tag 4. The two classes are
 		/// decoded independently.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(10, IsRequired=false, Name="score", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long score
 		{
 			get { return _score; }
 			set { _score = value; }
 		}

        ///<summary>
        ///性别
        ///</summary>
 		private int _sex;
 		[global::ProtoBuf.ProtoMember(11, IsRequired=false, Name="sex", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int sex
 		{
 			get { return _sex; }
 			set { _sex = value; }
 		}

        ///<summary>
        ///会员等级
        ///</summary>
 		private int _cardLevel;
 		/// <summary>
 		/// Tag 12 still fits in a one-byte key, (12&lt;&lt;3)|0 = 96. Tags up to 15 stay one byte.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(12, IsRequired=false, Name="cardLevel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int cardLevel
 		{
 			get { return _cardLevel; }
 			set { _cardLevel = value; }
 		}

        ///<summary>
        ///读取状态
        ///</summary>
 		private int _read;
 		/// <summary>
 		/// From tag 20 on, the key needs two bytes. For read, (20&lt;&lt;3)|0 = 160 is above 127
 		/// and spills into a second varint byte.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(20, IsRequired=false, Name="read", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int read
 		{
 			get { return _read; }
 			set { _read = value; }
 		}

        ///<summary>
        ///状态
        ///</summary>
 		private PsStateType _state;
 		/// <summary>
 		/// state is an enum written as its integer value; only STATE_UNKNOW, the DefaultValue, is
 		/// skipped.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(21, IsRequired=false, Name="state", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(PsStateType.STATE_UNKNOW)]
        public PsStateType state
 		{
 			get { return _state; }
 			set { _state = value; }
 		}

        ///<summary>
        ///好友关系
        ///</summary>
 		private PsFriendRelationType _relation;
 		/// <summary>
 		/// relation follows the same enum rule, with FRD_RELATION_UNKNOW as the omitted value.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(22, IsRequired=false, Name="relation", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(PsFriendRelationType.FRD_RELATION_UNKNOW)]
        public PsFriendRelationType relation
 		{
 			get { return _relation; }
 			set { _relation = value; }
 		}

        ///<summary>
        ///加入时间
        ///</summary>
 		private long _createTime;
 		/// <summary>
 		/// Key for tag 23 is (23&lt;&lt;3)|0 = 184, two bytes. The long value follows with up to
 		/// ten more bytes.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(23, IsRequired=false, Name="createTime", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long createTime
 		{
 			get { return _createTime; }
 			set { _createTime = value; }
 		}
 		/// <summary>
 		/// Extension store for the friend record. It holds any of the gap tags such as 6 or 13 to
 		/// 19 that a sender may include.
 		/// </summary>
 		private ProtoBuf.IExtension extensionObject;
 		
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  	}

	///<summary>
	///开关信息
	///</summary>
    [global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "PsSwitchInfo")]
	public class PsSwitchInfo : global::ProtoBuf.IExtensible
	{
        ///<summary>
        ///类型
        ///</summary>
 		private PsSwitchType _type;
 		/// <summary>
 		/// type names which switch this entry describes; SWITCH_UNKNOW is omitted on the wire.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(PsSwitchType.SWITCH_UNKNOW)]
        public PsSwitchType type
 		{
 			get { return _type; }
 			set { _type = value; }
 		}

        ///<summary>
        ///状态
        ///</summary>
 		private int _status;
 		/// <summary>
 		/// status is an int with no meaning attached here. A switch whose status is 0 sends only
 		/// its type, or nothing if type is also at its default.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="status", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int status
 		{
 			get { return _status; }
 			set { _status = value; }
 		}
 		private ProtoBuf.IExtension extensionObject;
 		
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  	}

	///<summary>
	///队伍成员信息
	///</summary>
    [global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "PsTeamMemberInfo")]
	public class PsTeamMemberInfo : global::ProtoBuf.IExtensible
	{
        ///<summary>
        ///玩家ID
        ///</summary>
 		private string _roleId = string.Empty;
 		/// <summary>
 		/// roleId identifies the member within a PsTeamInfo's members list; nothing in this class
 		/// enforces uniqueness across that list.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="roleId", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string roleId
 		{
 			get { return _roleId; }
 			set { _roleId = value; }
 		}

        ///<summary>
        ///名字
        ///</summary>
 		private string _name = string.Empty;
 		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="name", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string name
 		{
 			get { return _name; }
 			set { _name = value; }
 		}

        ///<summary>
        ///头像
        ///</summary>
 		private string _face = string.Empty;
 		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="face", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string face
 		{
 			get { return _face; }
 			set { _face = value; }
 		}

        ///<summary>
        ///外框
        ///</summary>
 		private string _frame = string.Empty;
 		/// <summary>
 		/// frame is another free-form string field, omitted when empty.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="frame", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string frame
 		{
 			get { return _frame; }
 			set { _frame = value; }
 		}

        ///<summary>
        ///段位
        ///</summary>
 		private int _segment;
 		/// <summary>
 		/// segment and level are independent ints. Neither is checked against the other, and each
 		/// is omitted when 0.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="segment", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int segment
 		{
 			get { return _segment; }
 			set { _segment = value; }
 		}

        ///<summary>
        ///等级
        ///</summary>
 		private int _level;
 		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int level
 		{
 			get { return _level; }
 			set { _level = value; }
 		}

        ///<summary>
        ///位置
        ///</summary>
 		private int _position;
 		/// <summary>
 		/// position is an int with 0 as DefaultValue, so a member placed at position 0 looks on the
 		/// wire the same as one whose position was never set.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="position", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int position
 		{
 			get { return _position; }
 			set { _position = value; }
 		}

        ///<summary>
        ///阵营
        ///</summary>
 		private PsCampType _camp;
 		/// <summary>
 		/// camp is an enum. Only CAMP_TYPE_UNKNOW is skipped when writing.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(8, IsRequired=false, Name="camp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(PsCampType.CAMP_TYPE_UNKNOW)]
        public PsCampType camp
 		{
 			get { return _camp; }
 			set { _camp = value; }
 		}

        ///<summary>
        ///性别
        ///</summary>
 		private int _sex;
 		[global::ProtoBuf.ProtoMember(9, IsRequired=false, Name="sex", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int sex
 		{
 			get { return _sex; }
 			set { _sex = value; }
 		}

        ///<summary>
        ///会员等级
        ///</summary>
 		private int _cardLevel;
 		/// <summary>
 		/// cardLevel at tag 10 is the last declared field of a team member. Higher tags received
 		/// from a sender land in the extension store.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(10, IsRequired=false, Name="cardLevel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int cardLevel
 		{
 			get { return _cardLevel; }
 			set { _cardLevel = value; }
 		}
 		private ProtoBuf.IExtension extensionObject;
 		
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  	}

	///<summary>
	///队伍
	///</summary>
    [global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "PsTeamInfo")]
	public class PsTeamInfo : global::ProtoBuf.IExtensible
	{
        ///<summary>
        ///ID
        ///</summary>
 		private string _id = string.Empty;
 		/// <summary>
 		/// id is the team's string key, omitted when empty like the other identifiers.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string id
 		{
 			get { return _id; }
 			set { _id = value; }
 		}

        ///<summary>
        ///队长ID
        ///</summary>
 		private string _leaderId = string.Empty;
 		/// <summary>
 		/// leaderId is a plain string. Nothing here checks that it matches the roleId of any entry
 		/// in members.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="leaderId", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string leaderId
 		{
 			get { return _leaderId; }
 			set { _leaderId = value; }
 		}

        ///<summary>
        ///房间类型
        ///</summary>
 		private PsRoomType _roomType;
 		/// <summary>
 		/// roomType reuses PsRoomType, with ROOM_TYPE_UNKNOW as the value left out of the payload.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="roomType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(PsRoomType.ROOM_TYPE_UNKNOW)]
        public PsRoomType roomType
 		{
 			get { return _roomType; }
 			set { _roomType = value; }
 		}

        ///<summary>
        ///成员数组
        ///</summary>
 		private readonly List<PsTeamMemberInfo> _members = new List<PsTeamMemberInfo>();
		/// <summary>
		/// Repeated tag 4 with one length-delimited entry per member. List order is kept across a
		/// round trip, and decoding into a non-empty team appends to the existing members.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name="members", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PsTeamMemberInfo> members
		{
			// Getter-only access to the readonly list; callers add or remove members on this
			// instance rather than assigning a new list.
			get { return _members; }
		}
			
 		private ProtoBuf.IExtension extensionObject;
 		
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  	}

	///<summary>
	///BUFF信息
	///</summary>
    [global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "PsBuffInfo")]
	public class PsBuffInfo : global::ProtoBuf.IExtensible
	{
        ///<summary>
        ///ID
        ///</summary>
 		private string _id = string.Empty;
 		/// <summary>
 		/// id and buffMetaId are separate strings. Several buff instances with different ids can
 		/// share one buffMetaId; nothing here enforces any link between them.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string id
 		{
 			get { return _id; }
 			set { _id = value; }
 		}

        ///<summary>
        ///原始BuffID
        ///</summary>
 		private string _buffMetaId = string.Empty;
 		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="buffMetaId", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string buffMetaId
 		{
 			get { return _buffMetaId; }
 			set { _buffMetaId = value; }
 		}

        ///<summary>
        ///持续时间(单位：毫秒)
        ///</summary>
 		private int _duration;
 		/// <summary>
 		/// As an int of milliseconds, duration tops out at 2,147,483,647, about 24.8 days. A
 		/// duration of 0 is not transmitted.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="duration", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int duration
 		{
 			get { return _duration; }
 			set { _duration = value; }
 		}
 		private ProtoBuf.IExtension extensionObject;
 		
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  	}
	
	///<summary>
	///属性信息
	///</summary>
    [global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "PsAttributeInfo")]
	public class PsAttributeInfo : global::ProtoBuf.IExtensible
	{
        ///<summary>
        ///类型
        ///</summary>
 		private PsAttributeType _type;
 		/// <summary>
 		/// type selects which attribute value describes; ATTR_UNKNOW is the omitted default.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(PsAttributeType.ATTR_UNKNOW)]
        public PsAttributeType type
 		{
 			get { return _type; }
 			set { _type = value; }
 		}

        ///<summary>
        ///属性值
        ///</summary>
 		private float _value;
 		/// <summary>
 		/// value is a fixed 4-byte float. An attribute value of exactly 0.0f is dropped from the
 		/// payload and reads back as 0.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="value", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float value
 		{
 			get { return _value; }
 			set { _value = value; }
 		}
 		private ProtoBuf.IExtension extensionObject;
 		
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  	}

	///<summary>
	///聊天频道信息
	///</summary>
    [global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "PsChatRoomInfo")]
	public class PsChatRoomInfo : global::ProtoBuf.IExtensible
	{
        ///<summary>
        ///ID
        ///</summary>
 		private string _id = string.Empty;
 		/// <summary>
 		/// id is the channel's string key.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string id
 		{
 			get { return _id; }
 			set { _id = value; }
 		}

        ///<summary>
        ///类型
        ///</summary>
 		private PsChatRoomType _type;
 		/// <summary>
 		/// type uses PsChatRoomType; CHAT_UNKNOW is the value skipped on the wire.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(PsChatRoomType.CHAT_UNKNOW)]
        public PsChatRoomType type
 		{
 			get { return _type; }
 			set { _type = value; }
 		}

        ///<summary>
        ///成员列表
        ///</summary>
 		private readonly List<PsRoleInfo> _members = new List<PsRoleInfo>();
		/// <summary>
		/// Each member is a full PsRoleInfo message written as a length-delimited entry under tag
		/// 3. A large channel therefore serializes every member record inside this one message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name="members", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PsRoleInfo> members
		{
			// The only list instance for this channel. Deserializing into an existing
			// PsChatRoomInfo adds to it rather than clearing it.
			get { return _members; }
		}
			
 		private ProtoBuf.IExtension extensionObject;
 		
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  	}
	
	///<summary>
	///角色任务
	///</summary>
    [global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "PsMission")]
	public class PsMission : global::ProtoBuf.IExtensible
	{
        ///<summary>
        ///任务ID
        ///</summary>
 		private string _missionId = string.Empty;
 		/// <summary>
 		/// missionId is the string key of the mission; an empty id is not written.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="missionId", DataFormat=global::ProtoBuf.DataFormat.Default)]
 		[global::System.ComponentModel.DefaultValueAttribute("")]
        public string missionId
 		{
 			get { return _missionId; }
 			set { _missionId = value; }
 		}

        ///<summary>
        ///进度
        ///</summary>
 		private long _progress;
 		/// <summary>
 		/// progress is a long varint. A progress of 1000 needs 2 bytes, and 0 is omitted.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="progress", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long progress
 		{
 			get { return _progress; }
 			set { _progress = value; }
 		}

        ///<summary>
        ///状态
        ///</summary>
 		private int _status;
 		/// <summary>
 		/// status is an int with no enum attached here. A mission with status 0 sends only its id
 		/// and progress.
 		/// </summary>
 		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="status", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
 		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int status
 		{
 			get { return _status; }
 			set { _status = value; }
 		}
 		/// <summary>
 		/// Extension storage for a mission, holding any tags beyond 3.
 		/// </summary>
 		private ProtoBuf.IExtension extensionObject;
 		
    /// <summary>
    /// Reached through IExtensible when protobuf-net meets unknown mission fields or writes them
    /// back.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  	}
}
