/*
 * Defines a protobuf-net contract tagged 109 with four members marked IsRequired: an int
 * missionId, a 64-bit bindId, a boolean doubleExp and an int selectNum. Each sits behind a
 * property whose setter raises a private HasVal flag, which the matching Specified property
 * reports.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)109)]
    [global::ProtoBuf.ProtoContract()]
    public  class CG_MissionComplete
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
	
	
    private bool bindIdHasVal = false; 
	/// <summary>
	/// bindId is a long encoded with TwosComplement. A negative value costs ten bytes, while a
	/// small positive one such as 5 costs one byte.
	/// </summary>
	public long _bindId;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bindId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public long bindId
	{
		get { return _bindId; }
		set { _bindId = value; bindIdHasVal = true;	}
	}
	public bool bindIdSpecified { get { var dummy = bindId; return bindIdHasVal; } }
	
	
    private bool doubleExpHasVal = false; 
	public bool _doubleExp;
	/// <summary>
	/// Booleans use the Default format and travel as varint 0 or 1. A false assigned through the
	/// setter still counts as specified.
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"doubleExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public bool doubleExp
	{
		get { return _doubleExp; }
		set { _doubleExp = value; doubleExpHasVal = true;	}
	}
	public bool doubleExpSpecified { get { var dummy = doubleExp; return doubleExpHasVal; } }
	
	
    private bool selectNumHasVal = false; 
	public int _selectNum;
	[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"selectNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int selectNum
	{
		get { return _selectNum; }
		set { _selectNum = value; selectNumHasVal = true;	}
	}
	public bool selectNumSpecified { get { var dummy = selectNum; return selectNumHasVal; } }
	
	
	
    }
}
