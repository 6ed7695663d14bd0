/*
 * Carries one int, missionId, as field 1 of a protobuf-net contract tagged 110.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)110)]
    [global::ProtoBuf.ProtoContract()]
    public  class CG_MissionAbandon
    {
    private bool missionIdHasVal = false; 
	public int _missionId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"missionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int missionId
	{
		get { return _missionId; }
		set { _missionId = value; missionIdHasVal = true;	}
	}
	/// <summary>
	/// True once missionId has been set through its property, including when it is set to 0.
	/// </summary>
	public bool missionIdSpecified { get { var dummy = missionId; return missionIdHasVal; } }
	
	
	
    }
}
