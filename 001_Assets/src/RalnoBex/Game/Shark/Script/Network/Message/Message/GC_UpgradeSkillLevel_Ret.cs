/*
 * Defines a protobuf-net contract tagged 113 with two ints marked IsRequired, SkillId and Ret,
 * each tracked by a setter-raised HasVal flag.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)113)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_UpgradeSkillLevel_Ret
    {
    private bool SkillIdHasVal = false; 
	public int _SkillId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int SkillId
	{
		get { return _SkillId; }
		set { _SkillId = value; SkillIdHasVal = true;	}
	}
	public bool SkillIdSpecified { get { var dummy = SkillId; return SkillIdHasVal; } }
	
	
    /// <summary>
    /// Ret is a plain varint int; this contract gives no meaning or range to its values.
    /// </summary>
    private bool RetHasVal = false; 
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
