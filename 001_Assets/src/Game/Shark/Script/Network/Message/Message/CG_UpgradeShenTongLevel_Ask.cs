/*
 * Carries one int, ShenTongId, as field 1 of a protobuf-net contract tagged 114, encoded as a
 * varint.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)114)]
    [global::ProtoBuf.ProtoContract()]
    public  class CG_UpgradeShenTongLevel_Ask
    {
    /// <summary>
    /// Only the ShenTongId setter raises this flag, so a new instance reports ShenTongIdSpecified
    /// as false.
    /// </summary>
    private bool ShenTongIdHasVal = false; 
	public int _ShenTongId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ShenTongId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int ShenTongId
	{
		get { return _ShenTongId; }
		set { _ShenTongId = value; ShenTongIdHasVal = true;	}
	}
	public bool ShenTongIdSpecified { get { var dummy = ShenTongId; return ShenTongIdHasVal; } }
	
	
	
    }
}
