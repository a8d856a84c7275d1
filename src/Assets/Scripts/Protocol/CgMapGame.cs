/*
 * Declares protobuf-net message classes. Each one maps its properties to numbered protobuf fields
 * through ProtoMember attributes, so the serializer, not these classes, reads and writes the
 * bytes. No class calls another; they are linked only through field types such as PsElementMove,
 * PsSnake and the Ps enums. Every scalar field is optional and has a DefaultValue equal to its
 * initializer, so a field left at its default is not written, and a reader that does not see it
 * keeps the initializer. Repeated fields are getter-only lists created with the object, and each
 * class keeps an extension store so that unknown fields survive a read-and-write cycle.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace Protocol {
    /// <summary>
    /// SerializableAttribute only opts the type into .NET runtime serialization. The protobuf wire
    /// layout comes entirely from ProtoContract and the ProtoMember numbers below.
    /// </summary>
    [SerializableAttribute()]
	[ProtoContract(Name=@"GcMapElementMove")]
	public class GcMapElementMove : IExtensible
	{
		/// <summary>
		/// The list is readonly and exposed without a setter, so callers fill it with Add.
		/// protobuf-net appends decoded items to this same instance, which means merging into an
		/// object that already holds items adds to them rather than replacing them.
		/// </summary>
		private readonly List<PsElementMove> _elements = new List<PsElementMove>();
		/// <summary>
		/// Only the number 1 reaches the wire; Name is used only for schema export. Changing this
		/// number breaks compatibility with any peer still using the old one, while renaming the
		/// property does not. An empty list writes nothing at all.
		/// </summary>
		[ProtoMember(1, Name=@"elements")]
		public List<PsElementMove> elements
		{
			get { return _elements; }
		}

		/// <summary>
		/// Created lazily and filled only with fields whose tags this class does not declare, so
		/// such data is kept across a read-and-write cycle.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Implemented explicitly, so it is reachable only through IExtensible. With
		/// createIfMissing false it may return null when no unknown fields were read.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapElementUpdate")]
	public class GcMapElementUpdate : IExtensible
	{
		/// <summary>
		/// Starts as the empty string, which equals the DefaultValue below. A message whose
		/// elementId is "" therefore carries no field 1, and the reader sees "" again.
		/// </summary>
		private string _elementId = string.Empty;
		/// <summary>
		/// Strings use wire type 2 (length-delimited). The tag byte is (1 &lt;&lt; 3) | 2 = 0x0A,
		/// so "ab" is written as 0A 02 followed by the two bytes of UTF-8.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"elementId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string elementId
		{
			get { return _elementId; }
			set { _elementId = value; }
		}

		/// <summary>
		/// A nested message that stays null until assigned. A null value writes no field 2, so
		/// readers get null back when the sender left it unset.
		/// </summary>
		private PsSnake _snake = null;
		/// <summary>
		/// The nested PsSnake is written as a length-delimited sub-message under tag 2. Its own
		/// layout comes from that class's contract.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"snake", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public PsSnake snake
		{
			get { return _snake; }
			set { _snake = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapElementEnter")]
	public class GcMapElementEnter : IExtensible
	{
		/// <summary>
		/// Both stageId and mapId default to "", so an entry with neither field set serializes to
		/// an empty body.
		/// </summary>
		private string _stageId = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"stageId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string stageId
		{
			get { return _stageId; }
			set { _stageId = value; }
		}

		private string _mapId = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"mapId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string mapId
		{
			get { return _mapId; }
			set { _mapId = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapElementGrowth")]
	public class GcMapElementGrowth : IExtensible
	{
		/// <summary>
		/// Like the other list fields, this is a repeated field. Each PsMapElementGrowth is written
		/// as its own tag-1 sub-message, in list order.
		/// </summary>
		private readonly List<PsMapElementGrowth> _mapElementGrowth = new List<PsMapElementGrowth>();
		[ProtoMember(1, Name=@"mapElementGrowth")]
		public List<PsMapElementGrowth> mapElementGrowth
		{
			get { return _mapElementGrowth; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"CgMapElementCollide")]
	public class CgMapElementCollide : IExtensible
	{
		/// <summary>
		/// targetId and sourceId are independent strings. The serializer does not check that they
		/// differ or that either one is non-empty.
		/// </summary>
		private string _targetId = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"targetId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string targetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}

		/// <summary>
		/// ROLE is both the initializer and the DefaultValue. A collide with targetType ROLE
		/// therefore omits field 2, and a reader that does not find the field keeps ROLE, so both
		/// ends see the same value.
		/// </summary>
		private PsElementType _targetType = PsElementType.ROLE;
		/// <summary>
		/// With TwosComplement, an enum is written as its underlying integer in varint form. A
		/// negative enum value would be sign-extended and take ten bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"targetType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PsElementType.ROLE)]
		public PsElementType targetType
		{
			get { return _targetType; }
			set { _targetType = value; }
		}

		private string _sourceId = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"sourceId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string sourceId
		{
			get { return _sourceId; }
			set { _sourceId = value; }
		}

		private string _bulletId = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"bulletId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string bulletId
		{
			get { return _bulletId; }
			set { _bulletId = value; }
		}

		/// <summary>
		/// Zero is the default, so x = 0 is omitted. Any other value always takes four bytes,
		/// because the field is fixed-size.
		/// </summary>
		private float _x = default(float);
		/// <summary>
		/// FixedSize puts the float on the wire as a 32-bit IEEE 754 value with wire type 5. The
		/// tag byte is (5 &lt;&lt; 3) | 5 = 0x2D, and 1.5 follows as 00 00 C0 3F in little-endian
		/// order.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"x", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(default(float))]
		public float x
		{
			get { return _x; }
			set { _x = value; }
		}

		private float _y = default(float);
		[ProtoMember(6, IsRequired = false, Name=@"y", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(default(float))]
		public float y
		{
			get { return _y; }
			set { _y = value; }
		}

		/// <summary>
		/// sourceType sits at tag 7, after the floats, even though it pairs with sourceId at tag 3.
		/// Only the tag numbers matter for decoding, so the order in which properties are declared
		/// is irrelevant.
		/// </summary>
		private PsElementType _sourceType = PsElementType.ROLE;
		[ProtoMember(7, IsRequired = false, Name=@"sourceType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PsElementType.ROLE)]
		public PsElementType sourceType
		{
			get { return _sourceType; }
			set { _sourceType = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapElementDead")]
	public class GcMapElementDead : IExtensible
	{
		private readonly List<PsMapElementDead> _psMapElementDead = new List<PsMapElementDead>();
		[ProtoMember(1, Name=@"psMapElementDead")]
		public List<PsMapElementDead> psMapElementDead
		{
			get { return _psMapElementDead; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"CgMapElementReborn")]
	public class CgMapElementReborn : IExtensible
	{
		/// <summary>
		/// FREE is the default and is never written. A reborn request with type FREE therefore
		/// produces an empty message body.
		/// </summary>
		private PsRebornType _type = PsRebornType.FREE;
		[ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PsRebornType.FREE)]
		public PsRebornType type
		{
			get { return _type; }
			set { _type = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"CgMapElementFire")]
	public class CgMapElementFire : IExtensible
	{
		/// <summary>
		/// Declares no fields, so an instance serializes to zero bytes unless unknown fields were
		/// read into the extension store.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"CgMapElementSpeedup")]
	public class CgMapElementSpeedup : IExtensible
	{
		/// <summary>
		/// There is no initializer, so the field starts as false, which matches the DefaultValue.
		/// Only true is ever written, as tag byte 0x08 followed by 0x01.
		/// </summary>
		private bool _speed;
		[ProtoMember(1, IsRequired = false, Name=@"speed", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		public bool speed
		{
			get { return _speed; }
			set { _speed = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapElementSpeedup")]
	public class GcMapElementSpeedup : IExtensible
	{
		private readonly List<PsMapElementSpeedup> _psMapElementSpeedup = new List<PsMapElementSpeedup>();
		[ProtoMember(1, Name=@"psMapElementSpeedup")]
		public List<PsMapElementSpeedup> psMapElementSpeedup
		{
			get { return _psMapElementSpeedup; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapCrystalUpdate")]
	public class GcMapCrystalUpdate : IExtensible
	{
		/// <summary>
		/// Holds every PsMapCrystal entry carried by one update. An update with no crystals is
		/// indistinguishable on the wire from one whose list was never touched.
		/// </summary>
		private readonly List<PsMapCrystal> _crystal = new List<PsMapCrystal>();
		[ProtoMember(1, Name=@"crystal")]
		public List<PsMapCrystal> crystal
		{
			get { return _crystal; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapBulletUpdate")]
	public class GcMapBulletUpdate : IExtensible
	{
		/// <summary>
		/// A plain int count with default 0. Zero is omitted, and a reader that does not see the
		/// field also gets 0.
		/// </summary>
		private int _bulletCount = default(int);
		/// <summary>
		/// TwosComplement writes a normal varint. For example, a count of 300 becomes 0x08 0xAC
		/// 0x02, and a negative count would take ten bytes because it is sign-extended to 64 bits.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"bulletCount", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int bulletCount
		{
			get { return _bulletCount; }
			set { _bulletCount = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapMonsterUpdate")]
	public class GcMapMonsterUpdate : IExtensible
	{
		/// <summary>
		/// Each monster is written as a separate length-delimited tag-1 entry. The decoded list
		/// keeps the order the sender used.
		/// </summary>
		private readonly List<PsMapMonster> _monsters = new List<PsMapMonster>();
		[ProtoMember(1, Name=@"monsters")]
		public List<PsMapMonster> monsters
		{
			get { return _monsters; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapBoxUpdate")]
	public class GcMapBoxUpdate : IExtensible
	{
		private string _elementId = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"elementId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string elementId
		{
			get { return _elementId; }
			set { _elementId = value; }
		}

		private PsElementType _elementType = PsElementType.ROLE;
		[ProtoMember(2, IsRequired = false, Name=@"elementType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PsElementType.ROLE)]
		public PsElementType elementType
		{
			get { return _elementType; }
			set { _elementType = value; }
		}

		/// <summary>
		/// An integer coordinate, unlike the float x and y of other messages. For example, targetX
		/// = 300 encodes as tag 0x18 followed by AC 02, while 0 is not written.
		/// </summary>
		private int _targetX = default(int);
		[ProtoMember(3, IsRequired = false, Name=@"targetX", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int targetX
		{
			get { return _targetX; }
			set { _targetX = value; }
		}

		private int _targetY = default(int);
		[ProtoMember(4, IsRequired = false, Name=@"targetY", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int targetY
		{
			get { return _targetY; }
			set { _targetY = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapBulletHit")]
	public class GcMapBulletHit : IExtensible
	{
		/// <summary>
		/// Identifies the bullet as a string. bulletDamage and type are plain ints, so the
		/// serializer places no range limit on them.
		/// </summary>
		private string _bulletId = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"bulletId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string bulletId
		{
			get { return _bulletId; }
			set { _bulletId = value; }
		}

		private int _bulletDamage = default(int);
		[ProtoMember(2, IsRequired = false, Name=@"bulletDamage", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int bulletDamage
		{
			get { return _bulletDamage; }
			set { _bulletDamage = value; }
		}

		private string _elementId = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"elementId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string elementId
		{
			get { return _elementId; }
			set { _elementId = value; }
		}

		private PsElementType _elementType = PsElementType.ROLE;
		[ProtoMember(4, IsRequired = false, Name=@"elementType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PsElementType.ROLE)]
		public PsElementType elementType
		{
			get { return _elementType; }
			set { _elementType = value; }
		}

		/// <summary>
		/// The property name is type, but it is a raw int rather than an enum, so any integer
		/// decodes without being mapped to named values.
		/// </summary>
		private int _type = default(int);
		[ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private float _x = default(float);
		[ProtoMember(6, IsRequired = false, Name=@"x", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(default(float))]
		public float x
		{
			get { return _x; }
			set { _x = value; }
		}

		private float _y = default(float);
		[ProtoMember(7, IsRequired = false, Name=@"y", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(default(float))]
		public float y
		{
			get { return _y; }
			set { _y = value; }
		}

		/// <summary>
		/// An int flag rather than a bool. Zero is omitted, and any non-zero value is written as a
		/// varint under tag 8.
		/// </summary>
		private int _isHit = default(int);
		[ProtoMember(8, IsRequired = false, Name=@"isHit", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int isHit
		{
			get { return _isHit; }
			set { _isHit = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapElementAttributeUpdate")]
	public class GcMapElementAttributeUpdate : IExtensible
	{
		/// <summary>
		/// Each PsMapElementAttributeUpdate is a separate tag-1 sub-message. Repeated entries for
		/// the same element are kept as they are, in order.
		/// </summary>
		private readonly List<PsMapElementAttributeUpdate> _psMapElementAttributeUpdate = new List<PsMapElementAttributeUpdate>();
		[ProtoMember(1, Name=@"psMapElementAttributeUpdate")]
		public List<PsMapElementAttributeUpdate> psMapElementAttributeUpdate
		{
			get { return _psMapElementAttributeUpdate; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapElementEat")]
	public class GcMapElementEat : IExtensible
	{
		private string _elementId = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"elementId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string elementId
		{
			get { return _elementId; }
			set { _elementId = value; }
		}

		private PsElementType _elementType = PsElementType.ROLE;
		[ProtoMember(2, IsRequired = false, Name=@"elementType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PsElementType.ROLE)]
		public PsElementType elementType
		{
			get { return _elementType; }
			set { _elementType = value; }
		}

		/// <summary>
		/// foods and items are independent repeated string fields under tags 3 and 4. Duplicates
		/// and empty strings are written as given.
		/// </summary>
		private readonly List<string> _foods = new List<string>();
		[ProtoMember(3, Name=@"foods")]
		public List<string> foods
		{
			get { return _foods; }
		}

		private readonly List<string> _items = new List<string>();
		[ProtoMember(4, Name=@"items")]
		public List<string> items
		{
			get { return _items; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapElementStateUpdate")]
	public class GcMapElementStateUpdate : IExtensible
	{
		private string _elementId = string.Empty;
		[ProtoMember(1, IsRequired = false, Name=@"elementId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string elementId
		{
			get { return _elementId; }
			set { _elementId = value; }
		}

		private PsElementType _elementType = PsElementType.ROLE;
		[ProtoMember(2, IsRequired = false, Name=@"elementType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PsElementType.ROLE)]
		public PsElementType elementType
		{
			get { return _elementType; }
			set { _elementType = value; }
		}

		/// <summary>
		/// adds and removes are separate lists, and nothing here stops the same PsStateType from
		/// appearing in both or appearing twice.
		/// </summary>
		private readonly List<PsStateType> _adds = new List<PsStateType>();
		/// <summary>
		/// A repeated enum without IsPacked, so each entry is written with its own tag-3 key
		/// followed by a varint.
		/// </summary>
		[ProtoMember(3, Name=@"adds", DataFormat = DataFormat.TwosComplement)]
		public List<PsStateType> adds
		{
			get { return _adds; }
		}

		private readonly List<PsStateType> _removes = new List<PsStateType>();
		[ProtoMember(4, Name=@"removes", DataFormat = DataFormat.TwosComplement)]
		public List<PsStateType> removes
		{
			get { return _removes; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"CgMapMineFire")]
	public class CgMapMineFire : IExtensible
	{
		/// <summary>
		/// STATE_UNKNOW is the default, so it is never written. A message set to it serializes to
		/// an empty body.
		/// </summary>
		private PsStateType _type = PsStateType.STATE_UNKNOW;
		[ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PsStateType.STATE_UNKNOW)]
		public PsStateType type
		{
			get { return _type; }
			set { _type = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapMineFire")]
	public class GcMapMineFire : IExtensible
	{
		/// <summary>
		/// A repeated int that can hold duplicate values. An empty list writes nothing.
		/// </summary>
		private readonly List<int> _launchNum = new List<int>();
		/// <summary>
		/// This field is not packed, so every number carries its own key. Three entries produce
		/// three tag bytes of 0x08, each followed by a varint.
		/// </summary>
		[ProtoMember(1, Name=@"launchNum", DataFormat = DataFormat.TwosComplement)]
		public List<int> launchNum
		{
			get { return _launchNum; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapEatResource")]
	public class GcMapEatResource : IExtensible
	{
		private readonly List<PsMapEatResource> _psMapEatResource = new List<PsMapEatResource>();
		[ProtoMember(1, Name=@"psMapEatResource")]
		public List<PsMapEatResource> psMapEatResource
		{
			get { return _psMapEatResource; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapDrop")]
	public class GcMapDrop : IExtensible
	{
		private readonly List<PsMapDrop> _psMapDrop = new List<PsMapDrop>();
		[ProtoMember(1, Name=@"psMapDrop")]
		public List<PsMapDrop> psMapDrop
		{
			get { return _psMapDrop; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcMapMineHit")]
	public class GcMapMineHit : IExtensible
	{
		private readonly List<PsMapMineHit> _psMapMineHit = new List<PsMapMineHit>();
		[ProtoMember(1, Name=@"psMapMineHit")]
		public List<PsMapMineHit> psMapMineHit
		{
			get { return _psMapMineHit; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"CgServerMove")]
	public class CgServerMove : IExtensible
	{
		/// <summary>
		/// No fields are declared, so the wire body is empty unless extension data was captured.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcServerMove")]
	public class GcServerMove : IExtensible
	{
		/// <summary>
		/// points, ids and paths are three separate repeated fields. The serializer does not tie
		/// their lengths or positions to one another, so any pairing is up to the code that reads
		/// them.
		/// </summary>
		private readonly List<PsVector> _points = new List<PsVector>();
		[ProtoMember(1, Name=@"points")]
		public List<PsVector> points
		{
			get { return _points; }
		}

		private readonly List<string> _ids = new List<string>();
		[ProtoMember(2, Name=@"ids")]
		public List<string> ids
		{
			get { return _ids; }
		}

		/// <summary>
		/// Each PsSnakePath is written as a tag-3 sub-message, after all the points and ids. On
		/// read, protobuf-net accepts these tags in any order.
		/// </summary>
		private readonly List<PsSnakePath> _paths = new List<PsSnakePath>();
		[ProtoMember(3, Name=@"paths")]
		public List<PsSnakePath> paths
		{
			get { return _paths; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"CgBattleOver")]
	public class CgBattleOver : IExtensible
	{
		/// <summary>
		/// Declares no fields of its own and only keeps the extension store, so serializing it
		/// writes nothing beyond captured unknown fields.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[SerializableAttribute()]
	[ProtoContract(Name=@"GcBattleReply")]
	public class GcBattleReply : IExtensible
	{
		/// <summary>
		/// ROOM_TYPE_UNKNOW is the default, so a reply carrying that value omits field 1 and
		/// decodes back to the same value.
		/// </summary>
		private PsRoomType _type = PsRoomType.ROOM_TYPE_UNKNOW;
		[ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PsRoomType.ROOM_TYPE_UNKNOW)]
		public PsRoomType type
		{
			get { return _type; }
			set { _type = value; }
		}

		private string _stageId = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"stageId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string stageId
		{
			get { return _stageId; }
			set { _stageId = value; }
		}

		/// <summary>
		/// An arbitrary string that the serializer does not parse or validate. An empty serverInfo
		/// is not written at all.
		/// </summary>
		private string _serverInfo = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"serverInfo", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string serverInfo
		{
			get { return _serverInfo; }
			set { _serverInfo = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
