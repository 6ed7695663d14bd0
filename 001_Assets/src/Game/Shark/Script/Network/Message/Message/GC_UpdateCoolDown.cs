/*
 * Defines a protobuf-net contract tagged 117 with a repeated list of SMDCoolDownUnit entries and
 * one optional int, AutomaticStatu.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)117)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_UpdateCoolDown
    {
	/// <summary>
	/// Created empty, so it is never null after construction. protobuf-net adds decoded items to
	/// this existing list, and an empty list writes nothing.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDCoolDownUnit")]
  	public List<SMDCoolDownUnit> m_CdData = new List<SMDCoolDownUnit>();
	
    private bool AutomaticStatuHasVal = false; 
	public int _AutomaticStatu;
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AutomaticStatu", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int AutomaticStatu
	{
		get { return _AutomaticStatu; }
		set { _AutomaticStatu = value; AutomaticStatuHasVal = true;	}
	}
	public bool AutomaticStatuSpecified { get { var dummy = AutomaticStatu; return AutomaticStatuHasVal; } }
	
	
    }
}
