/*
 * Message id 1371 pairing a required long Guid with a required int RoomId. Each Specified property
 * mirrors its setter flag, so a Guid of 0 set explicitly is still written.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1371)]
	[global::ProtoBuf.ProtoContract()]
	public class LG_KuaFuActivityChangeMatchStatus
	{
		private bool GuidHasVal;
		public long _Guid;
		private bool RoomIdHasVal;
		public int _RoomId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long Guid
		{
			get { return _Guid;}
			set { _Guid=value;GuidHasVal=true;}
		}
		public bool GuidSpecified
		{
			get { var __n=Guid;return GuidHasVal; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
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
