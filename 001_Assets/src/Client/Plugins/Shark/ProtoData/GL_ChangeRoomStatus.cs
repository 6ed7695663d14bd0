/*
 * Message id 1367 with a single required RoomId. Its setter flags it as specified, even when the
 * value assigned is 0.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1367)]
	[global::ProtoBuf.ProtoContract()]
	public class GL_ChangeRoomStatus
	{
		private bool RoomIdHasVal;
		public int _RoomId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int RoomId
		{
			get { return _RoomId;}
			set { _RoomId=value;RoomIdHasVal=true;}
		}
		public bool RoomIdSpecified
		{
			get { var __n=RoomId;return RoomIdHasVal; }
		}
	}

}
