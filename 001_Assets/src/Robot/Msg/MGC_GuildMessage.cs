/*
 * Declares protobuf-net contracts for a run of guild messages, each tagged with a MessageAttribute
 * number from 258 to 285 and carrying its members under fixed protobuf tags. Every single-valued
 * member follows one pattern: a public backing field, a property whose setter stores the value and
 * raises a private HasVal flag, and a read-only XxxSpecified property that reports that flag.
 * protobuf-net consults such Specified properties to decide whether to write a member. The flag is
 * raised only through the property setter, so assignments made by building code or by the
 * deserializer through the properties mark a member present, while writes straight to the
 * underscore fields do not. Repeated members are plain lists created empty with each instance, and
 * the classes hold no other logic, so their shapes and tag numbers are the whole wire contract.
 */
namespace Shark { [MessageAttribute(258)]
[global::ProtoBuf.ProtoContractAttribute()]
public class GC_ApplyPlayerGuild_Ret
{
  
  /// <summary>
  /// The flag starts false and only the Result setter raises it. Assigning 0 through Result still
  /// makes ResultSpecified true even though 0 is the int default, whereas assigning _Result
  /// directly leaves ResultSpecified false and the value may go unwritten.
  /// </summary>
  private bool ResultHasVal; public int _Result;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public int Result
  {
    get { return _Result; }
    set { _Result = value; ResultHasVal = true; }
  }
  /// <summary>
  /// Reports the presence flag alone, not whether Result differs from its default, so a freshly
  /// constructed instance answers false until Result is assigned through the property.
  /// </summary>
  public bool ResultSpecified { get { var x = this.Result; return ResultHasVal; } }

  /// <summary>
  /// Tag 2 is marked optional (IsRequired = false), unlike tag 1, so a reply may legitimately
  /// arrive without it and leave GuildName null.
  /// </summary>
  private bool GuildNameHasVal; public string _GuildName;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false)]
  public string GuildName
  {
    get { return _GuildName; }
    set { _GuildName = value; GuildNameHasVal = true; }
  }
  /// <summary>
  /// For reference-typed members the check also demands a non-null value. For example, setting
  /// GuildName = null raises GuildNameHasVal, yet this still returns false, so a null name is
  /// treated as absent rather than sent.
  /// </summary>
  public bool GuildNameSpecified { get { return GuildName != null && GuildNameHasVal; } }

}
/// <summary>
/// Request contract with two required longs on tags 1 and 2. Each reports as specified only once
/// assigned through its property, so a 0 id set explicitly is still sent, while a 0 left untouched
/// is not flagged.
/// </summary>
[MessageAttribute(259)]
[global::ProtoBuf.ProtoContractAttribute()]
public class CG_InvitePlayerGuild
{
  
  private bool GuildIdHasVal; public long _GuildId;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public long GuildId
  {
    get { return _GuildId; }
    set { _GuildId = value; GuildIdHasVal = true; }
  }
  public bool GuildIdSpecified { get { var x = GuildId; return GuildIdHasVal; } }

  /// <summary>
  /// PlayerId sits on tag 2. Readers match members by tag number, so renaming this property leaves
  /// the wire format unchanged, but renumbering it breaks compatibility with the other side.
  /// </summary>
  private bool PlayerIdHasVal; public long _PlayerId;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
  public long PlayerId
  {
    get { return _PlayerId; }
    set { _PlayerId = value; PlayerIdHasVal = true; }
  }
  public bool PlayerIdSpecified { get { var x = PlayerId; return PlayerIdHasVal; } }

}
/// <summary>
/// Reply contract holding only a required int on tag 1. Its Specified property depends solely on
/// whether Result has been assigned through the setter.
/// </summary>
[MessageAttribute(260)]
[global::ProtoBuf.ProtoContractAttribute()]
public class GC_InvitePlayerGuild_Ret
{
  
