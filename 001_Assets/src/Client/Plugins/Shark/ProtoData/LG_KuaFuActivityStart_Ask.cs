/*
 * Message id 1364 with four required value-type members: Guid, RoomId, KuaFuActivityId and
 * KuaFuAdaptLevel. None is a reference type, so each Specified property returns its HasVal flag
 * alone. It is true after any setter call, including one that assigns 0.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1364)]
	[global::ProtoBuf.ProtoContract()]
	public class LG_KuaFuActivityStart_Ask
	{
		/// <summary>
		/// A newly constructed instance has every flag false, so nothing is written until the
		/// properties are assigned.
		/// </summary>
		private bool GuidHasVal;
		public long _Guid;
		private bool RoomIdHasVal;
		public int _RoomId;
		private bool KuaFuActivityIdHasVal;
		public int _KuaFuActivityId;
		private bool KuaFuAdaptLevelHasVal;
		public int _KuaFuAdaptLevel;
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
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int KuaFuActivityId
		{
			get { return _KuaFuActivityId;}
			set { _KuaFuActivityId=value;KuaFuActivityIdHasVal=true;}
		}
		public bool KuaFuActivityIdSpecified
		{
			get { var __n=KuaFuActivityId;return KuaFuActivityIdHasVal; }
		}
		/// <summary>
		/// KuaFuAdaptLevel has no range check. Whatever int is assigned is written at tag 4.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int KuaFuAdaptLevel
		{
			get { return _KuaFuAdaptLevel;}
			set { _KuaFuAdaptLevel=value;KuaFuAdaptLevelHasVal=true;}
		}
		public bool KuaFuAdaptLevelSpecified
		{
			get { var __n=KuaFuAdaptLevel;return KuaFuAdaptLevelHasVal; }
		}
	}

}
