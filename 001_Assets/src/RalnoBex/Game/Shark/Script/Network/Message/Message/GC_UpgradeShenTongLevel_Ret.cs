/*
 * Defines a protobuf-net contract tagged 115 with two ints marked IsRequired, ShenTongId and Ret,
 * each tracked by a setter-raised HasVal flag.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)115)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_UpgradeShenTongLevel_Ret
    {
    private bool ShenTongIdHasVal = false; 
	public int _ShenTongId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ShenTongId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int ShenTongId
	{
		get { return _ShenTongId; }
		set { _ShenTongId = value; ShenTongIdHasVal = true;	}
	}
	public bool ShenTongIdSpecified { get { var dummy = ShenTongId; return ShenTongIdHasVal; } }
	
	
    private bool RetHasVal = false; 
	/// <summary>
	/// Ret is a plain int; this contract attaches no meaning or range to its values, so any int
	/// decodes unchanged.
	/// </summary>
	public int _Ret;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int Ret
	{
		get { return _Ret; }
		set { _Ret = value; RetHasVal = true;	}
	}
	public bool RetSpecified { get { var dummy = Ret; return RetHasVal; } }
	
	
	
    }
}