  private bool ResultHasVal; public int _Result;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public int Result
  {
    get { return _Result; }
    set { _Result = value; ResultHasVal = true; }
  }
  public bool ResultSpecified { get { var x = this.Result; return ResultHasVal; } }

}
/// <summary>
/// Carries eight required members on tags 1 to 8, mixing strings, ints and longs. The two strings,
/// GuildName and Name, count as specified only when assigned and non-null, while the six numeric
/// members need only have been assigned.
/// </summary>
[MessageAttribute(261)]
[global::ProtoBuf.ProtoContractAttribute()]
public class GC_InviteGuildToPlayer_Ret
{
  
  private bool GuildNameHasVal; public string _GuildName;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public string GuildName
  {
    get { return _GuildName; }
    set { _GuildName = value; GuildNameHasVal = true; }
  }
  public bool GuildNameSpecified { get { return GuildName != null && GuildNameHasVal; } }

  private bool GuildLevelHasVal; public int _GuildLevel;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
  public int GuildLevel
  {
    get { return _GuildLevel; }
    set { _GuildLevel = value; GuildLevelHasVal = true; }
  }
  public bool GuildLevelSpecified { get { var x = GuildLevel; return GuildLevelHasVal; } }

  private bool GuildIdHasVal; public long _GuildId;
  [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
  public long GuildId
  {
    get { return _GuildId; }
    set { _GuildId = value; GuildIdHasVal = true; }
  }
  public bool GuildIdSpecified { get { var x = GuildId; return GuildIdHasVal; } }

  private bool PlayerIdHasVal; public long _PlayerId;
  [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
  public long PlayerId
  {
    get { return _PlayerId; }
    set { _PlayerId = value; PlayerIdHasVal = true; }
  }
  public bool PlayerIdSpecified { get { var x = PlayerId; return PlayerIdHasVal; } }

  /// <summary>
  /// Name on tag 5 is a separate member from GuildName on tag 1. Filling one does not set the
  /// other, and each keeps its own presence flag.
  /// </summary>
  private bool NameHasVal; public string _Name;
  [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
  public string Name
  {
    get { return _Name; }
    set { _Name = value; NameHasVal = true; }
  }
  public bool NameSpecified { get { return Name != null && NameHasVal; } }

  /// <summary>
  /// MemPai is an int on tag 6 with no range check. Any int is stored exactly as given, including 0
  /// and negative values.
  /// </summary>
  private bool MemPaiHasVal; public int _MemPai;
  [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true)]
  public int MemPai
  {
    get { return _MemPai; }
    set { _MemPai = value; MemPaiHasVal = true; }
  }
  public bool MemPaiSpecified { get { var x = MemPai; return MemPaiHasVal; } }

  private bool LevelHasVal; public int _Level;
  [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true)]
  public int Level
  {
    get { return _Level; }
    set { _Level = value; LevelHasVal = true; }
  }
  public bool LevelSpecified { get { var x = Level; return LevelHasVal; } }

  private bool SexHasVal; public int _Sex;
  [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true)]
  public int Sex
  {
    get { return _Sex; }
    set { _Sex = value; SexHasVal = true; }
  }
  public bool SexSpecified { get { var x = Sex; return SexHasVal; } }

}
/// <summary>
/// Request contract with three required members on tags 1 to 3, in the order long, bool, long.
/// </summary>
[MessageAttribute(262)]
[global::ProtoBuf.ProtoContractAttribute()]
public class CG_AgreeInviteGuild
{
  
  private bool GuildIdHasVal; public long _GuildId;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public long GuildId
  {
    get { return _GuildId; }
    set { _GuildId = value; GuildIdHasVal = true; }
  }
  public bool GuildIdSpecified { get { var x = GuildId; return GuildIdHasVal; } }

  /// <summary>
  /// Assigning false through AgreeJoin still raises its flag, so an explicit false is reported as
  /// specified and can be told apart from a value that was never set.
  /// </summary>
  private bool AgreeJoinHasVal; public bool _AgreeJoin;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
  public bool AgreeJoin
  {
    get { return _AgreeJoin; }
    set { _AgreeJoin = value; AgreeJoinHasVal = true; }
  }
  public bool AgreeJoinSpecified { get { var x = AgreeJoin; return AgreeJoinHasVal; } }

