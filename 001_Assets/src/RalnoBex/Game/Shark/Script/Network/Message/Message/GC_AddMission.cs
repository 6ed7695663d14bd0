/*
 * Wraps one SMDMissionUnit as field 1 of a protobuf-net contract tagged 104, marked IsRequired.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)104)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_AddMission
    {
    private bool missionUnitHasVal = false; 
	public SMDMissionUnit _missionUnit;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"missionUnit", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public SMDMissionUnit missionUnit
	{
		get { return _missionUnit; }
		set { _missionUnit = value; missionUnitHasVal = true;	}
	}
	/// <summary>
	/// Unlike the int members, this also checks for null. Assigning null raises the flag, yet this
	/// property still reports false.
	/// </summary>
	public bool missionUnitSpecified { get { return missionUnit != null && missionUnitHasVal; } }
	
	
    }
}
