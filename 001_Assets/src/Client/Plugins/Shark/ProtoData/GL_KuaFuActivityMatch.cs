/*
 * Message id 1363 with eleven required members: Guid and Level; ServerId, ServerName, ServerIp and
 * InternalServerIp strings with a Port; a Session string; an SMDFullUserData; KuaFuActivityId; and
 * LuanDouMatchAddLevel. Every member uses the same private flag, public backing field,
 * flag-raising setter and Specified property. The five strings and FullData also need a non-null
 * value before they count as specified.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1363)]
	[global::ProtoBuf.ProtoContract()]
	public class GL_KuaFuActivityMatch
	{
		private bool GuidHasVal;
		public long _Guid;
		private bool LevelHasVal;
		public int _Level;
		/// <summary>
		/// ServerId is a string here, not a number, so its Specified check includes a null test.
		/// </summary>
		private bool ServerIdHasVal;
		public string _ServerId;
		private bool ServerNameHasVal;
		public string _ServerName;
		private bool ServerIpHasVal;
		public string _ServerIp;
		private bool InternalServerIpHasVal;
		public string _InternalServerIp;
		private bool PortHasVal;
		public int _Port;
		private bool SessionHasVal;
		public string _Session;
		private bool FullDataHasVal;
		public SMDFullUserData _FullData;
		private bool KuaFuActivityIdHasVal;
		public int _KuaFuActivityId;
		private bool LuanDouMatchAddLevelHasVal;
		public int _LuanDouMatchAddLevel;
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
		public int Level
		{
			get { return _Level;}
			set { _Level=value;LevelHasVal=true;}
		}
		public bool LevelSpecified
		{
			get { var __n=Level;return LevelHasVal; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public string ServerId
		{
			get { return _ServerId;}
			set { _ServerId=value;ServerIdHasVal=true;}
		}
		public bool ServerIdSpecified
		{
			get { return ServerId != null && ServerIdHasVal; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public string ServerName
		{
			get { return _ServerName;}
			set { _ServerName=value;ServerNameHasVal=true;}
		}
		public bool ServerNameSpecified
		{
			get { return ServerName != null && ServerNameHasVal; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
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
		/// ServerIp (tag 5) and InternalServerIp (tag 6) are separate members. Swapping their tags
		/// would swap the values the receiver reads.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public string InternalServerIp
		{
			get { return _InternalServerIp;}
			set { _InternalServerIp=value;InternalServerIpHasVal=true;}
		}
		public bool InternalServerIpSpecified
		{
			get { return InternalServerIp != null && InternalServerIpHasVal; }
		}
		/// <summary>
		/// Port has no range check. Any int, including 0 or a negative value, counts as specified
		/// once set.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int Port
		{
			get { return _Port;}
			set { _Port=value;PortHasVal=true;}
		}
		public bool PortSpecified
		{
			get { var __n=Port;return PortHasVal; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public string Session
		{
			get { return _Session;}
			set { _Session=value;SessionHasVal=true;}
		}
		public bool SessionSpecified
		{
			get { return Session != null && SessionHasVal; }
		}
		/// <summary>
		/// Example: FullData = null raises FullDataHasVal, but FullDataSpecified stays false, so
		/// tag 9 is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = true)]
		public SMDFullUserData FullData
		{
			get { return _FullData;}
			set { _FullData=value;FullDataHasVal=true;}
		}
		public bool FullDataSpecified
		{
			get { return FullData != null && FullDataHasVal; }
		}
		[global::ProtoBuf.ProtoMember(10, IsRequired = true)]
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
		/// Like the other value-type members, this is specified after any setter call, including
		/// one that assigns 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = true)]
		public int LuanDouMatchAddLevel
		{
			get { return _LuanDouMatchAddLevel;}
			set { _LuanDouMatchAddLevel=value;LuanDouMatchAddLevelHasVal=true;}
		}
		public bool LuanDouMatchAddLevelSpecified
		{
			get { var __n=LuanDouMatchAddLevel;return LuanDouMatchAddLevelHasVal; }
		}
	}

}
