/*
 * Defines a protobuf-net contract tagged 106 with three ints marked IsRequired: MissionId, State
 * and SelectNum. Each is stored in a public field behind a setter that raises a HasVal flag, and
 * that flag is read back through its Specified property.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)106)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_SetMissionState
    {
    private bool MissionIdHasVal = false; 
	public int _MissionId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MissionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int MissionId
	{
		get { return _MissionId; }
		set { _MissionId = value; MissionIdHasVal = true;	}
	}
	public bool MissionIdSpecified { get { var dummy = MissionId; return MissionIdHasVal; } }
	
	
    /// <summary>
    /// State is a raw int; this contract places no range on it, so any int value decodes as-is.
    /// </summary>
    private bool StateHasVal = false; 
	public int _State;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int State
	{
		get { return _State; }
		set { _State = value; StateHasVal = true;	}
	}
	public bool StateSpecified { get { var dummy = State; return StateHasVal; } }
	
	
    private bool SelectNumHasVal = false; 
	public int _SelectNum;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"SelectNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int SelectNum
	{
		get { return _SelectNum; }
		set { _SelectNum = value; SelectNumHasVal = true;	}
	}
	/// <summary>
	/// The property read before the return has no effect; the result is the flag alone.
	/// </summary>
	public bool SelectNumSpecified { get { var dummy = SelectNum; return SelectNumHasVal; } }
	
	
	
    }
}
