/*
 * Defines a protobuf-net contract tagged 116 with two ints marked IsRequired, ObjId and
 * FininshType, each behind a flag-raising setter.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)116)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_Skill_Finish
    {
    private bool ObjIdHasVal = false; 
	public int _ObjId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ObjId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int ObjId
	{
		get { return _ObjId; }
		set { _ObjId = value; ObjIdHasVal = true;	}
	}
	public bool ObjIdSpecified { get { var dummy = ObjId; return ObjIdHasVal; } }
	
	
    private bool FininshTypeHasVal = false; 
	public int _FininshType;
	/// <summary>
	/// Name gives the member name protobuf-net uses when describing the contract; the wire format
	/// relies only on tag 2.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"FininshType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int FininshType
	{
		get { return _FininshType; }
		set { _FininshType = value; FininshTypeHasVal = true;	}
	}
	public bool FininshTypeSpecified { get { var dummy = FininshType; return FininshTypeHasVal; } }
	
	
	
    }
}
