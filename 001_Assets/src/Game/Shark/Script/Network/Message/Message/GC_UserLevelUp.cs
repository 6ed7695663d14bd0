/*
 * Defines a protobuf-net contract tagged 98 with three members marked IsRequired: an int ObjId, an
 * int Level and a 64-bit ExpLeft. Each is tracked by a HasVal flag that only its property setter
 * raises.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)98)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_UserLevelUp
    {
    /// <summary>
    /// A fresh instance has all three flags false until the properties are assigned.
    /// </summary>
    private bool ObjIdHasVal = false; 
	public int _ObjId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ObjId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int ObjId
	{
		get { return _ObjId; }
		set { _ObjId = value; ObjIdHasVal = true;	}
	}
	public bool ObjIdSpecified { get { var dummy = ObjId; return ObjIdHasVal; } }
	
	
    private bool LevelHasVal = false; 
	public int _Level;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int Level
	{
		get { return _Level; }
		set { _Level = value; LevelHasVal = true;	}
	}
	public bool LevelSpecified { get { var dummy = Level; return LevelHasVal; } }
	
	
    private bool ExpLeftHasVal = false; 
	/// <summary>
	/// ExpLeft is a long, so a value beyond int range, such as 3000000000, encodes as a varint
	/// without overflow.
	/// </summary>
	public long _ExpLeft;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ExpLeft", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public long ExpLeft
	{
		get { return _ExpLeft; }
		set { _ExpLeft = value; ExpLeftHasVal = true;	}
	}
	public bool ExpLeftSpecified { get { var dummy = ExpLeft; return ExpLeftHasVal; } }
	
	
	
    }
}
