/*
 * Carries one int, SkillId, as field 1 of a protobuf-net contract tagged 112, marked IsRequired.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)112)]
    [global::ProtoBuf.ProtoContract()]
    public  class CG_UpgradeSkillLevel_Ask
    {
    private bool SkillIdHasVal = false; 
	public int _SkillId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int SkillId
	{
		get { return _SkillId; }
		set { _SkillId = value; SkillIdHasVal = true;	}
	}
	/// <summary>
	/// Returns true once SkillId has been assigned, even if the value assigned was 0.
	/// </summary>
	public bool SkillIdSpecified { get { var dummy = SkillId; return SkillIdHasVal; } }
	
	
	
    }
}
