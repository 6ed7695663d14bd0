/*
 * Defines WorldServerInfo, a twelve-member record about one world server, and three messages built
 * on it (ids 1010 to 1012). WorldServerInfo is reused in two places: as the element type of the
 * list returned for CG_WorldServerList_Ask, and as the single nested Info of SS_UpdateWorldInfo,
 * which pairs it with an int WorldServerType. Scalar members report Specified from their flag
 * alone, while string and object members also require a non-null value. Every repeated member is a
 * list created empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	/// <summary>
	/// WorldServerInfo carries message id 1009 even though it also appears nested inside other
	/// messages.
	/// </summary>
	[MessageAttribute((ushort)1009)]
	[ProtoContract()]
	public  class WorldServerInfo
	{
		/// <summary>
		/// Every member of this class is marked IsRequired = true, and each has its own flag, set
		/// only through its property setter.
		/// </summary>
		private bool WorldIdHasVal = false;
		public  int _WorldId;
		[ProtoMember(1,IsRequired = true)]
		public  int WorldId
		{
			get {return _WorldId;}
			set{
				_WorldId = value;
				WorldIdHasVal = true;
			}
		}
		public bool WorldIdSpecified
		{
			get { var tmp = WorldId; return WorldIdHasVal;}
		}
		private bool TopGuildNameHasVal = false;
		public  string _TopGuildName;
		[ProtoMember(2,IsRequired = true)]
		public  string TopGuildName
		{
			get {return _TopGuildName;}
			set{
				_TopGuildName = value;
				TopGuildNameHasVal = true;
			}
		}
		public bool TopGuildNameSpecified
		{
			// Strings must be non-null and set through the property. An empty string assigned
			// through the setter still counts as specified.
			get { return TopGuildName != null && TopGuildNameHasVal;}
		}
		private bool TopPlayerNameHasVal = false;
		public  string _TopPlayerName;
		[ProtoMember(3,IsRequired = true)]
		public  string TopPlayerName
		{
			get {return _TopPlayerName;}
			set{
				_TopPlayerName = value;
				TopPlayerNameHasVal = true;
			}
		}
		public bool TopPlayerNameSpecified
		{
			get { return TopPlayerName != null && TopPlayerNameHasVal;}
		}
		private bool FanRongPointHasVal = false;
		/// <summary>
		/// FanRongPoint is the only 64-bit member in this record; the other numeric members are
		/// int.
		/// </summary>
		public  long _FanRongPoint;
		[ProtoMember(4,IsRequired = true)]
		public  long FanRongPoint
		{
			get {return _FanRongPoint;}
			set{
				_FanRongPoint = value;
				FanRongPointHasVal = true;
			}
		}
		public bool FanRongPointSpecified
		{
			get { var tmp = FanRongPoint; return FanRongPointHasVal;}
		}
		private bool RankNumHasVal = false;
		public  int _RankNum;
		[ProtoMember(5,IsRequired = true)]
		public  int RankNum
		{
			get {return _RankNum;}
			set{
				_RankNum = value;
				RankNumHasVal = true;
			}
		}
		public bool RankNumSpecified
		{
			get { var tmp = RankNum; return RankNumHasVal;}
		}
		private bool ServerNameHasVal = false;
		public  string _ServerName;
		[ProtoMember(6,IsRequired = true)]
		public  string ServerName
		{
			get {return _ServerName;}
			set{
				_ServerName = value;
				ServerNameHasVal = true;
			}
		}
		public bool ServerNameSpecified
		{
			get { return ServerName != null && ServerNameHasVal;}
		}
		private bool PlatformNameHasVal = false;
		public  string _PlatformName;
		[ProtoMember(7,IsRequired = true)]
		public  string PlatformName
		{
			get {return _PlatformName;}
			set{
				_PlatformName = value;
				PlatformNameHasVal = true;
			}
		}
		public bool PlatformNameSpecified
		{
			get { return PlatformName != null && PlatformNameHasVal;}
		}
		private bool InternalIpHasVal = false;
		public  string _InternalIp;
		/// <summary>
		/// InternalIp and ExternalIp are kept as strings and ClientPort as an int; the code applies
		/// no format or range check to any of them.
		/// </summary>
		[ProtoMember(8,IsRequired = true)]
		public  string InternalIp
		{
			get {return _InternalIp;}
			set{
				_InternalIp = value;
				InternalIpHasVal = true;
			}
		}
		public bool InternalIpSpecified
		{
			get { return InternalIp != null && InternalIpHasVal;}
		}
		private bool ExternalIpHasVal = false;
		public  string _ExternalIp;
		[ProtoMember(9,IsRequired = true)]
		public  string ExternalIp
		{
			get {return _ExternalIp;}
			set{
				_ExternalIp = value;
				ExternalIpHasVal = true;
			}
		}
		public bool ExternalIpSpecified
		{
			get { return ExternalIp != null && ExternalIpHasVal;}
		}
		private bool ClientPortHasVal = false;
		public  int _ClientPort;
		[ProtoMember(10,IsRequired = true)]
		public  int ClientPort
		{
			get {return _ClientPort;}
			set{
				_ClientPort = value;
				ClientPortHasVal = true;
			}
		}
		public bool ClientPortSpecified
		{
			get { var tmp = ClientPort; return ClientPortHasVal;}
		}
		private bool NextMatchTimeHasVal = false;
		public  int _NextMatchTime;
		[ProtoMember(11,IsRequired = true)]
		public  int NextMatchTime
		{
			get {return _NextMatchTime;}
			set{
				_NextMatchTime = value;
				NextMatchTimeHasVal = true;
			}
		}
		public bool NextMatchTimeSpecified
		{
			get { var tmp = NextMatchTime; return NextMatchTimeHasVal;}
		}
		private bool CampHasVal = false;
		public  int _Camp;
		[ProtoMember(12,IsRequired = true)]
		public  int Camp
		{
			get {return _Camp;}
			set{
				_Camp = value;
				CampHasVal = true;
			}
		}
		public bool CampSpecified
		{
			get { var tmp = Camp; return CampHasVal;}
		}
		
	}
	/// <summary>
	/// The request has no members, so the message id alone identifies it on the wire.
	/// </summary>
	[MessageAttribute((ushort)1010)]
	[ProtoContract()]
	public  class CG_WorldServerList_Ask
	{
	}
	[MessageAttribute((ushort)1011)]
	[ProtoContract()]
	public  class GC_WorldServerList_Ret
	{
		/// <summary>
		/// Each element is a full WorldServerInfo with its own flags. An empty reply gives an empty
		/// list.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.WorldServerInfo")]
		public List<WorldServerInfo> WorldServerList = new List<WorldServerInfo>();
	}
	[MessageAttribute((ushort)1012)]
	[ProtoContract()]
	public  class SS_UpdateWorldInfo
	{
		private bool InfoHasVal = false;
		public  WorldServerInfo _Info;
		[ProtoMember(1,IsRequired = true)]
		public  WorldServerInfo Info
		{
			get {return _Info;}
			set{
				_Info = value;
				InfoHasVal = true;
			}
		}
		public bool InfoSpecified
		{
			// A null Info reports false, so an update without a server record reads as
			// unspecified.
			get { return Info != null && InfoHasVal;}
		}
		private bool WorldServerTypeHasVal = false;
		/// <summary>
		/// WorldServerType sits outside the nested record, so it travels alongside Info rather than
		/// inside it.
		/// </summary>
		public  int _WorldServerType;
		[ProtoMember(2,IsRequired = true)]
		public  int WorldServerType
		{
			get {return _WorldServerType;}
			set{
				_WorldServerType = value;
				WorldServerTypeHasVal = true;
			}
		}
		public bool WorldServerTypeSpecified
		{
			get { var tmp = WorldServerType; return WorldServerTypeHasVal;}
		}
		
	}
}
