/*
 * Message id 1368 with nine members. Guid, RoomId, CopySceneId, SceneClassId, SceneInstId,
 * IntervalIp and ServerName are required, while FullData and Session are declared not required.
 * Value-type members report specified once their setter runs. The string and SMDFullUserData
 * members also need a non-null value.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1368)]
	[global::ProtoBuf.ProtoContract()]
	public class LG_KuaFuActivityJoin_Ask
	{
		/// <summary>
		/// Each private flag is raised only by its property setter, so a fresh instance reports
		/// every member unspecified.
		/// </summary>
		private bool GuidHasVal;
		public long _Guid;
		private bool RoomIdHasVal;
		public int _RoomId;
		private bool CopySceneIdHasVal;
		public int _CopySceneId;
		private bool SceneClassIdHasVal;
		public int _SceneClassId;
		private bool SceneInstIdHasVal;
		public int _SceneInstId;
		private bool IntervalIpHasVal;
		public string _IntervalIp;
		private bool ServerNameHasVal;
		public string _ServerName;
		private bool FullDataHasVal;
		public SMDFullUserData _FullData;
		private bool SessionHasVal;
		public string _Session;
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
		public int CopySceneId
		{
			get { return _CopySceneId;}
			set { _CopySceneId=value;CopySceneIdHasVal=true;}
		}
		public bool CopySceneIdSpecified
		{
			get { var __n=CopySceneId;return CopySceneIdHasVal; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int SceneClassId
		{
			get { return _SceneClassId;}
			set { _SceneClassId=value;SceneClassIdHasVal=true;}
		}
		public bool SceneClassIdSpecified
		{
			get { var __n=SceneClassId;return SceneClassIdHasVal; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int SceneInstId
		{
			get { return _SceneInstId;}
			set { _SceneInstId=value;SceneInstIdHasVal=true;}
		}
		public bool SceneInstIdSpecified
		{
			get { var __n=SceneInstId;return SceneInstIdHasVal; }
		}
		/// <summary>
		/// IntervalIp and ServerName are required strings, yet their Specified checks still return
		/// false for null, so a null leaves the tag out.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public string IntervalIp
		{
			get { return _IntervalIp;}
			set { _IntervalIp=value;IntervalIpHasVal=true;}
		}
		public bool IntervalIpSpecified
		{
			get { return IntervalIp != null && IntervalIpHasVal; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public string ServerName
		{
			get { return _ServerName;}
			set { _ServerName=value;ServerNameHasVal=true;}
		}
		public bool ServerNameSpecified
		{
			get { return ServerName != null && ServerNameHasVal; }
		}
		/// <summary>
		/// Tags 8 and 9 are the only members here declared with IsRequired = false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false)]
		public SMDFullUserData FullData
		{
			get { return _FullData;}
			set { _FullData=value;FullDataHasVal=true;}
		}
		public bool FullDataSpecified
		{
			get { return FullData != null && FullDataHasVal; }
		}
		/// <summary>
		/// Example: Session = null raises SessionHasVal, but SessionSpecified stays false, so tag 9
		/// is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false)]
		public string Session
		{
			get { return _Session;}
			set { _Session=value;SessionHasVal=true;}
		}
		public bool SessionSpecified
		{
			get { return Session != null && SessionHasVal; }
		}
	}

}
