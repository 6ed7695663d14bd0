/*
 * Defines a protobuf-net contract tagged 111 with two ints marked IsRequired, missionId and
 * areaId, each tracked by a setter-raised flag.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)111)]
    [global::ProtoBuf.ProtoContract()]
    public  class CG_EnterArea_Ask
    {
    private bool missionIdHasVal = false; 
	public int _missionId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"missionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int missionId
	{
		get { return _missionId; }
		set { _missionId = value; missionIdHasVal = true;	}
	}
	public bool missionIdSpecified { get { var dummy = missionId; return missionIdHasVal; } }
	
	
    /// <summary>
    /// protobuf-net writes members in field-number order, so assigning areaId before missionId does
    /// not change the encoding.
    /// </summary>
    private bool areaIdHasVal = false; 
	public int _areaId;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"areaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int areaId
	{
		get { return _areaId; }
		set { _areaId = value; areaIdHasVal = true;	}
	}
	public bool areaIdSpecified { get { var dummy = areaId; return areaIdHasVal; } }
	
	
	
    }
}
