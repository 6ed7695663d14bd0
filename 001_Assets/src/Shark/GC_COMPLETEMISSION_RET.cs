/*
 * Protobuf-net message with id 72 holding two required ints, MissionID at tag 1 and Ret at tag 2.
 * Each has a presence flag that its setter sets and its Specified property reads.
 */
using ProtoBuf;
using Common;
using Common.Message;
namespace Shark
{
	[global::MessageAttribute((ushort)72)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_COMPLETEMISSION_RET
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
		
		bool RetHasVal;
		public int _Ret;
		/// <summary>
		/// TwosComplement encodes Ret as a plain varint, so a negative value such as -1 takes ten
		/// bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Ret
		{
			get { return _Ret; }
			set { _Ret = value; RetHasVal = true; }
		}
		public bool RetSpecified { get { var Ret = this.Ret; return RetHasVal; } }
	}
}
