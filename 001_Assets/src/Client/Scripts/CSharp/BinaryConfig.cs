/*
 * Declares protobuf-net message contracts for friend lists, per-friend records, offline friend
 * messages, goods and auction data, and carries no logic beyond presence tracking. Each scalar or
 * nested member has a public backing field, a private flag that only its property setter raises,
 * and a matching Specified property; protobuf-net reads that Specified property to decide whether
 * to write the member. Nested messages tie the types together: SMDFriendMember is reused inside
 * SMDFriendUnit, SMDOtherFriendUnit, SMDFriend.Recents and SMDFriendOfflineMsgUnit, and the list
 * containers SMDFriend, SMDFriendOfflineMsg and SMDAuction hold the rest. Wire identity comes only
 * from the ProtoMember tag numbers, never from member order or names.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ProtoBuf;
using UnityEngine;
namespace Shark
{
  /// <summary>
  /// Top-level friend state: four lists of sub-messages plus counters and week markers. The Message
  /// number on the class is separate from the ProtoMember tags inside it, so the two can be changed
  /// independently without clashing.
  /// </summary>
  [Message(1861)]
	[global::ProtoBuf.ProtoContract()]
	public  class SMDFriend
	{
    /// <summary>
    /// Raised only by the FriendCount setter and never cleared. It stays false while a value exists
    /// only in the field initializer, and it becomes true once protobuf-net decodes the member,
    /// because decoding assigns through the property.
    /// </summary>
    private bool FriendCountHasVal;
    /// <summary>
    /// Public backing field. Assigning it directly skips the setter, so FriendCountHasVal stays
    /// false and FriendCountSpecified reports false, and serialization can leave the member out.
    /// Assign the property instead when the value must be sent.
    /// </summary>
    public  byte[] _FriendCount = null ;
		/// <summary>
		/// Tag 2 is written as a length-delimited byte string. Renumbering the tag would break
		/// payloads already encoded with it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"FriendCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  byte[] FriendCount
    {
    get {return _FriendCount;}
		  set { _FriendCount = value; FriendCountHasVal=true; }
    }
    /// <summary>
    /// Reference-typed members need both a non-null value and a raised flag. Setting the property
    /// to null raises the flag, yet this still returns false, so a null array is never offered for
    /// writing.
    /// </summary>
    public bool FriendCountSpecified
    {
      get {return FriendCount != null && FriendCountHasVal ;}
    }
    private bool WeekReceiveCountHasVal;
    public  int _WeekReceiveCount = default(int);
		/// <summary>
		/// TwosComplement writes the int as a plain varint. 300 takes two bytes (0xAC 0x02), but
		/// any negative value such as -1 is sign-extended to 64 bits and takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"WeekReceiveCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int WeekReceiveCount
    {
    get {return _WeekReceiveCount;}
		  set { _WeekReceiveCount = value; WeekReceiveCountHasVal=true; }
    }
    public bool WeekReceiveCountSpecified
    {
      // The getter is read, but the result depends only on the flag. A value-typed member set
      // explicitly to 0 still counts as specified, so a stored zero can be told apart from a
      // member that was never set.
      get {var val = WeekReceiveCount;return WeekReceiveCountHasVal ;}
    }
    private bool WeekSendCountHasVal;
    public  int _WeekSendCount = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"WeekSendCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int WeekSendCount
    {
    get {return _WeekSendCount;}
		  set { _WeekSendCount = value; WeekSendCountHasVal=true; }
    }
    public bool WeekSendCountSpecified
    {
      get {var val = WeekSendCount;return WeekSendCountHasVal ;}
    }
    private bool LastReceiveWeekTimeHasVal;
    public  int _LastReceiveWeekTime = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"LastReceiveWeekTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int LastReceiveWeekTime
    {
    get {return _LastReceiveWeekTime;}
		  set { _LastReceiveWeekTime = value; LastReceiveWeekTimeHasVal=true; }
    }
    public bool LastReceiveWeekTimeSpecified
    {
      get {var val = LastReceiveWeekTime;return LastReceiveWeekTimeHasVal ;}
    }
    private bool LastSendWeekTimeHasVal;
    public  int _LastSendWeekTime = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"LastSendWeekTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int LastSendWeekTime
    {
    get {return _LastSendWeekTime;}
		  set { _LastSendWeekTime = value; LastSendWeekTimeHasVal=true; }
    }
    public bool LastSendWeekTimeSpecified
    {
      get {var val = LastSendWeekTime;return LastSendWeekTimeHasVal ;}
    }
    private bool HistoryReceiveCountHasVal;
    public  int _HistoryReceiveCount = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"HistoryReceiveCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int HistoryReceiveCount
    {
    get {return _HistoryReceiveCount;}
		  set { _HistoryReceiveCount = value; HistoryReceiveCountHasVal=true; }
    }
    public bool HistoryReceiveCountSpecified
    {
      get {var val = HistoryReceiveCount;return HistoryReceiveCountHasVal ;}
    }
    private bool HistorySendCountHasVal;
    public  int _HistorySendCount = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"HistorySendCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int HistorySendCount
    {
    get {return _HistorySendCount;}
		  set { _HistorySendCount = value; HistorySendCountHasVal=true; }
    }
    public bool HistorySendCountSpecified
    {
      get {var val = HistorySendCount;return HistorySendCountHasVal ;}
    }
		/// <summary>
		/// Lists have no Specified property. An empty list writes nothing, and the initializer
		/// keeps the list non-null unless code replaces it. During decoding, protobuf-net appends
		/// to the existing list, so deserializing into an instance that already holds entries keeps
		/// them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = @"Friends", TypeName = "Shark.SMDFriendUnit")]
		public  List<SMDFriendUnit> Friends = new List<SMDFriendUnit>();
	
		/// <summary>
		/// Tag 3. Each element is an SMDOtherFriendUnit carrying its own Guid, Time and optional
		/// nested member.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"OtherFirendGuid", TypeName = "Shark.SMDOtherFriendUnit")]
		public  List<SMDOtherFriendUnit> OtherFirendGuid = new List<SMDOtherFriendUnit>();
	
		/// <summary>
		/// Tag 4 holds SMDFriendSendItemRecord entries. Nothing here stops two entries from sharing
		/// the same Guid and SendDay.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"SendItemRecord", TypeName = "Shark.SMDFriendSendItemRecord")]
		public  List<SMDFriendSendItemRecord> SendItemRecord = new List<SMDFriendSendItemRecord>();
	
		/// <summary>
		/// Tag 5 stores SMDFriendMember values directly. Friends (tag 1) instead wraps each member
		/// in an SMDFriendUnit that carries the extra point, type and group fields.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Recents", TypeName = "Shark.SMDFriendMember")]
		public  List<SMDFriendMember> Recents = new List<SMDFriendMember>();
	
	}
	
  /// <summary>
  /// Three required scalars. Like every type here, each one is independently flagged as set or
  /// unset.
  /// </summary>
  [Message(1862)]
[global::ProtoBuf.ProtoContract()]
	public  class SMDFriendSendItemRecord
	{
    private bool GuidHasVal;
    /// <summary>
    /// A long under TwosComplement is a 64-bit varint, up to ten bytes. Small positive ids stay
    /// short, and negative ones always take the full ten.
    /// </summary>
    public  long _Guid = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  long Guid
    {
    get {return _Guid;}
		  set { _Guid = value; GuidHasVal=true; }
    }
    public bool GuidSpecified
    {
      get {var val = Guid;return GuidHasVal ;}
    }
    private bool SendDayHasVal;
    public  int _SendDay = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"SendDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int SendDay
    {
    get {return _SendDay;}
		  set { _SendDay = value; SendDayHasVal=true; }
    }
    public bool SendDaySpecified
    {
      get {var val = SendDay;return SendDayHasVal ;}
    }
    private bool SendCountHasVal;
    public  int _SendCount = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"SendCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int SendCount
    {
    get {return _SendCount;}
		  set { _SendCount = value; SendCountHasVal=true; }
    }
    public bool SendCountSpecified
    {
      get {var val = SendCount;return SendCountHasVal ;}
    }
	}
	
  /// <summary>
  /// One entry of SMDFriend.OtherFirendGuid. It pairs an id and a long time value with an optional
  /// nested member.
  /// </summary>
  [Message(1863)]
[global::ProtoBuf.ProtoContract()]
	public  class SMDOtherFriendUnit
	{
    private bool GuidHasVal;
    public  long _Guid = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  long Guid
    {
    get {return _Guid;}
		  set { _Guid = value; GuidHasVal=true; }
    }
    public bool GuidSpecified
    {
      get {var val = Guid;return GuidHasVal ;}
    }
    private bool TimeHasVal;
    public  long _Time = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  long Time
    {
    get {return _Time;}
		  set { _Time = value; TimeHasVal=true; }
    }
    public bool TimeSpecified
    {
      get {var val = Time;return TimeHasVal ;}
    }
    private bool OtherFriendMemberHasVal;
    /// <summary>
    /// Starts as null. OtherFriendMemberSpecified stays false until a non-null value is assigned
    /// through the property.
    /// </summary>
    public  SMDFriendMember _OtherFriendMember = default(SMDFriendMember);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"OtherFriendMember", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  SMDFriendMember OtherFriendMember
    {
    get {return _OtherFriendMember;}
		  set { _OtherFriendMember = value; OtherFriendMemberHasVal=true; }
    }
    public bool OtherFriendMemberSpecified
    {
      // Both checks are needed. A cleared reference (set to null) has its flag raised but must not
      // be reported as present.
      get {return OtherFriendMember != null && OtherFriendMemberHasVal ;}
    }
  }
	
  /// <summary>
  /// One entry of SMDFriend.Friends. It wraps a required SMDFriendMember and adds six int or bool
  /// fields.
  /// </summary>
  [Message(1864)]
[global::ProtoBuf.ProtoContract()]
	public  class SMDFriendUnit
	{
    private bool MemberHasVal;
    /// <summary>
    /// Initialized to null even though tag 1 is marked required. A freshly constructed unit has no
    /// member until Member is assigned.
    /// </summary>
    public  SMDFriendMember _Member = null ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Member", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  SMDFriendMember Member
    {
    get {return _Member;}
		  set { _Member = value; MemberHasVal=true; }
    }
    public bool MemberSpecified
    {
      // Returns false for a unit built without a member. Callers reading Member must handle null
      // when this is false.
      get {return Member != null && MemberHasVal ;}
    }
    private bool FriendPointHasVal;
    public  int _FriendPoint = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"FriendPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int FriendPoint
    {
    get {return _FriendPoint;}
		  set { _FriendPoint = value; FriendPointHasVal=true; }
    }
    public bool FriendPointSpecified
    {
      get {var val = FriendPoint;return FriendPointHasVal ;}
    }
    private bool TypeHasVal;
    public  int _Type = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int Type
    {
    get {return _Type;}
		  set { _Type = value; TypeHasVal=true; }
    }
    public bool TypeSpecified
    {
      get {var val = Type;return TypeHasVal ;}
    }
    private bool GroupHasVal;
    public  int _Group = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int Group
    {
    get {return _Group;}
		  set { _Group = value; GroupHasVal=true; }
    }
    public bool GroupSpecified
    {
      get {var val = Group;return GroupHasVal ;}
    }
    private bool IsVerifHasVal;
    /// <summary>
    /// A bool is written as a varint of 0 or 1. The flag, not the value, records whether false was
    /// set on purpose.
    /// </summary>
    public  bool _IsVerif = default(bool);
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"IsVerif", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  bool IsVerif
    {
    get {return _IsVerif;}
		  set { _IsVerif = value; IsVerifHasVal=true; }
    }
    public bool IsVerifSpecified
    {
      get {var val = IsVerif;return IsVerifHasVal ;}
    }
    private bool DayTimeHasVal;
    public  int _DayTime = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"DayTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int DayTime
    {
    get {return _DayTime;}
		  set { _DayTime = value; DayTimeHasVal=true; }
    }
    public bool DayTimeSpecified
    {
      get {var val = DayTime;return DayTimeHasVal ;}
    }
    private bool DayFriendPointHasVal;
    public  int _DayFriendPoint = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"DayFriendPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int DayFriendPoint
    {
    get {return _DayFriendPoint;}
		  set { _DayFriendPoint = value; DayFriendPointHasVal=true; }
    }
    public bool DayFriendPointSpecified
    {
      get {var val = DayFriendPoint;return DayFriendPointHasVal ;}
    }
  }
	
  /// <summary>
  /// Shared profile record used by four other messages here. A change to its tags affects every
  /// message that embeds it.
  /// </summary>
  [Message(1865)]
[global::ProtoBuf.ProtoContract()]
	public  class SMDFriendMember
	{
    private bool GuidHasVal;
    public  long _Guid = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  long Guid
    {
    get {return _Guid;}
		  set { _Guid = value; GuidHasVal=true; }
    }
    public bool GuidSpecified
    {
      get {var val = Guid;return GuidHasVal ;}
    }
    private bool NameHasVal;
    /// <summary>
    /// Strings default to null. Unlike the int members, NameSpecified requires a non-null value as
    /// well as the raised flag.
    /// </summary>
    public  string _Name = default(string);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  string Name
    {
    get {return _Name;}
		  set { _Name = value; NameHasVal=true; }
    }
    public bool NameSpecified
    {
      get {return Name != null && NameHasVal ;}
    }
    private bool LevelHasVal;
    public  int _Level = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int Level
    {
    get {return _Level;}
		  set { _Level = value; LevelHasVal=true; }
    }
    public bool LevelSpecified
    {
      get {var val = Level;return LevelHasVal ;}
    }
    private bool MenpaiHasVal;
    public  int _Menpai = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Menpai", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int Menpai
    {
    get {return _Menpai;}
		  set { _Menpai = value; MenpaiHasVal=true; }
    }
    public bool MenpaiSpecified
    {
      get {var val = Menpai;return MenpaiHasVal ;}
    }
    private bool PortraitHasVal;
    public  int _Portrait = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Portrait", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int Portrait
    {
    get {return _Portrait;}
		  set { _Portrait = value; PortraitHasVal=true; }
    }
    public bool PortraitSpecified
    {
      get {var val = Portrait;return PortraitHasVal ;}
    }
    private bool GuildIdHasVal;
    public  long _GuildId = default(long);
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"GuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  long GuildId
    {
    get {return _GuildId;}
		  set { _GuildId = value; GuildIdHasVal=true; }
    }
    public bool GuildIdSpecified
    {
      get {var val = GuildId;return GuildIdHasVal ;}
    }
    private bool isOnlineHasVal;
    public  bool _isOnline = default(bool);
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"isOnline", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  bool isOnline
    {
    get {return _isOnline;}
		  set { _isOnline = value; isOnlineHasVal=true; }
    }
    public bool isOnlineSpecified
    {
      get {var val = isOnline;return isOnlineHasVal ;}
    }
    private bool ObjIdHasVal;
    public  int _ObjId = default(int);
		/// <summary>
		/// DataFormat.Default for an int in protobuf-net gives the same varint encoding as the
		/// TwosComplement members around it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"ObjId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  int ObjId
    {
    get {return _ObjId;}
		  set { _ObjId = value; ObjIdHasVal=true; }
    }
    public bool ObjIdSpecified
    {
      get {var val = ObjId;return ObjIdHasVal ;}
    }
    private bool CombatValueHasVal;
    public  long _CombatValue = default(long);
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"CombatValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  long CombatValue
    {
    get {return _CombatValue;}
		  set { _CombatValue = value; CombatValueHasVal=true; }
    }
    public bool CombatValueSpecified
    {
      get {var val = CombatValue;return CombatValueHasVal ;}
    }
    private bool ReamlLevelHasVal;
    public  int _ReamlLevel = default(int);
		/// <summary>
		/// Tag 10 keeps this spelling as its Name, and the Name is not part of the binary encoding;
		/// only the number is.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"ReamlLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int ReamlLevel
    {
    get {return _ReamlLevel;}
		  set { _ReamlLevel = value; ReamlLevelHasVal=true; }
    }
    public bool ReamlLevelSpecified
    {
      get {var val = ReamlLevel;return ReamlLevelHasVal ;}
    }
    private bool GuildnameHasVal;
    public  string _Guildname = default(string);
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"Guildname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  string Guildname
    {
    get {return _Guildname;}
		  set { _Guildname = value; GuildnameHasVal=true; }
    }
    public bool GuildnameSpecified
    {
      get {return Guildname != null && GuildnameHasVal ;}
    }
    private bool SexHasVal;
    public  int _Sex = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int Sex
    {
    get {return _Sex;}
		  set { _Sex = value; SexHasVal=true; }
    }
    public bool SexSpecified
    {
      get {var val = Sex;return SexHasVal ;}
    }
  }
	
  /// <summary>
  /// One offline message unit. It holds sender and receiver ids, text, optional attachments (links,
  /// item lists, a deal record, a member profile, an artifact, audio) and presentation ints. Tags
  /// 12 to 25 are all optional.
  /// </summary>
  [Message(1866)]
[global::ProtoBuf.ProtoContract()]
	public  class SMDFriendOfflineMsgUnit
	{
    private bool SenderGuidHasVal;
    public  long _SenderGuid = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"SenderGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  long SenderGuid
    {
    get {return _SenderGuid;}
		  set { _SenderGuid = value; SenderGuidHasVal=true; }
    }
    public bool SenderGuidSpecified
    {
      get {var val = SenderGuid;return SenderGuidHasVal ;}
    }
    private bool RecGuidHasVal;
    public  long _RecGuid = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"RecGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  long RecGuid
    {
    get {return _RecGuid;}
		  set { _RecGuid = value; RecGuidHasVal=true; }
    }
    public bool RecGuidSpecified
    {
      get {var val = RecGuid;return RecGuidHasVal ;}
    }
    private bool SendTimeHasVal;
    public  long _SendTime = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"SendTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  long SendTime
    {
    get {return _SendTime;}
		  set { _SendTime = value; SendTimeHasVal=true; }
    }
    public bool SendTimeSpecified
    {
      get {var val = SendTime;return SendTimeHasVal ;}
    }
    private bool SenderNameHasVal;
    public  string _SenderName = default(string);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"SenderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  string SenderName
    {
    get {return _SenderName;}
		  set { _SenderName = value; SenderNameHasVal=true; }
    }
    public bool SenderNameSpecified
    {
      get {return SenderName != null && SenderNameHasVal ;}
    }
    private bool MessageHasVal;
    public  string _Message = default(string);
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Message", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  string Message
    {
    get {return _Message;}
		  set { _Message = value; MessageHasVal=true; }
    }
    public bool MessageSpecified
    {
      get {return Message != null && MessageHasVal ;}
    }
		/// <summary>
		/// Declared before tags 6 and 7, yet the tag numbers alone decide the encoding, so moving
		/// members in the source does not change the wire format.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"UrlData", TypeName = "Shark.UrlData")]
		public  List<UrlData> UrlData = new List<UrlData>();
	
    private bool TypeHasVal;
    public  int _Type = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int Type
    {
    get {return _Type;}
		  set { _Type = value; TypeHasVal=true; }
    }
    public bool TypeSpecified
    {
      get {var val = Type;return TypeHasVal ;}
    }
    private bool MsgResultHasVal;
    public  int _MsgResult = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"MsgResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int MsgResult
    {
    get {return _MsgResult;}
		  set { _MsgResult = value; MsgResultHasVal=true; }
    }
    public bool MsgResultSpecified
    {
      get {var val = MsgResult;return MsgResultHasVal ;}
    }
		/// <summary>
		/// ItemIdList (tag 9) and ItemCountList (tag 10) are independent lists. Nothing here keeps
		/// them the same length or pairs their entries by index. They are not packed, so three ids
		/// are written as three separate key-plus-varint pairs.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"ItemIdList", TypeName = "Shark.int")]
		public  List<int> ItemIdList = new List<int>();
	
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"ItemCountList", TypeName = "Shark.int")]
		public  List<int> ItemCountList = new List<int>();
	
    private bool UnitTypeHasVal;
    public  int _UnitType = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"UnitType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int UnitType
    {
    get {return _UnitType;}
		  set { _UnitType = value; UnitTypeHasVal=true; }
    }
    public bool UnitTypeSpecified
    {
      get {var val = UnitType;return UnitTypeHasVal ;}
    }
    private bool DealRecordHasVal;
    /// <summary>
    /// Optional nested record. It stays null, and DealRecordSpecified stays false, unless a sender
    /// includes it.
    /// </summary>
    public  SMDAuctionDealRecord _DealRecord = default(SMDAuctionDealRecord);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"DealRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  SMDAuctionDealRecord DealRecord
    {
    get {return _DealRecord;}
		  set { _DealRecord = value; DealRecordHasVal=true; }
    }
    public bool DealRecordSpecified
    {
      get {return DealRecord != null && DealRecordHasVal ;}
    }
    private bool FriendMemberHasVal;
    public  SMDFriendMember _FriendMember = default(SMDFriendMember);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"FriendMember", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  SMDFriendMember FriendMember
    {
    get {return _FriendMember;}
		  set { _FriendMember = value; FriendMemberHasVal=true; }
    }
    public bool FriendMemberSpecified
    {
      get {return FriendMember != null && FriendMemberHasVal ;}
    }
    private bool ArtifactUnitHasVal;
    public  SMDArtifactUnit _ArtifactUnit = default(SMDArtifactUnit);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"ArtifactUnit", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  SMDArtifactUnit ArtifactUnit
    {
    get {return _ArtifactUnit;}
		  set { _ArtifactUnit = value; ArtifactUnitHasVal=true; }
    }
    public bool ArtifactUnitSpecified
    {
      get {return ArtifactUnit != null && ArtifactUnitHasVal ;}
    }
    private bool IsForeverHasVal;
    public  bool _IsForever = default(bool);
		/// <summary>
		/// Optional bool. If IsForever is never assigned, IsForeverSpecified returns false and the
		/// member can be left off the wire entirely, unlike the required members above.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"IsForever", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  bool IsForever
    {
    get {return _IsForever;}
		  set { _IsForever = value; IsForeverHasVal=true; }
    }
    public bool IsForeverSpecified
    {
      get {var val = IsForever;return IsForeverHasVal ;}
    }
    private bool SoundDataGuidHasVal;
    /// <summary>
    /// Unsigned 64-bit varint. From tag 16 on, the field key itself needs two bytes, because (16
    /// &lt;&lt; 3) = 128 no longer fits in one varint byte.
    /// </summary>
    public  ulong _SoundDataGuid = default(ulong);
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"SoundDataGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  ulong SoundDataGuid
    {
    get {return _SoundDataGuid;}
		  set { _SoundDataGuid = value; SoundDataGuidHasVal=true; }
    }
    public bool SoundDataGuidSpecified
    {
      get {var val = SoundDataGuid;return SoundDataGuidHasVal ;}
    }
    private bool SoundDataHasVal;
    /// <summary>
    /// Raw audio bytes are kept as one length-delimited field. SoundDataSpecified requires both a
    /// non-null array and the flag.
    /// </summary>
    public  byte[] _SoundData = default(byte[]);
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"SoundData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  byte[] SoundData
    {
    get {return _SoundData;}
		  set { _SoundData = value; SoundDataHasVal=true; }
    }
    public bool SoundDataSpecified
    {
      get {return SoundData != null && SoundDataHasVal ;}
    }
    private bool SoundDataLengthHasVal;
    public  float _SoundDataLength = default(float);
		/// <summary>
		/// FixedSize writes the float as exactly four bytes, whatever its value, rather than as a
		/// varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"SoundDataLength", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public  float SoundDataLength
    {
    get {return _SoundDataLength;}
		  set { _SoundDataLength = value; SoundDataLengthHasVal=true; }
    }
    public bool SoundDataLengthSpecified
    {
      get {var val = SoundDataLength;return SoundDataLengthHasVal ;}
    }
    private bool MenPaiHasVal;
    public  int _MenPai = default(int);
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"MenPai", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int MenPai
    {
    get {return _MenPai;}
		  set { _MenPai = value; MenPaiHasVal=true; }
    }
    public bool MenPaiSpecified
    {
      get {var val = MenPai;return MenPaiHasVal ;}
    }
    private bool VipLvlHasVal;
    public  int _VipLvl = default(int);
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"VipLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int VipLvl
    {
    get {return _VipLvl;}
		  set { _VipLvl = value; VipLvlHasVal=true; }
    }
    public bool VipLvlSpecified
    {
      get {var val = VipLvl;return VipLvlHasVal ;}
    }
    private bool HeadPeiShiIdHasVal;
    public  int _HeadPeiShiId = default(int);
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"HeadPeiShiId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int HeadPeiShiId
    {
    get {return _HeadPeiShiId;}
		  set { _HeadPeiShiId = value; HeadPeiShiIdHasVal=true; }
    }
    public bool HeadPeiShiIdSpecified
    {
      get {var val = HeadPeiShiId;return HeadPeiShiIdHasVal ;}
    }
    private bool ChatPeiShiIdHasVal;
    public  int _ChatPeiShiId = default(int);
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"ChatPeiShiId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int ChatPeiShiId
    {
    get {return _ChatPeiShiId;}
		  set { _ChatPeiShiId = value; ChatPeiShiIdHasVal=true; }
    }
    public bool ChatPeiShiIdSpecified
    {
      get {var val = ChatPeiShiId;return ChatPeiShiIdHasVal ;}
    }
    private bool EmotionIdHasVal;
    public  int _EmotionId = default(int);
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"EmotionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int EmotionId
    {
    get {return _EmotionId;}
		  set { _EmotionId = value; EmotionIdHasVal=true; }
    }
    public bool EmotionIdSpecified
    {
      get {var val = EmotionId;return EmotionIdHasVal ;}
    }
    private bool SexHasVal;
    public  int _Sex = default(int);
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int Sex
    {
    get {return _Sex;}
		  set { _Sex = value; SexHasVal=true; }
    }
    public bool SexSpecified
    {
      get {var val = Sex;return SexHasVal ;}
    }
    private bool QQDataHasVal;
    /// <summary>
    /// Last optional nested message, tag 25. Like the other reference members, it is null until
    /// assigned.
    /// </summary>
    public  SMDQQGameData _QQData = default(SMDQQGameData);
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"QQData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  SMDQQGameData QQData
    {
    get {return _QQData;}
		  set { _QQData = value; QQDataHasVal=true; }
    }
    public bool QQDataSpecified
    {
      get {return QQData != null && QQDataHasVal ;}
    }
	}
	
  /// <summary>
  /// A wrapper whose only content is a repeated list of offline units under tag 1. An empty list
  /// encodes to zero bytes.
  /// </summary>
  [Message(1867)]
[global::ProtoBuf.ProtoContract()]
	public  class SMDFriendOfflineMsg
	{
		[global::ProtoBuf.ProtoMember(1, Name = @"OfflineMsgUnits", TypeName = "Shark.SMDFriendOfflineMsgUnit")]
		public  List<SMDFriendOfflineMsgUnit> OfflineMsgUnits = new List<SMDFriendOfflineMsgUnit>();
	}
	
  /// <summary>
  /// An id and count pair. Both are required ints, and each tracks its own set flag.
  /// </summary>
  [Message(1868)]
[global::ProtoBuf.ProtoContract()]
	public  class SMDGoodInfo
	{
    private bool GoodIdHasVal;
    public  int _GoodId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"GoodId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int GoodId
    {
    get {return _GoodId;}
		  set { _GoodId = value; GoodIdHasVal=true; }
    }
    public bool GoodIdSpecified
    {
      get {var val = GoodId;return GoodIdHasVal ;}
    }
    private bool GoodCountHasVal;
    public  int _GoodCount = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"GoodCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int GoodCount
    {
    get {return _GoodCount;}
		  set { _GoodCount = value; GoodCountHasVal=true; }
    }
    public bool GoodCountSpecified
    {
      get {var val = GoodCount;return GoodCountHasVal ;}
    }
	}
	
  [Message(1869)]
[global::ProtoBuf.ProtoContract()]
	public  partial class SMDAuctionItem
	{
    /// <summary>
    /// ComItem, EquipItem, BenYuanItem, JieYuanItem and OldGodDiamond are separate optional
    /// members. Nothing in this class limits an item to exactly one of them, so readers should
    /// check each Specified property.
    /// </summary>
    private bool ComItemHasVal;
    public  SMDComItem _ComItem = default(SMDComItem);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ComItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  SMDComItem ComItem
    {
    get {return _ComItem;}
		  set { _ComItem = value; ComItemHasVal=true; }
    }
    public bool ComItemSpecified
    {
      get {return ComItem != null && ComItemHasVal ;}
    }
    private bool EquipItemHasVal;
    public  SMDEquipItem _EquipItem = default(SMDEquipItem);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"EquipItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  SMDEquipItem EquipItem
    {
    get {return _EquipItem;}
		  set { _EquipItem = value; EquipItemHasVal=true; }
    }
    public bool EquipItemSpecified
    {
      get {return EquipItem != null && EquipItemHasVal ;}
    }
    private bool PriceHasVal;
    public  int _Price = default(int);
		/// <summary>
		/// Price, BeginTime, SellerGuid and State are marked required; CaredCount and the nested
		/// item kinds are not.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int Price
    {
    get {return _Price;}
		  set { _Price = value; PriceHasVal=true; }
    }
    public bool PriceSpecified
    {
      get {var val = Price;return PriceHasVal ;}
    }
    private bool BeginTimeHasVal;
    public  long _BeginTime = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"BeginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  long BeginTime
    {
    get {return _BeginTime;}
		  set { _BeginTime = value; BeginTimeHasVal=true; }
    }
    public bool BeginTimeSpecified
    {
      get {var val = BeginTime;return BeginTimeHasVal ;}
    }
    private bool SellerGuidHasVal;
    public  long _SellerGuid = default(long);
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"SellerGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  long SellerGuid
    {
    get {return _SellerGuid;}
		  set { _SellerGuid = value; SellerGuidHasVal=true; }
    }
    public bool SellerGuidSpecified
    {
      get {var val = SellerGuid;return SellerGuidHasVal ;}
    }
    private bool CaredCountHasVal;
    public  int _CaredCount = default(int);
		/// <summary>
		/// Optional counter. Code reading it after decoding should consult CaredCountSpecified,
		/// because an absent value and a zero both read as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"CaredCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int CaredCount
    {
    get {return _CaredCount;}
		  set { _CaredCount = value; CaredCountHasVal=true; }
    }
    public bool CaredCountSpecified
    {
      get {var val = CaredCount;return CaredCountHasVal ;}
    }
    private bool StateHasVal;
    public  int _State = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  int State
    {
    get {return _State;}
		  set { _State = value; StateHasVal=true; }
    }
    public bool StateSpecified
    {
      get {var val = State;return StateHasVal ;}
    }
    private bool BenYuanItemHasVal;
    public  SMDBenYuanItemUnit _BenYuanItem = default(SMDBenYuanItemUnit);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"BenYuanItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  SMDBenYuanItemUnit BenYuanItem
    {
    get {return _BenYuanItem;}
		  set { _BenYuanItem = value; BenYuanItemHasVal=true; }
    }
    public bool BenYuanItemSpecified
    {
      get {return BenYuanItem != null && BenYuanItemHasVal ;}
    }
    private bool PasswordHasVal;
    /// <summary>
    /// An optional string. PasswordSpecified is false both when it was never set and when it was
    /// set to null.
    /// </summary>
    public  string _Password = default(string);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"Password", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  string Password
    {
    get {return _Password;}
		  set { _Password = value; PasswordHasVal=true; }
    }
    public bool PasswordSpecified
    {
      get {return Password != null && PasswordHasVal ;}
    }
    private bool JieYuanItemHasVal;
    public  SMDJieYuanItemUnit _JieYuanItem = default(SMDJieYuanItemUnit);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"JieYuanItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  SMDJieYuanItemUnit JieYuanItem
    {
    get {return _JieYuanItem;}
		  set { _JieYuanItem = value; JieYuanItemHasVal=true; }
    }
    public bool JieYuanItemSpecified
    {
      get {return JieYuanItem != null && JieYuanItemHasVal ;}
    }
    private bool OldGodDiamondHasVal;
    public  SMDOldGodDiamondUnit _OldGodDiamond = default(SMDOldGodDiamondUnit);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"OldGodDiamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  SMDOldGodDiamondUnit OldGodDiamond
    {
    get {return _OldGodDiamond;}
		  set { _OldGodDiamond = value; OldGodDiamondHasVal=true; }
    }
    public bool OldGodDiamondSpecified
    {
      get {return OldGodDiamond != null && OldGodDiamondHasVal ;}
    }
	}
	
  /// <summary>
  /// Auction state for one holder: a list of long ids under tag 1 and a list of deal records under
  /// tag 2.
  /// </summary>
  [Message(1870)]
[global::ProtoBuf.ProtoContract()]
	public  class SMDAuction
	{
		/// <summary>
		/// Repeated, unpacked longs. Duplicates are kept as given, and decoding into an existing
		/// instance appends to what is already there.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"CaredItemGuids", TypeName = "Shark.long")]
		public  List<long> CaredItemGuids = new List<long>();
	
		/// <summary>
		/// Repeated form of the SMDAuctionDealRecord type that SMDFriendOfflineMsgUnit carries as a
		/// single optional member under tag 12.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"DealRecord", TypeName = "Shark.SMDAuctionDealRecord")]
		public  List<SMDAuctionDealRecord> DealRecord = new List<SMDAuctionDealRecord>();
	
	}
	
}
