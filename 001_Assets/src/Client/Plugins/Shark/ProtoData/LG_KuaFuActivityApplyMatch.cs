/*
 * Message id 1370 with six required members: Guid, SceneClassId, SceneInstId, ServerIp, Port and
 * KuaFuActivityId. Each setter raises a private HasVal flag that the Specified property returns.
 * ServerIp alone also needs a non-null value.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1370)]
	[global::ProtoBuf.ProtoContract()]
	public class LG_KuaFuActivityApplyMatch
	{
		/// <summary>
		/// Setting a public underscore field directly skips its HasVal flag. That member stays
		/// unspecified until the property setter is used.
		/// </summary>
		private bool GuidHasVal;
		public long _Guid;
		private bool SceneClassIdHasVal;
		public int _SceneClassId;
		private bool SceneInstIdHasVal;
		public int _SceneInstId;
		private bool ServerIpHasVal;
		public string _ServerIp;
		private bool PortHasVal;
		public int _Port;
		private bool KuaFuActivityIdHasVal;
		public int _KuaFuActivityId;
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
		public int SceneClassId
		{
			get { return _SceneClassId;}
			set { _SceneClassId=value;SceneClassIdHasVal=true;}
		}
		public bool SceneClassIdSpecified
		{
			get { var __n=SceneClassId;return SceneClassIdHasVal; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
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
		/// Example: ServerIp = null sets ServerIpHasVal, but ServerIpSpecified returns false, so
		/// tag 4 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public string ServerIp
		{
			get { return _ServerIp;}
			set { _ServerIp=value;ServerIpHasVal=true;}
		}
		public bool ServerIpSpecified
		{
			get { return ServerIp != null && ServerIpHasVal; }
		}
		/// <summary>
		/// Port has no range check. Any int assigned through the setter counts as specified.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int Port
		{
			get { return _Port;}
			set { _Port=value;PortHasVal=true;}
		}
		public bool PortSpecified
		{
			get { var __n=Port;return PortHasVal; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int KuaFuActivityId
		{
			get { return _KuaFuActivityId;}
			set { _KuaFuActivityId=value;KuaFuActivityIdHasVal=true;}
		}
		public bool KuaFuActivityIdSpecified
		{
			get { var __n=KuaFuActivityId;return KuaFuActivityIdHasVal; }
		}
	}

}