  private bool PlayerIdHasVal; public long _PlayerId;
  [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
  public long PlayerId
  {
    get { return _PlayerId; }
    set { _PlayerId = value; PlayerIdHasVal = true; }
  }
  public bool PlayerIdSpecified { get { var x = PlayerId; return PlayerIdHasVal; } }

}
/// <summary>
/// Reply contract with only a required int Result on tag 1, following the same assign-to-flag rule
/// as the other results.
/// </summary>
[MessageAttribute(263)]
[global::ProtoBuf.ProtoContractAttribute()]
public class GC_AgreeInviteGuild_Ret
{
  
  private bool ResultHasVal; public int _Result;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public int Result
  {
    get { return _Result; }
    set { _Result = value; ResultHasVal = true; }
  }
  public bool ResultSpecified { get { var x = this.Result; return ResultHasVal; } }

}
/// <summary>
/// Carries a bool on tag 1 and a string on tag 2. The bool counts as present after any assignment,
/// including false, while the string also needs a non-null value.
/// </summary>
[MessageAttribute(264)]
[global::ProtoBuf.ProtoContractAttribute()]
public class GC_AgreeInviteGuildToPlayer_Ret
{
  
  private bool AgreeJoinHasVal; public bool _AgreeJoin;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public bool AgreeJoin
  {
    get { return _AgreeJoin; }
    set { _AgreeJoin = value; AgreeJoinHasVal = true; }
  }
  public bool AgreeJoinSpecified { get { var x = AgreeJoin; return AgreeJoinHasVal; } }

  private bool NameHasVal; public string _Name;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
  public string Name
  {
    get { return _Name; }
    set { _Name = value; NameHasVal = true; }
  }
  /// <summary>
  /// Returns false for a null Name even after assignment, because both the null test and the flag
  /// must pass.
  /// </summary>
  public bool NameSpecified { get { return Name != null && NameHasVal; } }

}
/// <summary>
/// Request contract with two required longs on tags 1 and 2, GuildId and AddedPlayerId.
/// </summary>
[MessageAttribute(265)]
[global::ProtoBuf.ProtoContractAttribute()]
public class CG_AddPlayerGuild
{
  
  private bool GuildIdHasVal; public long _GuildId;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public long GuildId
  {
    get { return _GuildId; }
    set { _GuildId = value; GuildIdHasVal = true; }
  }
  public bool GuildIdSpecified { get { var x = GuildId; return GuildIdHasVal; } }

  private bool AddedPlayerIdHasVal; public long _AddedPlayerId;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
  public long AddedPlayerId
  {
    get { return _AddedPlayerId; }
    set { _AddedPlayerId = value; AddedPlayerIdHasVal = true; }
  }
  public bool AddedPlayerIdSpecified { get { var x = AddedPlayerId; return AddedPlayerIdHasVal; } }

}
/// <summary>
/// Reply contract that returns the result code, the guild id and the added player id as scalars on
/// tags 1, 2 and 4, and an SMDGuildData object on tag 3.
/// </summary>
[MessageAttribute(266)]
[global::ProtoBuf.ProtoContractAttribute()]
public class GC_AddPlayerGuild_Ret
{
  
  private bool ResultHasVal; public int _Result;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public int Result
  {
    get { return _Result; }
    set { _Result = value; ResultHasVal = true; }
  }
  public bool ResultSpecified { get { var x = this.Result; return ResultHasVal; } }

  private bool GuildIdHasVal; public long _GuildId;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
  public long GuildId
  {
    get { return _GuildId; }
    set { _GuildId = value; GuildIdHasVal = true; }
  }
  public bool GuildIdSpecified { get { var x = GuildId; return GuildIdHasVal; } }

