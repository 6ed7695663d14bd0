/*
 * Holds the protobuf-net message classes for team features: listing and counting teams,
 * auto-matching, result notices, boarding and leaving a team ship, following the leader, learning,
 * improving and switching formations, and copy-scene start and success. Each class carries a
 * ProtoContract and its own MessageAttribute number, running from 418 to 446, and holds data with
 * no behaviour beyond its properties. Every scalar or object member follows one pattern: a public
 * backing field, a private HasVal flag that only the property setter raises, and a Specified
 * property that reports that flag. String and object members also require a non-null value before
 * their Specified property returns true. List members have no flag and start as empty lists, so
 * they are never null on a new instance.
 */
using System.Collections.Generic;
using Lidgren.Network;
using Shark;
using ProtoBuf;


namespace Shark
{
//队伍信息
[global::MessageAttribute(418)]
[global::ProtoBuf.ProtoContract()]
public class TeamInfo
{
    /// <summary>
    /// Only the TeamId setter raises this flag, so writing straight into _TeamId leaves
    /// TeamIdSpecified false. Every HasVal flag in this file works the same way.
    /// </summary>
    private bool TeamIdHasVal;
    /// <summary>
    /// The ProtoMember attribute sits on the TeamId property, not on this field, so protobuf-net
    /// goes through the setter and a received message raises the flag. Code that writes here
    /// directly skips the flag.
    /// </summary>
    public int _TeamId;

    //队伍ID
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int TeamId
    {
        get { return _TeamId; }
        // Any assignment marks the member present, including the default. After TeamId = 0,
        // TeamIdSpecified is true even though the stored value is the same as on a fresh instance.
        set { _TeamId = value; TeamIdHasVal = true; } 
    }
    public bool TeamIdSpecified
    {
        // This reports presence, not value: a new TeamInfo returns false here until the setter has
        // run once. protobuf-net treats a public bool named after a member plus Specified as that
        // member's presence check.
        get { var tmp = TeamId; return TeamIdHasVal; }
    }
    private bool TargetIdHasVal;
    public int _TargetId;

    //请求此队伍的玩家编号
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public int TargetId
    {
        // TargetId uses the same flag pattern as TeamId, but at tag 2. The reply class
        // GC_RequestTeamPlatformData_Ret also has a TargetId of its own, and nothing here keeps
        // the two values equal.
        get { return _TargetId; }
        set { _TargetId = value; TargetIdHasVal = true; } 
    }
    public bool TargetIdSpecified
    {
        get { var tmp = TargetId; return TargetIdHasVal; }
    }
    private bool LeaderNameHasVal;
    public string _LeaderName;

