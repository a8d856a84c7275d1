/*
 * Declares protobuf-net contracts for rank lists and friend flower ranks. CgRankGet selects a
 * PsRankType and PsRankGroup, with an isFriend int and an fbegin-to-fend range. GcRankGet repeats
 * type, group and isFriend at the same field numbers, then adds a members list, a selfRank and an
 * optional selfInfo. CgFriendSendFlowerRank carries one roleId, and GcFriendSendFlowerRank a list
 * of PsFriendFlowerInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Protocol
{
  [Serializable, ProtoContract(Name = @"CgRankGet")]
  public class CgRankGet : IExtensible
  {
    private PsRankType _type;
    /// <summary>
    /// Enum fields are written as varints; a value equal to the declared UNKNOW default is not
    /// sent.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement), DefaultValue(PsRankType.RANK_TYPE_UNKNOW)]
    public  PsRankType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private PsRankGroup _group;
    [ProtoMember(2, IsRequired = false, Name = @"group", DataFormat = DataFormat.TwosComplement), DefaultValue(PsRankGroup.RANK_GROUP_UNKNOW)]
    public  PsRankGroup group
    {
      get { return _group; }
      set { _group = value; }
    }
    private int _isFriend;
    /// <summary>
    /// isFriend is an int, not a bool; 0 is omitted, and any other value, such as 1, is sent as a
    /// varint.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"isFriend", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int isFriend
    {
      get { return _isFriend; }
      set { _isFriend = value; }
    }
    private int _fbegin;
    /// <summary>
    /// fbegin and fend travel as separate optional ints, and nothing here enforces their order or
    /// range.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"fbegin", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int fbegin
    {
      get { return _fbegin; }
      set { _fbegin = value; }
    }
    private int _fend;
    /// <summary>
    /// For fbegin 0 and fend 49 only fend is sent, as 0x28 0x31, because 0 equals the default.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name = @"fend", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int fend
    {
      get { return _fend; }
      set { _fend = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"GcRankGet")]
  public class GcRankGet : IExtensible
  {
    private PsRankType _type;
    /// <summary>
    /// Fields 1 to 3 match CgRankGet in number and type, so values copied across from a request
    /// encode to the same bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement), DefaultValue(PsRankType.RANK_TYPE_UNKNOW)]
    public  PsRankType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private PsRankGroup _group;
    [ProtoMember(2, IsRequired = false, Name = @"group", DataFormat = DataFormat.TwosComplement), DefaultValue(PsRankGroup.RANK_GROUP_UNKNOW)]
    public  PsRankGroup group
    {
      get { return _group; }
      set { _group = value; }
    }
    private int _isFriend;
    [ProtoMember(3, IsRequired = false, Name = @"isFriend", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int isFriend
    {
      get { return _isFriend; }
      set { _isFriend = value; }
    }
    private readonly List<PsRoleRankInfo> _members = new List<PsRoleRankInfo>();
    /// <summary>
    /// Field 4 sits between isFriend and selfRank, and each PsRoleRankInfo is its own
    /// length-delimited entry tagged 0x22. The list is readonly, so a reused instance gathers the
    /// entries of every read.
    /// </summary>
    [ProtoMember(4, Name = @"members", DataFormat = DataFormat.Default)]
    public List<PsRoleRankInfo> members
    {
      get { return _members; }
    }
  
    private int _selfRank;
    /// <summary>
    /// A rank of 0 is omitted, so a 0 and an absent selfRank both read back as 0.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name = @"selfRank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public  int selfRank
    {
      get { return _selfRank; }
      set { _selfRank = value; }
    }
    private PsRoleRankInfo _selfInfo = null;
    /// <summary>
    /// Null unless field 6 arrives or is set, so readers must check it; it is written under tag
    /// 0x32 only when not null.
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name = @"selfInfo", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public PsRoleRankInfo selfInfo
    {
      get { return _selfInfo; }
      set { _selfInfo = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"CgFriendSendFlowerRank")]
  public class CgFriendSendFlowerRank : IExtensible
  {
    private string _roleId = string.Empty;
    /// <summary>
    /// Sends only roleId; a value equal to the default produces an empty body.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.Default), DefaultValue("")]
    public  string roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name = @"GcFriendSendFlowerRank")]
  public class GcFriendSendFlowerRank : IExtensible
  {
    /// <summary>
    /// Never null, and each PsFriendFlowerInfo is its own entry under tag 0x0A; an empty list
    /// writes no bytes.
    /// </summary>
    private readonly List<PsFriendFlowerInfo> _info = new List<PsFriendFlowerInfo>();
    [ProtoMember(1, Name = @"info", DataFormat = DataFormat.Default)]
    public List<PsFriendFlowerInfo> info
    {
      get { return _info; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