  /// <summary>
  /// GuildData holds a nested SMDGuildData message, and its presence flag follows the same setter
  /// rule as the scalar members.
  /// </summary>
  private bool GuildDataHasVal; public SMDGuildData _GuildData;
  [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
  public SMDGuildData GuildData
  {
    get { return _GuildData; }
    set { _GuildData = value; GuildDataHasVal = true; }
  }
  /// <summary>
  /// Null counts as absent even after assignment, so this is true only when a non-null object was
  /// set through GuildData.
  /// </summary>
  public bool GuildDataSpecified { get { return GuildData != null && GuildDataHasVal; } }

  private bool AddedPlayerIdHasVal; public long _AddedPlayerId;
  [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
  public long AddedPlayerId
  {
    get { return _AddedPlayerId; }
    set { _AddedPlayerId = value; AddedPlayerIdHasVal = true; }
  }
  public bool AddedPlayerIdSpecified { get { var x = AddedPlayerId; return AddedPlayerIdHasVal; } }

}
/// <summary>
/// Request contract with two required longs on tags 1 and 2, GuildId and RefusedPlayerId.
/// </summary>
[MessageAttribute(267)]
[global::ProtoBuf.ProtoContractAttribute()]
public class CG_RefusePlayerGuild
{
  
  private bool GuildIdHasVal; public long _GuildId;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public long GuildId
  {
    get { return _GuildId; }
    set { _GuildId = value; GuildIdHasVal = true; }
  }
  public bool GuildIdSpecified { get { var x = GuildId; return GuildIdHasVal; } }

  private bool RefusedPlayerIdHasVal; public long _RefusedPlayerId;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
  public long RefusedPlayerId
  {
    get { return _RefusedPlayerId; }
    set { _RefusedPlayerId = value; RefusedPlayerIdHasVal = true; }
  }
  public bool RefusedPlayerIdSpecified { get { var x = RefusedPlayerId; return RefusedPlayerIdHasVal; } }

}
/// <summary>
/// Reply contract that pairs the result code and RefusedPlayerId with a repeated list of
/// SMDGuildProposer entries on tag 3.
/// </summary>
[MessageAttribute(268)]
[global::ProtoBuf.ProtoContractAttribute()]
public class GC_RefusePlayerGuild_Ret
{
  
  private bool ResultHasVal; public int _Result;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public int Result
  {
    get { return _Result; }
    set { _Result = value; ResultHasVal = true; }
  }
  public bool ResultSpecified { get { var x = this.Result; return ResultHasVal; } }

  private bool RefusedPlayerIdHasVal; public long _RefusedPlayerId;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
  public long RefusedPlayerId
  {
    get { return _RefusedPlayerId; }
    set { _RefusedPlayerId = value; RefusedPlayerIdHasVal = true; }
  }
  public bool RefusedPlayerIdSpecified { get { var x = RefusedPlayerId; return RefusedPlayerIdHasVal; } }

  /// <summary>
  /// This repeated member on tag 3 has no HasVal flag or Specified property. It is created as an
  /// empty list with each instance, so readers can iterate it without a null check, and an empty
  /// list writes no entries.
  /// </summary>
  [global::ProtoBuf.ProtoMemberAttribute(3, TypeName = "Shark.SMDGuildProposer")]
  public System.Collections.Generic.List<SMDGuildProposer> Proposers = new System.Collections.Generic.List<SMDGuildProposer>();
}
/// <summary>
/// Request contract with two required longs on tags 1 and 2, GuildId and DeletedPlayerId.
/// </summary>
[MessageAttribute(269)]
[global::ProtoBuf.ProtoContractAttribute()]
public class CG_DeletePlayerGuild
{
  
  private bool GuildIdHasVal; public long _GuildId;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public long GuildId
  {
    get { return _GuildId; }
    set { _GuildId = value; GuildIdHasVal = true; }
  }
  public bool GuildIdSpecified { get { var x = GuildId; return GuildIdHasVal; } }

  private bool DeletedPlayerIdHasVal; public long _DeletedPlayerId;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
  public long DeletedPlayerId
  {
    get { return _DeletedPlayerId; }
    set { _DeletedPlayerId = value; DeletedPlayerIdHasVal = true; }
  }
  public bool DeletedPlayerIdSpecified { get { var x = DeletedPlayerId; return DeletedPlayerIdHasVal; } }

}
/// <summary>
/// Mirrors the reply used for adding a player: result on tag 1, guild id on tag 2, SMDGuildData on
/// tag 3, and DeletedPlayerId on tag 4 in place of AddedPlayerId.
/// </summary>
[MessageAttribute(270)]
[global::ProtoBuf.ProtoContractAttribute()]
public class GC_DeletePlayerGuild_Ret
{
  
  private bool ResultHasVal; public int _Result;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public int Result
  {
    get { return _Result; }
    set { _Result = value; ResultHasVal = true; }
  }
  public bool ResultSpecified { get { var x = this.Result; return ResultHasVal; } }

  private bool GuildIdHasVal; public long _GuildId;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
  public long GuildId
  {
    get { return _GuildId; }
    set { _GuildId = value; GuildIdHasVal = true; }
  }
  public bool GuildIdSpecified { get { var x = GuildId; return GuildIdHasVal; } }

  /// <summary>
  /// As with the other object members, a null GuildData makes GuildDataSpecified false regardless
  /// of the flag.
  /// </summary>
  private bool GuildDataHasVal; public SMDGuildData _GuildData;
  [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
  public SMDGuildData GuildData
  {
    get { return _GuildData; }
    set { _GuildData = value; GuildDataHasVal = true; }
  }
  public bool GuildDataSpecified { get { return GuildData != null && GuildDataHasVal; } }

  private bool DeletedPlayerIdHasVal; public long _DeletedPlayerId;
  [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
  public long DeletedPlayerId
  {
    get { return _DeletedPlayerId; }
    set { _DeletedPlayerId = value; DeletedPlayerIdHasVal = true; }
  }
  public bool DeletedPlayerIdSpecified { get { var x = DeletedPlayerId; return DeletedPlayerIdHasVal; } }

}
/// <summary>
/// Request contract with four required members: a long GuildId, an int GuildPosition, and the two
/// longs UpPlayerId and DownPlayerId on tags 1 to 4.
/// </summary>
[MessageAttribute(271)]
[global::ProtoBuf.ProtoContractAttribute()]
public class CG_ChangePositionGuild
{
  
  private bool GuildIdHasVal; public long _GuildId;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public long GuildId
  {
    get { return _GuildId; }
    set { _GuildId = value; GuildIdHasVal = true; }
  }
  public bool GuildIdSpecified { get { var x = GuildId; return GuildIdHasVal; } }

  private bool GuildPositionHasVal; public int _GuildPosition;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
  public int GuildPosition
  {
    get { return _GuildPosition; }
    set { _GuildPosition = value; GuildPositionHasVal = true; }
  }
  public bool GuildPositionSpecified { get { var x = GuildPosition; return GuildPositionHasVal; } }

  private bool UpPlayerIdHasVal; public long _UpPlayerId;
  [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
  public long UpPlayerId
  {
    get { return _UpPlayerId; }
    set { _UpPlayerId = value; UpPlayerIdHasVal = true; }
  }
  public bool UpPlayerIdSpecified { get { var x = UpPlayerId; return UpPlayerIdHasVal; } }

  private bool DownPlayerIdHasVal; public long _DownPlayerId;
  [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
  public long DownPlayerId
  {
    get { return _DownPlayerId; }
    set { _DownPlayerId = value; DownPlayerIdHasVal = true; }
  }
  public bool DownPlayerIdSpecified { get { var x = DownPlayerId; return DownPlayerIdHasVal; } }

}
/// <summary>
/// Repeats the request's four members shifted one tag up, with Result taking tag 1. For example,
/// GuildId is tag 1 in the request but tag 2 here, so the two contracts cannot be read with each
/// other's layout.
/// </summary>
[MessageAttribute(272)]
[global::ProtoBuf.ProtoContractAttribute()]
public class GC_ChangePositionGuild_Ret
{
  
  private bool ResultHasVal; public int _Result;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public int Result
  {
    get { return _Result; }
    set { _Result = value; ResultHasVal = true; }
  }
  public bool ResultSpecified { get { var x = this.Result; return ResultHasVal; } }

  private bool GuildIdHasVal; public long _GuildId;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
  public long GuildId
  {
    get { return _GuildId; }
    set { _GuildId = value; GuildIdHasVal = true; }
  }
  public bool GuildIdSpecified { get { var x = GuildId; return GuildIdHasVal; } }

  private bool GuildPositionHasVal; public int _GuildPosition;
  [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
  public int GuildPosition
  {
    get { return _GuildPosition; }
    set { _GuildPosition = value; GuildPositionHasVal = true; }
  }
  public bool GuildPositionSpecified { get { var x = GuildPosition; return GuildPositionHasVal; } }

  private bool UpPlayerIdHasVal; public long _UpPlayerId;
  [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
  public long UpPlayerId
  {
    get { return _UpPlayerId; }
    set { _UpPlayerId = value; UpPlayerIdHasVal = true; }
  }
  public bool UpPlayerIdSpecified { get { var x = UpPlayerId; return UpPlayerIdHasVal; } }

  private bool DownPlayerIdHasVal; public long _DownPlayerId;
  [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
  public long DownPlayerId
  {
    get { return _DownPlayerId; }
    set { _DownPlayerId = value; DownPlayerIdHasVal = true; }
  }
  public bool DownPlayerIdSpecified { get { var x = DownPlayerId; return DownPlayerIdHasVal; } }

}
/// <summary>
/// Request contract carrying only GuildId on tag 1. It has no member holding the requested setting.
/// </summary>
[MessageAttribute(273)]
[global::ProtoBuf.ProtoContractAttribute()]
public class CG_SetGuildAutoAccept
{
  
  private bool GuildIdHasVal; public long _GuildId;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public long GuildId
  {
    get { return _GuildId; }
    set { _GuildId = value; GuildIdHasVal = true; }
  }
  public bool GuildIdSpecified { get { var x = GuildId; return GuildIdHasVal; } }

}
/// <summary>
/// Reply contract with the result on tag 1 and a bool IsAutoAccept on tag 2.
/// </summary>
[MessageAttribute(274)]
[global::ProtoBuf.ProtoContractAttribute()]
public class GC_SetGuildAutoAccept_Ret
{
  
  private bool ResultHasVal; public int _Result;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public int Result
  {
    get { return _Result; }
    set { _Result = value; ResultHasVal = true; }
  }
  public bool ResultSpecified { get { var x = this.Result; return ResultHasVal; } }

  /// <summary>
  /// An explicit false assigned through IsAutoAccept is still flagged, so the reply can carry
  /// either state as present.
  /// </summary>
  private bool IsAutoAcceptHasVal; public bool _IsAutoAccept;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
  public bool IsAutoAccept
  {
    get { return _IsAutoAccept; }
    set { _IsAutoAccept = value; IsAutoAcceptHasVal = true; }
  }
  public bool IsAutoAcceptSpecified { get { var x = IsAutoAccept; return IsAutoAcceptHasVal; } }

}
/// <summary>
/// Request contract with a string on tag 1 and an int SearchType on tag 2, both required.
/// </summary>
[MessageAttribute(275)]
[global::ProtoBuf.ProtoContractAttribute()]
public class CG_SearchGuild
{
  
  private bool SearchStringHasVal; public string _SearchString;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public string SearchString
  {
    get { return _SearchString; }
    set { _SearchString = value; SearchStringHasVal = true; }
  }
  /// <summary>
  /// Returns true only for a non-null string assigned through SearchString. A null search string
  /// counts as absent.
  /// </summary>
  public bool SearchStringSpecified { get { return SearchString != null && SearchStringHasVal; } }

  private bool SearchTypeHasVal; public int _SearchType;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
  public int SearchType
  {
    get { return _SearchType; }
    set { _SearchType = value; SearchTypeHasVal = true; }
  }
  public bool SearchTypeSpecified { get { var x = SearchType; return SearchTypeHasVal; } }

}
/// <summary>
/// Reply contract pairing the result code with a repeated list of long GuildId values on tag 2.
/// </summary>
[MessageAttribute(276)]
[global::ProtoBuf.ProtoContractAttribute()]
public class GC_SearchGuild_Ret
{
  
  private bool ResultHasVal; public int _Result;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public int Result
  {
    get { return _Result; }
    set { _Result = value; ResultHasVal = true; }
  }
  public bool ResultSpecified { get { var x = this.Result; return ResultHasVal; } }

  /// <summary>
  /// Despite its singular name, GuildId is a list that may hold zero, one or many ids. It starts
  /// empty, so a reply with no matches simply carries no tag 2 entries.
  /// </summary>
  [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.long")]
  public System.Collections.Generic.List<long> GuildId = new System.Collections.Generic.List<long>();
}
/// <summary>
/// Request contract whose only member is an optional string on tag 1, so the message can be sent
/// with no fields set.
/// </summary>
[MessageAttribute(277)]
[global::ProtoBuf.ProtoContractAttribute()]
public class CG_QuickApplyGuild
{
  
  private bool blankHasVal; public string _blank;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false)]
  public string blank
  {
    get { return _blank; }
    set { _blank = value; blankHasVal = true; }
  }
  /// <summary>
  /// Stays false on a new instance, so an untouched message writes no fields and serializes as an
  /// empty body.
  /// </summary>
  public bool blankSpecified { get { return blank != null && blankHasVal; } }

}
/// <summary>
/// Reply contract with a required result on tag 1, a repeated long list on tag 2 and an optional
/// string on tag 3.
/// </summary>
[MessageAttribute(278)]
[global::ProtoBuf.ProtoContractAttribute()]
public class GC_QuickApplyGuild_Ret
{
  
  private bool ResultHasVal; public int _Result;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public int Result
  {
    get { return _Result; }
    set { _Result = value; ResultHasVal = true; }
  }
  public bool ResultSpecified { get { var x = this.Result; return ResultHasVal; } }

  /// <summary>
  /// The list is created empty with each instance and has no presence flag. GuildName below is
  /// separate and optional, so either may be filled without the other.
  /// </summary>
  [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.long")]
  public System.Collections.Generic.List<long> GuildId = new System.Collections.Generic.List<long>();
  private bool GuildNameHasVal; public string _GuildName;
  [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false)]
  public string GuildName
  {
    get { return _GuildName; }
    set { _GuildName = value; GuildNameHasVal = true; }
  }
  public bool GuildNameSpecified { get { return GuildName != null && GuildNameHasVal; } }

}
/// <summary>
/// Request contract carrying only a required GuildId on tag 1.
/// </summary>
[MessageAttribute(279)]
[global::ProtoBuf.ProtoContractAttribute()]
public class CG_GetGuildInheritor
{
  
  private bool GuildIdHasVal; public long _GuildId;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public long GuildId
  {
    get { return _GuildId; }
    set { _GuildId = value; GuildIdHasVal = true; }
  }
  public bool GuildIdSpecified { get { var x = GuildId; return GuildIdHasVal; } }

}
/// <summary>
/// Reply contract with a required result on tag 1 and an optional InheritorName on tag 2.
/// </summary>
[MessageAttribute(280)]
[global::ProtoBuf.ProtoContractAttribute()]
public class GC_GetGuildInheritor_Ret
{
  
  private bool ResultHasVal; public int _Result;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public int Result
  {
    get { return _Result; }
    set { _Result = value; ResultHasVal = true; }
  }
  public bool ResultSpecified { get { var x = this.Result; return ResultHasVal; } }

  private bool InheritorNameHasVal; public string _InheritorName;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false)]
  public string InheritorName
  {
    get { return _InheritorName; }
    set { _InheritorName = value; InheritorNameHasVal = true; }
  }
  /// <summary>
  /// A reply without tag 2 leaves InheritorName null, and this returns false, so callers can test
  /// it before reading the name.
  /// </summary>
  public bool InheritorNameSpecified { get { return InheritorName != null && InheritorNameHasVal; } }

}
/// <summary>
/// Request contract carrying only a required GuildId on tag 1.
/// </summary>
[MessageAttribute(281)]
[global::ProtoBuf.ProtoContractAttribute()]
public class CG_QuitGuild
{
  
  private bool GuildIdHasVal; public long _GuildId;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public long GuildId
  {
    get { return _GuildId; }
    set { _GuildId = value; GuildIdHasVal = true; }
  }
  public bool GuildIdSpecified { get { var x = GuildId; return GuildIdHasVal; } }

}
/// <summary>
/// Reply contract with only a required int Result on tag 1.
/// </summary>
[MessageAttribute(282)]
[global::ProtoBuf.ProtoContractAttribute()]
public class GC_QuitGuild_Ret
{
  
  private bool ResultHasVal; public int _Result;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public int Result
  {
    get { return _Result; }
    set { _Result = value; ResultHasVal = true; }
  }
  public bool ResultSpecified { get { var x = this.Result; return ResultHasVal; } }

}
/// <summary>
/// Same shape as the quick-apply request, an optional string on tag 1, but it is registered under
/// its own message number.
/// </summary>
[MessageAttribute(283)]
[global::ProtoBuf.ProtoContractAttribute()]
public class CG_GetAllGuildData
{
  
  private bool blankHasVal; public string _blank;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false)]
  public string blank
  {
    get { return _blank; }
    set { _blank = value; blankHasVal = true; }
  }
  public bool blankSpecified { get { return blank != null && blankHasVal; } }

}
/// <summary>
/// Reply contract with a required result on tag 1 and a repeated list of SMDGuildData entries on
/// tag 2.
/// </summary>
[MessageAttribute(284)]
[global::ProtoBuf.ProtoContractAttribute()]
public class GC_GetAllGuildData_Ret
{
  
  private bool ResultHasVal; public int _Result;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public int Result
  {
    get { return _Result; }
    set { _Result = value; ResultHasVal = true; }
  }
  public bool ResultSpecified { get { var x = this.Result; return ResultHasVal; } }

  /// <summary>
  /// The list is created empty with each instance and has no Specified companion. Any number of
  /// entries, including none, can be carried under tag 2.
  /// </summary>
  [global::ProtoBuf.ProtoMemberAttribute(2, TypeName = "Shark.SMDGuildData")]
  public System.Collections.Generic.List<SMDGuildData> GuildData = new System.Collections.Generic.List<SMDGuildData>();
}
/// <summary>
/// Request contract with two required longs on tags 1 and 2, GuildId and Stage.
/// </summary>
[MessageAttribute(285)]
[global::ProtoBuf.ProtoContractAttribute()]
public class CG_GetAllGuildMembersData
{
  
  private bool GuildIdHasVal; public long _GuildId;
  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
  public long GuildId
  {
    get { return _GuildId; }
    set { _GuildId = value; GuildIdHasVal = true; }
  }
  public bool GuildIdSpecified { get { var x = GuildId; return GuildIdHasVal; } }

  /// <summary>
  /// Stage is a long with no range check, so 0 and negative values are stored unchanged. It counts
  /// as present once assigned through the Stage setter.
  /// </summary>
  private bool StageHasVal; public long _Stage;
  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
  public long Stage
  {
    get { return _Stage; }
    set { _Stage = value; StageHasVal = true; }
  }
  public bool StageSpecified { get { var x = Stage; return StageHasVal; } }

}
}
