/*
 * Defines a protobuf-net contract tagged 108 that holds three ints, each marked IsRequired. Each
 * value sits in a public field, and its property setter also raises a private HasVal flag. The
 * matching Specified property reports that flag.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)108)]
    [global::ProtoBuf.ProtoContract()]
    public  class CG_MissionAccept
    {
    /// <summary>
    /// Stays false until the missionId setter runs. Writing _missionId directly leaves it false.
    /// </summary>
    private bool missionIdHasVal = false; 
	public int _missionId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"missionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int missionId
	{
		get { return _missionId; }
		set { _missionId = value; missionIdHasVal = true;	}
	}
	/// <summary>
	/// The value read into dummy is discarded, so the result depends only on whether the setter has
	/// run.
	/// </summary>
	public bool missionIdSpecified { get { var dummy = missionId; return missionIdHasVal; } }
	
	
    private bool roundIdHasVal = false; 
	public int _roundId;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"roundId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int roundId
	{
		get { return _roundId; }
		set { _roundId = value; roundIdHasVal = true;	}
	}
	public bool roundIdSpecified { get { var dummy = roundId; return roundIdHasVal; } }
	
	
    private bool selectNumHasVal = false; 
	public int _selectNum;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"selectNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int selectNum
	{
		get { return _selectNum; }
		set { _selectNum = value; selectNumHasVal = true;	}
	}
	public bool selectNumSpecified { get { var dummy = selectNum; return selectNumHasVal; } }
	
	
	
    }
}
