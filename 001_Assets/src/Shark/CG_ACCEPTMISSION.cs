/*
 * Defines a protobuf-net message with message id 68 that carries one required int, MissionID, at
 * tag 1. Its setter records the assignment so that MissionIDSpecified can report it.
 */
using ProtoBuf;
using Common;
using Common.Message;
namespace Shark
{
	[global::MessageAttribute((ushort)68)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ACCEPTMISSION
	{
		
		bool MissionIDHasVal;
		public int _MissionID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MissionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MissionID
		{
			get { return _MissionID; }
			set { _MissionID = value; MissionIDHasVal = true; }
		}
		public bool MissionIDSpecified { get { var MissionID = this.MissionID; return MissionIDHasVal; } }
	}
}
