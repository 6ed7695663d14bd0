/*
 * Defines a protobuf-net contract tagged 100. It holds an int OffLineExp marked IsRequired, plus
 * an optional LevelLimit boolean and an optional Minute int. Each member is guarded by a HasVal
 * flag that only its property setter raises.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)100)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_OffLineExp
    {
    private bool OffLineExpHasVal = false; 
	public int _OffLineExp;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OffLineExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int OffLineExp
	{
		get { return _OffLineExp; }
		// Writing _OffLineExp directly bypasses the setter and leaves OffLineExpSpecified false.
		set { _OffLineExp = value; OffLineExpHasVal = true;	}
	}
	public bool OffLineExpSpecified { get { var dummy = OffLineExp; return OffLineExpHasVal; } }
	
	
    private bool LevelLimitHasVal = false; 
	public bool _LevelLimit;
	/// <summary>
	/// An unset LevelLimit and an explicit false both read as false; only LevelLimitSpecified tells
	/// them apart.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"LevelLimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public bool LevelLimit
	{
		get { return _LevelLimit; }
		set { _LevelLimit = value; LevelLimitHasVal = true;	}
	}
	public bool LevelLimitSpecified { get { var dummy = LevelLimit; return LevelLimitHasVal; } }
	
	
    private bool MinuteHasVal = false; 
	public int _Minute;
	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Minute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int Minute
	{
		get { return _Minute; }
		set { _Minute = value; MinuteHasVal = true;	}
	}
	public bool MinuteSpecified { get { var dummy = Minute; return MinuteHasVal; } }
	
	
	
    }
}
