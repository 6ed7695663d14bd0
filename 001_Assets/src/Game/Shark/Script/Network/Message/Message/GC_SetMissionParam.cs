/*
 * Defines a protobuf-net contract tagged 107 with three ints marked IsRequired: MissionId,
 * ParamIndex and ParamValue. Each goes through a setter that records the assignment in a private
 * flag, and the flag is exposed through its Specified property.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)107)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_SetMissionParam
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
	
	
    private bool ParamIndexHasVal = false; 
	/// <summary>
	/// Field numbers 1, 2 and 3 are the wire tags. Renumbering them breaks decoding against any
	/// peer that still uses the old numbers.
	/// </summary>
	public int _ParamIndex;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ParamIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int ParamIndex
	{
		get { return _ParamIndex; }
		set { _ParamIndex = value; ParamIndexHasVal = true;	}
	}
	public bool ParamIndexSpecified { get { var dummy = ParamIndex; return ParamIndexHasVal; } }
	
	
    /// <summary>
    /// Assigning ParamValue = 0 still marks it as specified, because the flag records the
    /// assignment rather than a non-zero value.
    /// </summary>
    private bool ParamValueHasVal = false; 
	public int _ParamValue;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ParamValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int ParamValue
	{
		get { return _ParamValue; }
		set { _ParamValue = value; ParamValueHasVal = true;	}
	}
	public bool ParamValueSpecified { get { var dummy = ParamValue; return ParamValueHasVal; } }
	
	
	
    }
}
