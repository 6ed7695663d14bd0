/*
 * Defines a protobuf-net contract tagged 103 with four members marked IsRequired: a byte array, an
 * int MissionId and two booleans. The byte array travels as a length-delimited bytes field, and
 * the other three travel as varints. Each member raises a HasVal flag from its setter, which its
 * Specified property reports.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((UInt16)103)]
    [global::ProtoBuf.ProtoContract()]
    public  class GC_Sync_MissionCommitFlag
    {
    private bool MissionCommitFlagHasVal = false; 
	/// <summary>
	/// The setter stores the array reference as given, so later changes the caller makes to that
	/// array show up in this message.
	/// </summary>
	public byte[] _MissionCommitFlag;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MissionCommitFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public byte[] MissionCommitFlag
	{
		get { return _MissionCommitFlag; }
		set { _MissionCommitFlag = value; MissionCommitFlagHasVal = true;	}
	}
	/// <summary>
	/// Reports false for a null array even after the setter ran. An empty array with the flag set
	/// reports true.
	/// </summary>
	public bool MissionCommitFlagSpecified { get { return MissionCommitFlag != null && MissionCommitFlagHasVal; } }
	
	
    private bool MissionIdHasVal = false; 
	public int _MissionId;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MissionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int MissionId
	{
		get { return _MissionId; }
		set { _MissionId = value; MissionIdHasVal = true;	}
	}
	public bool MissionIdSpecified { get { var dummy = MissionId; return MissionIdHasVal; } }
	
	
    private bool commitedHasVal = false; 
	public bool _commited;
	/// <summary>
	/// commited and showDialogue are separate members with separate flags; setting one does not
	/// mark the other as specified.
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"commited", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public bool commited
	{
		get { return _commited; }
		set { _commited = value; commitedHasVal = true;	}
	}
	public bool commitedSpecified { get { var dummy = commited; return commitedHasVal; } }
	
	
    private bool showDialogueHasVal = false; 
	public bool _showDialogue;
	[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"showDialogue", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public bool showDialogue
	{
		get { return _showDialogue; }
		set { _showDialogue = value; showDialogueHasVal = true;	}
	}
	public bool showDialogueSpecified { get { var dummy = showDialogue; return showDialogueHasVal; } }
	
	
    }
}
