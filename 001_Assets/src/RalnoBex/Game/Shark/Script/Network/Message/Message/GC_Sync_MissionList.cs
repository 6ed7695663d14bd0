/*
 * Wraps one SMDMission as field 1 of a protobuf-net contract tagged 102, marked IsRequired.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)102)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_Sync_MissionList
    {
    private bool missionDataHasVal = false; 
	public SMDMission _missionData;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"missionData", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public SMDMission missionData
	{
		get { return _missionData; }
		set { _missionData = value; missionDataHasVal = true;	}
	}
	/// <summary>
	/// Also checks for null, so assigning null raises the flag but still reports false here.
	/// </summary>
	public bool missionDataSpecified { get { return missionData != null && missionDataHasVal; } }
	
	
    }
}
