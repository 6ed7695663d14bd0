/*
 * Message id 1366 naming a RoomId and a long Guid, both required. Each is reported as specified
 * once its setter has run, whatever the value, so a deliberate 0 is still written.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1366)]
	[global::ProtoBuf.ProtoContract()]
	public class GLG_KuaFuActivityRoomDel
	{
		private bool RoomIdHasVal;
		public int _RoomId;
		private bool GuidHasVal;
		public long _Guid;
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
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public long Guid
		{
			get { return _Guid;}
			set { _Guid=value;GuidHasVal=true;}
		}
		public bool GuidSpecified
		{
			get { var __n=Guid;return GuidHasVal; }
		}
	}

}
