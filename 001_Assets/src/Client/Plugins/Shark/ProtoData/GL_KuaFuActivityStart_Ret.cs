/*
 * Message id 1365 with five required members: SceneId, InstId, Guid, RoomId and CopySceneId. All
 * are value types, so each Specified property depends only on whether the setter ran. The default
 * 0 read from a member that was never set is not written.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1365)]
	[global::ProtoBuf.ProtoContract()]
	public class GL_KuaFuActivityStart_Ret
	{
		private bool SceneIdHasVal;
		public int _SceneId;
		private bool InstIdHasVal;
		public int _InstId;
		/// <summary>
		/// Guid is the only long member. The scene ids and RoomId are int.
		/// </summary>
		private bool GuidHasVal;
		public long _Guid;
		private bool RoomIdHasVal;
		public int _RoomId;
		private bool CopySceneIdHasVal;
		public int _CopySceneId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int SceneId
		{
			get { return _SceneId;}
			set { _SceneId=value;SceneIdHasVal=true;}
		}
		public bool SceneIdSpecified
		{
			get { var __n=SceneId;return SceneIdHasVal; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int InstId
		{
			get { return _InstId;}
			set { _InstId=value;InstIdHasVal=true;}
		}
		public bool InstIdSpecified
		{
			get { var __n=InstId;return InstIdHasVal; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public long Guid
		{
			get { return _Guid;}
			set { _Guid=value;GuidHasVal=true;}
		}
		public bool GuidSpecified
		{
			get { var __n=Guid;return GuidHasVal; }
		}
		/// <summary>
		/// RoomId has tag 4 here but tag 1 or 2 in the other room messages, because tags belong to
		/// each message separately.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int RoomId
		{
			get { return _RoomId;}
			set { _RoomId=value;RoomIdHasVal=true;}
		}
		public bool RoomIdSpecified
		{
			get { var __n=RoomId;return RoomIdHasVal; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int CopySceneId
		{
			get { return _CopySceneId;}
			set { _CopySceneId=value;CopySceneIdHasVal=true;}
		}
		public bool CopySceneIdSpecified
		{
			get { var __n=CopySceneId;return CopySceneIdHasVal; }
		}
	}

}