    //队长名称
    [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
    public string LeaderName
    {
        get { return _LeaderName; }
        set { _LeaderName = value; LeaderNameHasVal = true; } 
    }
    public bool LeaderNameSpecified
    {
        // A string counts as specified only when it has been set and is non-null. After LeaderName
        // = null, LeaderNameHasVal is true, yet this property still returns false.
        get { return LeaderName != null && LeaderNameHasVal; }
    }
    private bool LeaderVipHasVal;
    public int _LeaderVip;

    //队长VIP等级
    [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
    public int LeaderVip
    {
        get { return _LeaderVip; }
        set { _LeaderVip = value; LeaderVipHasVal = true; } 
    }
    public bool LeaderVipSpecified
    {
        get { var tmp = LeaderVip; return LeaderVipHasVal; }
    }
    private bool LeaderRealmHasVal;
    public int _LeaderRealm;

    //队长境界
    [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
    public int LeaderRealm
    {
        get { return _LeaderRealm; }
        set { _LeaderRealm = value; LeaderRealmHasVal = true; } 
    }
    public bool LeaderRealmSpecified
    {
        get { var tmp = LeaderRealm; return LeaderRealmHasVal; }
    }

    //成员门派列表
    [global::ProtoBuf.ProtoMember(6, TypeName = "Shark.int")]
    public List<int> MemPaiList = new List<int>();

    //成员等级列表
    [global::ProtoBuf.ProtoMember(7, TypeName = "Shark.int")]
    public List<int> LevelList = new List<int>();
    /// <summary>
    /// The level bounds are two independent members, each with its own flag, so one can be
    /// specified without the other. Nothing here checks that MinLimit is at most MaxLimit, and
    /// nothing checks that the three member lists have matching lengths.
    /// </summary>
    private bool MinLimitHasVal;
    public int _MinLimit;

    //队伍最小等级限制
    [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
    public int MinLimit
    {
        get { return _MinLimit; }
        set { _MinLimit = value; MinLimitHasVal = true; } 
    }
    public bool MinLimitSpecified
    {
        get { var tmp = MinLimit; return MinLimitHasVal; }
    }
    private bool MaxLimitHasVal;
    public int _MaxLimit;

    //队伍最大等级限制
    [global::ProtoBuf.ProtoMember(9, IsRequired = true)]
    public int MaxLimit
    {
        get { return _MaxLimit; }
        set { _MaxLimit = value; MaxLimitHasVal = true; } 
    }
    public bool MaxLimitSpecified
    {
        get { var tmp = MaxLimit; return MaxLimitHasVal; }
    }

    //成员性别列表
    [global::ProtoBuf.ProtoMember(10, TypeName = "Shark.int")]
    public List<int> SexList = new List<int>();
    /// <summary>
    /// QQData is the only TeamInfo member marked IsRequired = false. The other scalar and string
    /// members, tags 1 to 5, 8 and 9, are all marked required.
    /// </summary>
    private bool QQDataHasVal;
    public SMDQQGameData _QQData;

    [global::ProtoBuf.ProtoMember(11, IsRequired = false)]
    public SMDQQGameData QQData
    {
        get { return _QQData; }
        set { _QQData = value; QQDataHasVal = true; } 
    }
    public bool QQDataSpecified
    {
        // This needs both a setter call and a non-null SMDQQGameData. Assigning null therefore
        // leaves the member reported as absent.
        get { return QQData != null && QQDataHasVal; }
    }
}

//查询队伍信息的返回
[global::MessageAttribute(419)]
[global::ProtoBuf.ProtoContract()]
public class GC_RequestTeamPlatformData_Ret
{
    /// <summary>
    /// This TargetId is one value for the whole reply. Each TeamInfo in the TeamData list (tag 2,
    /// empty on construction) carries its own TargetId as well.
    /// </summary>
    private bool TargetIdHasVal;
    public int _TargetId;

    //请求者id
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int TargetId
    {
        get { return _TargetId; }
        set { _TargetId = value; TargetIdHasVal = true; } 
    }
    public bool TargetIdSpecified
    {
        get { var tmp = TargetId; return TargetIdHasVal; }
    }

    //队伍信息
    [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.TeamInfo")]
    public List<TeamInfo> TeamData = new List<TeamInfo>();
}

//查询队伍信息
[global::MessageAttribute(420)]
[global::ProtoBuf.ProtoContract()]
public class CG_RequestTeamCountInfo_Ask
{
    /// <summary>
    /// The only payload is the asker's id at tag 1. GC_RequestTeamCountInfo_Ret uses the same tag
    /// for its own TargetId.
    /// </summary>
    private bool TargetIdHasVal;
    public int _TargetId;

    //请求者id
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int TargetId
    {
        get { return _TargetId; }
        set { _TargetId = value; TargetIdHasVal = true; } 
    }
    public bool TargetIdSpecified
    {
        get { var tmp = TargetId; return TargetIdHasVal; }
    }
}

//查询队伍信息的返回 队伍数量
[global::MessageAttribute(421)]
[global::ProtoBuf.ProtoContract()]
public class GC_RequestTeamCountInfo_Ret
{
    private bool TargetIdHasVal;
    public int _TargetId;

    //请求者id
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int TargetId
    {
        get { return _TargetId; }
        set { _TargetId = value; TargetIdHasVal = true; } 
    }
    public bool TargetIdSpecified
    {
        get { var tmp = TargetId; return TargetIdHasVal; }
    }
    /// <summary>
    /// Each count has its own presence flag. A reply that sets LeaderCount but not UserCount
    /// reports LeaderCountSpecified true and UserCountSpecified false, and UserCount reads 0.
    /// </summary>
    private bool LeaderCountHasVal;
    public int _LeaderCount;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public int LeaderCount
    {
        get { return _LeaderCount; }
        set { _LeaderCount = value; LeaderCountHasVal = true; } 
    }
    public bool LeaderCountSpecified
    {
        get { var tmp = LeaderCount; return LeaderCountHasVal; }
    }
    private bool UserCountHasVal;
    public int _UserCount;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
    public int UserCount
    {
        get { return _UserCount; }
        set { _UserCount = value; UserCountHasVal = true; } 
    }
    public bool UserCountSpecified
    {
        get { var tmp = UserCount; return UserCountHasVal; }
    }
}

//自动匹配队伍
[global::MessageAttribute(422)]
[global::ProtoBuf.ProtoContract()]
public class CG_UserAutoMatch
{
    /// <summary>
    /// This request carries a required TargetId at tag 1, while its reply GC_UserAutoMatch_Ret
    /// stores TargetId at tag 2 as an optional member.
    /// </summary>
    private bool TargetIdHasVal;
    public int _TargetId;

    //请求自动匹配队伍的玩家EntityID
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int TargetId
    {
        get { return _TargetId; }
        set { _TargetId = value; TargetIdHasVal = true; } 
    }
    public bool TargetIdSpecified
    {
        get { var tmp = TargetId; return TargetIdHasVal; }
    }
}

//user自动匹配返回
[global::MessageAttribute(423)]
[global::ProtoBuf.ProtoContract()]
public class GC_UserAutoMatch_Ret
{
    /// <summary>
    /// This class has no tag 1. Its single member sits at tag 2 and is optional, so code that reads
    /// or writes this message must use tag 2.
    /// </summary>
    private bool TargetIdHasVal;
    public int _TargetId;

    //请求者id
    [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
    public int TargetId
    {
        get { return _TargetId; }
        set { _TargetId = value; TargetIdHasVal = true; } 
    }
    public bool TargetIdSpecified
    {
        get { var tmp = TargetId; return TargetIdHasVal; }
    }
}

//返回结果
[global::MessageAttribute(424)]
[global::ProtoBuf.ProtoContract()]
public class GC_TeamResult
{
    private bool ResultHasVal;
    public int _Result;

    //0为普通Tips 其它为FormatStringID
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int Result
    {
        get { return _Result; }
        set { _Result = value; ResultHasVal = true; } 
    }
    public bool ResultSpecified
    {
        get { var tmp = this.Result; return ResultHasVal; }
    }
    /// <summary>
    /// ParamBool reads false when unset, the same as an explicit false. Only ParamBoolSpecified
    /// tells those two cases apart.
    /// </summary>
    private bool ParamBoolHasVal;
    public bool _ParamBool;

    [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
    public bool ParamBool
    {
        get { return _ParamBool; }
        set { _ParamBool = value; ParamBoolHasVal = true; } 
    }
    public bool ParamBoolSpecified
    {
        get { var tmp = ParamBool; return ParamBoolHasVal; }
    }
    private bool ParamLongHasVal;
    /// <summary>
    /// ParamLong is a 64-bit value, so it can hold numbers beyond the int range used by Result.
    /// </summary>
    public long _ParamLong;

    [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
    public long ParamLong
    {
        get { return _ParamLong; }
        set { _ParamLong = value; ParamLongHasVal = true; } 
    }
    public bool ParamLongSpecified
    {
        get { var tmp = ParamLong; return ParamLongHasVal; }
    }
    private bool ParamStringHasVal;
    public string _ParamString;

    [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
    public string ParamString
    {
        get { return _ParamString; }
        set { _ParamString = value; ParamStringHasVal = true; } 
    }
    public bool ParamStringSpecified
    {
        // As with LeaderName, setting ParamString to null raises the flag, but this property still
        // returns false.
        get { return ParamString != null && ParamStringHasVal; }
    }
}


//驻地信息
[global::MessageAttribute(425)]
[global::ProtoBuf.ProtoContract()]
public class GC_GetTeamShip
{
    /// <summary>
    /// The whole ship record is a required nested SMDTeamShipUnit. TeamShipDataSpecified becomes
    /// true only after the setter has run with a non-null object.
    /// </summary>
    private bool TeamShipDataHasVal;
    public SMDTeamShipUnit _TeamShipData;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public SMDTeamShipUnit TeamShipData
    {
        get { return _TeamShipData; }
        set { _TeamShipData = value; TeamShipDataHasVal = true; } 
    }
    public bool TeamShipDataSpecified
    {
        get { return this.TeamShipData != null && TeamShipDataHasVal; }
    }
}


//客户端发送选择的驻地ID
[global::MessageAttribute(426)]
[global::ProtoBuf.ProtoContract()]
public class CG_SelectTeamShip_Ask
{
    /// <summary>
    /// The request and its reply GC_SelectTeamShip_Ret have the same shape: one required int
    /// TeamShipId at tag 1 with its own flag.
    /// </summary>
    private bool TeamShipIdHasVal;
    public int _TeamShipId;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int TeamShipId
    {
        get { return _TeamShipId; }
        set { _TeamShipId = value; TeamShipIdHasVal = true; } 
    }
    public bool TeamShipIdSpecified
    {
        get { var tmp = TeamShipId; return TeamShipIdHasVal; }
    }
}

//客户端发送选择的驻地ID的返回
[global::MessageAttribute(427)]
[global::ProtoBuf.ProtoContract()]
public class GC_SelectTeamShip_Ret
{
    private bool TeamShipIdHasVal;
    public int _TeamShipId;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int TeamShipId
    {
        get { return _TeamShipId; }
        set { _TeamShipId = value; TeamShipIdHasVal = true; } 
    }
    public bool TeamShipIdSpecified
    {
        get { var tmp = TeamShipId; return TeamShipIdHasVal; }
    }
}

//客户端请求驻地
[global::MessageAttribute(428)]
[global::ProtoBuf.ProtoContract()]
public class CG_RequestTeamShip_Ask
{
    /// <summary>
    /// IsBoard is required, while IsAutoAccept is optional. Leaving IsAutoAccept unset keeps
    /// IsAutoAcceptSpecified false, which is distinct from setting it to false.
    /// </summary>
    private bool IsBoardHasVal;
    public bool _IsBoard;
    private bool IsAutoAcceptHasVal;
    public bool _IsAutoAccept;

    //请求上船
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public bool IsBoard
    {
        get { return _IsBoard; }
        set { _IsBoard = value; IsBoardHasVal = true; } 
    }
    public bool IsBoardSpecified
    {
        get { var tmp = IsBoard; return IsBoardHasVal; }
    }

    //是否自动同意登入
    [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
    public bool IsAutoAccept
    {
        get { return _IsAutoAccept; }
        set { _IsAutoAccept = value; IsAutoAcceptHasVal = true; } 
    }
    public bool IsAutoAcceptSpecified
    {
        get { var tmp = IsAutoAccept; return IsAutoAcceptHasVal; }
    }
}

//跟下船请求登船
[global::MessageAttribute(429)]
[global::ProtoBuf.ProtoContract()]
public class GC_AskBoardTeamShip
{
    /// <summary>
    /// Here IsAutoAccept is tag 3, but in CG_RequestTeamShip_Ask it is tag 2. The two classes
    /// therefore do not share a field layout even though they carry the same flag.
    /// </summary>
    private bool TeamShipIdHasVal;
    public int _TeamShipId;
    private bool LeaderObjIdHasVal;
    public int _LeaderObjId;
    private bool IsAutoAcceptHasVal;
    public bool _IsAutoAccept;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int TeamShipId
    {
        get { return _TeamShipId; }
        set { _TeamShipId = value; TeamShipIdHasVal = true; } 
    }
    public bool TeamShipIdSpecified
    {
        get { var tmp = TeamShipId; return TeamShipIdHasVal; }
    }

    //请求船的队长ObjID
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public int LeaderObjId
    {
        get { return _LeaderObjId; }
        set { _LeaderObjId = value; LeaderObjIdHasVal = true; } 
    }
    public bool LeaderObjIdSpecified
    {
        get { var tmp = LeaderObjId; return LeaderObjIdHasVal; }
    }

    //是否自动同意登入
    [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
    public bool IsAutoAccept
    {
        get { return _IsAutoAccept; }
        set { _IsAutoAccept = value; IsAutoAcceptHasVal = true; } 
    }
    public bool IsAutoAcceptSpecified
    {
        get { var tmp = IsAutoAccept; return IsAutoAcceptHasVal; }
    }
}

//目标的Ret
[global::MessageAttribute(430)]
[global::ProtoBuf.ProtoContract()]
public class CG_BoardTeamShip_Ask
{
    /// <summary>
    /// Result is required and defaults to false. ResultSpecified separates an answer that was
    /// actually given from a fresh instance whose setter never ran.
    /// </summary>
    private bool ResultHasVal;
    public bool _Result;

    //是否同意登船
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public bool Result
    {
        get { return _Result; }
        set { _Result = value; ResultHasVal = true; } 
    }
    public bool ResultSpecified
    {
        get { var tmp = this.Result; return ResultHasVal; }
    }
}

//登船结果
[global::MessageAttribute(431)]
[global::ProtoBuf.ProtoContract()]
public class GC_BoardTeamShip_Ret
{
    /// <summary>
    /// All three members are optional. Per the note on TeamShipId, 0 means boarding failed and any
    /// other value is the ship id, so TeamShipId = 5 names ship 5. An unset TeamShipId also reads
    /// 0, so TeamShipIdSpecified separates an omitted value from an explicit failure.
    /// </summary>
    private bool TeamShipIdHasVal;
    public int _TeamShipId;
    private bool InTeamShipHasVal;
    public bool _InTeamShip;
    private bool LeaderSendHasVal;
    public bool _LeaderSend;

    //登船上船失败为0，其它为船的ID
    [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
    public int TeamShipId
    {
        get { return _TeamShipId; }
        set { _TeamShipId = value; TeamShipIdHasVal = true; } 
    }
    public bool TeamShipIdSpecified
    {
        get { var tmp = TeamShipId; return TeamShipIdHasVal; }
    }

    //是否已上船
    [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
    public bool InTeamShip
    {
        get { return _InTeamShip; }
        set { _InTeamShip = value; InTeamShipHasVal = true; } 
    }
    public bool InTeamShipSpecified
    {
        get { var tmp = InTeamShip; return InTeamShipHasVal; }
    }

    //下船结果-返回到客户端做为是否自动发送下船用
    [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
    public bool LeaderSend
    {
        get { return _LeaderSend; }
        set { _LeaderSend = value; LeaderSendHasVal = true; } 
    }
    public bool LeaderSendSpecified
    {
        get { var tmp = LeaderSend; return LeaderSendHasVal; }
    }
}


//驻地下船
[global::MessageAttribute(432)]
[global::ProtoBuf.ProtoContract()]
public class CG_RequestGetOffTeamShip
{
}

//下船
[global::MessageAttribute(433)]
[global::ProtoBuf.ProtoContract()]
public class GC_GetOffTeamShip
{
}

//下船
[global::MessageAttribute(434)]
[global::ProtoBuf.ProtoContract()]
public class GC_GetOffTeamShipFly
{
    /// <summary>
    /// The position is sent as three separate required floats, each with its own flag. A partly
    /// filled position therefore shows up as one or more false PosXSpecified, PosYSpecified or
    /// PosZSpecified values.
    /// </summary>
    private bool ObjIdHasVal;
    public int _ObjId;
    private bool FlyingHasVal;
    public bool _Flying;
    private bool PosXHasVal;
    public float _PosX;
    private bool PosYHasVal;
    public float _PosY;
    private bool PosZHasVal;
    public float _PosZ;

    //下船Entity_ID
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int ObjId
    {
        get { return _ObjId; }
        set { _ObjId = value; ObjIdHasVal = true; } 
    }
    public bool ObjIdSpecified
    {
        get { var tmp = ObjId; return ObjIdHasVal; }
    }

    //是否跳上来的
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public bool Flying
    {
        get { return _Flying; }
        set { _Flying = value; FlyingHasVal = true; } 
    }
    public bool FlyingSpecified
    {
        get { var tmp = Flying; return FlyingHasVal; }
    }

    //位置
    [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
    public float PosX
    {
        get { return _PosX; }
        set { _PosX = value; PosXHasVal = true; } 
    }
    public bool PosXSpecified
    {
        get { var tmp = PosX; return PosXHasVal; }
    }

    //位置
    [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
    public float PosY
    {
        get { return _PosY; }
        set { _PosY = value; PosYHasVal = true; } 
    }
    public bool PosYSpecified
    {
        get { var tmp = PosY; return PosYHasVal; }
    }

    //位置
    [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
    public float PosZ
    {
        get { return _PosZ; }
        set { _PosZ = value; PosZHasVal = true; } 
    }
    public bool PosZSpecified
    {
        get { var tmp = PosZ; return PosZHasVal; }
    }
}


//下船后的飞行
[global::MessageAttribute(435)]
[global::ProtoBuf.ProtoContract()]
public class GC_TeamShipFly
{
    /// <summary>
    /// GC_TeamShipFly carries only the object id and the Flying flag, both required, with no
    /// coordinates, unlike GC_GetOffTeamShipFly.
    /// </summary>
    private bool ObjIdHasVal;
    public int _ObjId;
    private bool FlyingHasVal;
    public bool _Flying;

    //成员正在下船飞行
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int ObjId
    {
        get { return _ObjId; }
        set { _ObjId = value; ObjIdHasVal = true; } 
    }
    public bool ObjIdSpecified
    {
        get { var tmp = ObjId; return ObjIdHasVal; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public bool Flying
    {
        get { return _Flying; }
        set { _Flying = value; FlyingHasVal = true; } 
    }
    public bool FlyingSpecified
    {
        get { var tmp = Flying; return FlyingHasVal; }
    }
}


//跟随请求
[global::MessageAttribute(436)]
[global::ProtoBuf.ProtoContract()]
public class CG_TeamFollow_Ask
{
}

//跟随请求的返回
[global::MessageAttribute(437)]
[global::ProtoBuf.ProtoContract()]
public class GC_TeamFollow_Ret
{
    /// <summary>
    /// Here the coordinates are optional (tags 3 to 5), since their notes tie them to IsFlying
    /// being true. A message with IsFlying false may leave them unset, in which case each reads 0
    /// and its Specified property is false; nothing here enforces that pairing.
    /// </summary>
    private bool LeaderObjIdHasVal;
    public int _LeaderObjId;
    private bool IsFlyingHasVal;
    public bool _IsFlying;
    private bool PosXHasVal;
    public float _PosX;
    private bool PosYHasVal;
    public float _PosY;
    private bool PosZHasVal;
    public float _PosZ;

    //队长ID
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int LeaderObjId
    {
        get { return _LeaderObjId; }
        set { _LeaderObjId = value; LeaderObjIdHasVal = true; } 
    }
    public bool LeaderObjIdSpecified
    {
        get { var tmp = LeaderObjId; return LeaderObjIdHasVal; }
    }

    //是否正在飞行
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public bool IsFlying
    {
        get { return _IsFlying; }
        set { _IsFlying = value; IsFlyingHasVal = true; } 
    }
    public bool IsFlyingSpecified
    {
        get { var tmp = IsFlying; return IsFlyingHasVal; }
    }

    //如果是IsFlying,这个是队长下船飞行后想落下的坐标
    [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
    public float PosX
    {
        get { return _PosX; }
        set { _PosX = value; PosXHasVal = true; } 
    }
    public bool PosXSpecified
    {
        get { var tmp = PosX; return PosXHasVal; }
    }

    //如果是IsFlying,这个是队长下船飞行后想落下的坐标
    [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
    public float PosY
    {
        get { return _PosY; }
        set { _PosY = value; PosYHasVal = true; } 
    }
    public bool PosYSpecified
    {
        get { var tmp = PosY; return PosYHasVal; }
    }

    //如果是IsFlying,这个是队长下船飞行后想落下的坐标
    [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
    public float PosZ
    {
        get { return _PosZ; }
        set { _PosZ = value; PosZHasVal = true; } 
    }
    public bool PosZSpecified
    {
        get { var tmp = PosZ; return PosZHasVal; }
    }
}


//学习新的阵法
[global::MessageAttribute(438)]
[global::ProtoBuf.ProtoContract()]
public class CG_LearnNewZhenFa_Ask
{
    /// <summary>
    /// The learn request and its reply GC_LearnNewZhenFa_Ret have the same shape: one required
    /// ZhenFaId at tag 1.
    /// </summary>
    private bool ZhenFaIdHasVal;
    public int _ZhenFaId;

    //学习的阵法Id
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int ZhenFaId
    {
        get { return _ZhenFaId; }
        set { _ZhenFaId = value; ZhenFaIdHasVal = true; } 
    }
    public bool ZhenFaIdSpecified
    {
        get { var tmp = ZhenFaId; return ZhenFaIdHasVal; }
    }
}

//学习新的阵法结果
[global::MessageAttribute(439)]
[global::ProtoBuf.ProtoContract()]
public class GC_LearnNewZhenFa_Ret
{
    private bool ZhenFaIdHasVal;
    public int _ZhenFaId;

    //学习的阵法Id
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int ZhenFaId
    {
        get { return _ZhenFaId; }
        set { _ZhenFaId = value; ZhenFaIdHasVal = true; } 
    }
    public bool ZhenFaIdSpecified
    {
        get { var tmp = ZhenFaId; return ZhenFaIdHasVal; }
    }
}


//阵法提升 增加经验
[global::MessageAttribute(440)]
[global::ProtoBuf.ProtoContract()]
public class CG_ImproveZhenFa_Ask
{
    /// <summary>
    /// Per their notes, the ItemGuid and ItemCount lists below are parallel, with the count at
    /// index i going with the guid at index i. For example, guids [1001, 1002] with counts [3, 1]
    /// pair three of the first item with one of the second. Nothing here checks that the lists have
    /// the same length.
    /// </summary>
    private bool ZhenFaIdHasVal;
    public int _ZhenFaId;

    //需要提升的阵法ID
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int ZhenFaId
    {
        get { return _ZhenFaId; }
        set { _ZhenFaId = value; ZhenFaIdHasVal = true; } 
    }
    public bool ZhenFaIdSpecified
    {
        get { var tmp = ZhenFaId; return ZhenFaIdHasVal; }
    }

    //需要提升的阵法的背包物品的guid数组
    [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
    public List<long> ItemGuid = new List<long>();

    //需要提升的阵法的物品的对应数量数组
    [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
    public List<int> ItemCount = new List<int>();
}

/// <summary>
/// Instead of an id, this reply returns the whole SMDZhenFa record at tag 1. ZhenFaDataSpecified
/// needs a non-null value as well as a setter call.
/// </summary>
[global::MessageAttribute(441)]
[global::ProtoBuf.ProtoContract()]
public class GC_ImproveZhenFa_Ret
{
    private bool ZhenFaDataHasVal;
    public SMDZhenFa _ZhenFaData;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public SMDZhenFa ZhenFaData
    {
        get { return _ZhenFaData; }
        set { _ZhenFaData = value; ZhenFaDataHasVal = true; } 
    }
    public bool ZhenFaDataSpecified
    {
        get { return this.ZhenFaData != null && ZhenFaDataHasVal; }
    }
}


//阵法切换
[global::MessageAttribute(442)]
[global::ProtoBuf.ProtoContract()]
public class CG_ChangeZhenFa_Ask
{
    private bool ZhenFaIdHasVal;
    public int _ZhenFaId;

    //阵法ID
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int ZhenFaId
    {
        get { return _ZhenFaId; }
        set { _ZhenFaId = value; ZhenFaIdHasVal = true; } 
    }
    public bool ZhenFaIdSpecified
    {
        get { var tmp = ZhenFaId; return ZhenFaIdHasVal; }
    }
}

//阵法切换返回
[global::MessageAttribute(443)]
[global::ProtoBuf.ProtoContract()]
public class GC_ChangeZhenFa_Ret
{
    /// <summary>
    /// SelfRequest is optional and reads false when unset, the same as an explicit false. Only
    /// SelfRequestSpecified separates a message that left it out from one that sent false.
    /// </summary>
    private bool ZhenFaIdHasVal;
    public int _ZhenFaId;
    private bool SelfRequestHasVal;
    public bool _SelfRequest;

    //阵法ID
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int ZhenFaId
    {
        get { return _ZhenFaId; }
        set { _ZhenFaId = value; ZhenFaIdHasVal = true; } 
    }
    public bool ZhenFaIdSpecified
    {
        get { var tmp = ZhenFaId; return ZhenFaIdHasVal; }
    }

    //是否自己发起的切换阵法
    [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
    public bool SelfRequest
    {
        get { return _SelfRequest; }
        set { _SelfRequest = value; SelfRequestHasVal = true; } 
    }
    public bool SelfRequestSpecified
    {
        get { var tmp = SelfRequest; return SelfRequestHasVal; }
    }
}


// 敌人切换 这个不需要返回 但是战斗全走服务器，为了防止丢掉一个消息，还是加上一个返回。
[global::MessageAttribute(444)]
[global::ProtoBuf.ProtoContract()]
public class GC_EnemyChanged
{
    /// <summary>
    /// Both ids are required ints with separate flags: SenderId at tag 1 and TargetId at tag 2.
    /// </summary>
    private bool SenderIdHasVal;
    public int _SenderId;
    private bool TargetIdHasVal;
    public int _TargetId;

    //结果发送者
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int SenderId
    {
        get { return _SenderId; }
        set { _SenderId = value; SenderIdHasVal = true; } 
    }
    public bool SenderIdSpecified
    {
        get { var tmp = SenderId; return SenderIdHasVal; }
    }

    //结果接受者
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public int TargetId
    {
        get { return _TargetId; }
        set { _TargetId = value; TargetIdHasVal = true; } 
    }
    public bool TargetIdSpecified
    {
        get { var tmp = TargetId; return TargetIdHasVal; }
    }
}

//副本开始
[global::MessageAttribute(445)]
[global::ProtoBuf.ProtoContract()]
public class GC_CopySceneStart
{
    /// <summary>
    /// StartTime is a required 64-bit value. SceneClassId is optional, so an unset value reads 0,
    /// not the -1 its note uses for "no jump", and SceneClassIdSpecified is what tells an omitted
    /// field from an explicit -1.
    /// </summary>
    private bool StartTimeHasVal;
    public long _StartTime;
    private bool SceneClassIdHasVal;
    public int _SceneClassId;
    private bool TowerIdHasVal;
    public int _TowerId;

    //副本开始时间
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public long StartTime
    {
        get { return _StartTime; }
        set { _StartTime = value; StartTimeHasVal = true; } 
    }
    public bool StartTimeSpecified
    {
        get { var tmp = StartTime; return StartTimeHasVal; }
    }

    //副本剧情结束后的跳转 如果没有则为-1
    [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
    public int SceneClassId
    {
        get { return _SceneClassId; }
        set { _SceneClassId = value; SceneClassIdHasVal = true; } 
    }
    public bool SceneClassIdSpecified
    {
        get { var tmp = SceneClassId; return SceneClassIdHasVal; }
    }

    //塔ID
    [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
    public int TowerId
    {
        get { return _TowerId; }
        set { _TowerId = value; TowerIdHasVal = true; } 
    }
    public bool TowerIdSpecified
    {
        get { var tmp = TowerId; return TowerIdHasVal; }
    }
}


//副本成功
[global::MessageAttribute(446)]
[global::ProtoBuf.ProtoContract()]
public class GC_CopySceneSuccess
{
    /// <summary>
    /// LeftSeconds is the only required member here. Per its note, 0 means no time left, so a clear
    /// with 45 seconds remaining sends 45. CopySceneId and CardId are optional and read 0 when
    /// unset, so their Specified properties separate a missing card or scene from an explicit 0.
    /// </summary>
    private bool CopySceneIdHasVal;
    public int _CopySceneId;
    private bool LeftSecondsHasVal;
    public int _LeftSeconds;
    private bool CardIdHasVal;
    public int _CardId;

    //副本
    [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
    public int CopySceneId
    {
        get { return _CopySceneId; }
        set { _CopySceneId = value; CopySceneIdHasVal = true; } 
    }
    public bool CopySceneIdSpecified
    {
        get { var tmp = CopySceneId; return CopySceneIdHasVal; }
    }

    //副本剩余的时间 如果有剩余则为秒时间 否则为0
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public int LeftSeconds
    {
        get { return _LeftSeconds; }
        set { _LeftSeconds = value; LeftSecondsHasVal = true; } 
    }
    public bool LeftSecondsSpecified
    {
        get { var tmp = LeftSeconds; return LeftSecondsHasVal; }
    }

    //如果有卡牌 
    [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
    public int CardId
    {
        get { return _CardId; }
        set { _CardId = value; CardIdHasVal = true; } 
    }
    public bool CardIdSpecified
    {
        get { var tmp = CardId; return CardIdHasVal; }
    }
}
}
