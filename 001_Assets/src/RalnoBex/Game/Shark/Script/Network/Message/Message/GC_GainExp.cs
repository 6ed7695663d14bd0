/*
 * Defines a protobuf-net contract tagged 99 with six members. ExpGain (64-bit) and ExpType (int)
 * are marked IsRequired. OffLineExp, Minute, PlusExp (64-bit) and IsLevelSeal (bool) are optional.
 * Each member keeps its value in a public field and raises a private HasVal flag in its setter.
 * The XxxSpecified property returns that flag, so unset optional members can be told apart from
 * zero or false.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)99)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_GainExp
    {
    private bool ExpGainHasVal = false; 
	/// <summary>
	/// As a long, ExpGain can carry values above 2147483647; negative values encode as ten-byte
	/// varints.
	/// </summary>
	public long _ExpGain;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ExpGain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public long ExpGain
	{
		get { return _ExpGain; }
		set { _ExpGain = value; ExpGainHasVal = true;	}
	}
	public bool ExpGainSpecified { get { var dummy = ExpGain; return ExpGainHasVal; } }
	
	
    private bool ExpTypeHasVal = false; 
	public int _ExpType;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ExpType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int ExpType
	{
		get { return _ExpType; }
		set { _ExpType = value; ExpTypeHasVal = true;	}
	}
	public bool ExpTypeSpecified { get { var dummy = ExpType; return ExpTypeHasVal; } }
	
	
    private bool OffLineExpHasVal = false; 
	public int _OffLineExp;
	/// <summary>
	/// OffLineExp is an int while ExpGain and PlusExp are longs, so this member cannot carry values
	/// past int range.
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"OffLineExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int OffLineExp
	{
		get { return _OffLineExp; }
		set { _OffLineExp = value; OffLineExpHasVal = true;	}
	}
	public bool OffLineExpSpecified { get { var dummy = OffLineExp; return OffLineExpHasVal; } }
	
	
    private bool MinuteHasVal = false; 
	public int _Minute;
	[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Minute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int Minute
	{
		get { return _Minute; }
		set { _Minute = value; MinuteHasVal = true;	}
	}
	public bool MinuteSpecified { get { var dummy = Minute; return MinuteHasVal; } }
	
	
    private bool PlusExpHasVal = false; 
	public long _PlusExp;
	[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"PlusExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public long PlusExp
	{
		get { return _PlusExp; }
		set { _PlusExp = value; PlusExpHasVal = true;	}
	}
	public bool PlusExpSpecified { get { var dummy = PlusExp; return PlusExpHasVal; } }
	
	
    private bool IsLevelSealHasVal = false; 
	public bool _IsLevelSeal;
	/// <summary>
	/// Optional bool: IsLevelSealSpecified is false until the property is assigned, even though
	/// _IsLevelSeal defaults to false.
	/// </summary>
	[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"IsLevelSeal", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public bool IsLevelSeal
	{
		get { return _IsLevelSeal; }
		set { _IsLevelSeal = value; IsLevelSealHasVal = true;	}
	}
	public bool IsLevelSealSpecified { get { var dummy = IsLevelSeal; return IsLevelSealHasVal; } }
	
	
	
    }
}
