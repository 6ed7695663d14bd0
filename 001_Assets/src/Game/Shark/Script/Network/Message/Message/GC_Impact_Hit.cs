/*
 * Defines a protobuf-net contract tagged 101 with six numbered members. ImpactId and ReceiverId
 * are marked IsRequired, while SkillId, SenderId, Count and Interval are optional. Every member
 * pairs a public backing value with a HasVal flag that only its property setter raises. The
 * matching XxxSpecified property returns that flag, so a receiver can tell an unset optional
 * member from one explicitly set to zero.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)101)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_Impact_Hit
    {
    private bool ImpactIdHasVal = false; 
	public int _ImpactId;
	/// <summary>
	/// TwosComplement writes a plain varint, so a negative id such as -1 takes ten bytes on the
	/// wire.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ImpactId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int ImpactId
	{
		get { return _ImpactId; }
		set { _ImpactId = value; ImpactIdHasVal = true;	}
	}
	public bool ImpactIdSpecified { get { var dummy = ImpactId; return ImpactIdHasVal; } }
	
	
    private bool SkillIdHasVal = false; 
	public int _SkillId;
	/// <summary>
	/// Optional member: SkillIdSpecified stays false until SkillId is assigned, even though
	/// _SkillId already reads 0.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"SkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int SkillId
	{
		get { return _SkillId; }
		set { _SkillId = value; SkillIdHasVal = true;	}
	}
	public bool SkillIdSpecified { get { var dummy = SkillId; return SkillIdHasVal; } }
	
	
    private bool SenderIdHasVal = false; 
	public int _SenderId;
	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"SenderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int SenderId
	{
		get { return _SenderId; }
		set { _SenderId = value; SenderIdHasVal = true;	}
	}
	public bool SenderIdSpecified { get { var dummy = SenderId; return SenderIdHasVal; } }
	
	
    private bool ReceiverIdHasVal = false; 
	public int _ReceiverId;
	[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ReceiverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int ReceiverId
	{
		get { return _ReceiverId; }
		set { _ReceiverId = value; ReceiverIdHasVal = true;	}
	}
	public bool ReceiverIdSpecified { get { var dummy = ReceiverId; return ReceiverIdHasVal; } }
	
	
    private bool CountHasVal = false; 
	/// <summary>
	/// Count and Interval are unsigned, so they cannot hold negatives; a value such as 300 encodes
	/// as a two-byte varint.
	/// </summary>
	public uint _Count;
	[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public uint Count
	{
		get { return _Count; }
		set { _Count = value; CountHasVal = true;	}
	}
	public bool CountSpecified { get { var dummy = Count; return CountHasVal; } }
	
	
    private bool IntervalHasVal = false; 
	public uint _Interval;
	[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Interval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public uint Interval
	{
		get { return _Interval; }
		set { _Interval = value; IntervalHasVal = true;	}
	}
	public bool IntervalSpecified { get { var dummy = Interval; return IntervalHasVal; } }
	
	
	
    }
}
