/*
 * Message id 1372 with sixteen members at tags 1 to 16. RoomId, Guid and KuaFuActivityId come
 * first, followed by counters and status values ending with Identity. Every member follows one
 * scheme: a private HasVal flag, a public backing field, a setter that stores the value and raises
 * the flag, and a Specified property. protobuf-net's Specified convention reads that property to
 * decide whether the member is written. PlayerIp is the only reference type, so it alone also
 * needs a non-null value to count as specified.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1372)]
	[global::ProtoBuf.ProtoContract()]
	public class GL_KuaFuActivityEnd
	{
		/// <summary>
		/// Each HasVal flag is raised only by its property setter. Writing the public underscore
		/// field directly changes the value without marking it specified.
		/// </summary>
		private bool RoomIdHasVal;
		public int _RoomId;
		private bool GuidHasVal;
		public long _Guid;
		private bool KuaFuActivityIdHasVal;
		public int _KuaFuActivityId;
		private bool PointHasVal;
		public int _Point;
		private bool KillCountHasVal;
		public int _KillCount;
		private bool DieCountHasVal;
		public int _DieCount;
		private bool ResultTypeHasVal;
		public int _ResultType;
		private bool OpenTimeHasVal;
		public long _OpenTime;
		private bool IsEndHasVal;
		public bool _IsEnd;
		private bool IntegralHasVal;
		public int _Integral;
		private bool LiveTimeHasVal;
		public int _LiveTime;
		private bool HurtNumHasVal;
		public int _HurtNum;
		private bool PlayerIpHasVal;
		public string _PlayerIp;
		private bool SetEnergyChickenTimesHasVal;
		public int _SetEnergyChickenTimes;
		private bool PickBuffTimesHasVal;
		public int _PickBuffTimes;
		private bool IdentityHasVal;
		public int _Identity;
		/// <summary>
		/// Keep these tag numbers as they are. The receiver matches fields by number, not by
		/// property name.
		/// </summary>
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
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int Point
		{
			get { return _Point;}
			set { _Point=value;PointHasVal=true;}
		}
		public bool PointSpecified
		{
			get { var __n=Point;return PointHasVal; }
		}
		/// <summary>
		/// Tags 5, 6 and 7 are the only members here declared with IsRequired = false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public int KillCount
		{
			get { return _KillCount;}
			set { _KillCount=value;KillCountHasVal=true;}
		}
		public bool KillCountSpecified
		{
			get { var __n=KillCount;return KillCountHasVal; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = false)]
		public int DieCount
		{
			get { return _DieCount;}
			set { _DieCount=value;DieCountHasVal=true;}
		}
		public bool DieCountSpecified
		{
			get { var __n=DieCount;return DieCountHasVal; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = false)]
		public int ResultType
		{
			get { return _ResultType;}
			set { _ResultType=value;ResultTypeHasVal=true;}
		}
		public bool ResultTypeSpecified
		{
			get { var __n=ResultType;return ResultTypeHasVal; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public long OpenTime
		{
			get { return _OpenTime;}
			set { _OpenTime=value;OpenTimeHasVal=true;}
		}
		public bool OpenTimeSpecified
		{
			get { var __n=OpenTime;return OpenTimeHasVal; }
		}
		/// <summary>
		/// For a bool, setting false still counts as specified, so an explicit false is written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = true)]
		public bool IsEnd
		{
			get { return _IsEnd;}
			set { _IsEnd=value;IsEndHasVal=true;}
		}
		public bool IsEndSpecified
		{
			get { var __n=IsEnd;return IsEndHasVal; }
		}
		[global::ProtoBuf.ProtoMember(10, IsRequired = true)]
		public int Integral
		{
			get { return _Integral;}
			set { _Integral=value;IntegralHasVal=true;}
		}
		public bool IntegralSpecified
		{
			get { var __n=Integral;return IntegralHasVal; }
		}
		[global::ProtoBuf.ProtoMember(11, IsRequired = true)]
		public int LiveTime
		{
			get { return _LiveTime;}
			set { _LiveTime=value;LiveTimeHasVal=true;}
		}
		public bool LiveTimeSpecified
		{
			get { var __n=LiveTime;return LiveTimeHasVal; }
		}
		[global::ProtoBuf.ProtoMember(12, IsRequired = true)]
		public int HurtNum
		{
			get { return _HurtNum;}
			set { _HurtNum=value;HurtNumHasVal=true;}
		}
		public bool HurtNumSpecified
		{
			get { var __n=HurtNum;return HurtNumHasVal; }
		}
		[global::ProtoBuf.ProtoMember(13, IsRequired = true)]
		public string PlayerIp
		{
			get { return _PlayerIp;}
			set { _PlayerIp=value;PlayerIpHasVal=true;}
		}
		/// <summary>
		/// Example: PlayerIp = null gives PlayerIpHasVal true but PlayerIpSpecified false, so tag
		/// 13 is left out.
		/// </summary>
		public bool PlayerIpSpecified
		{
			get { return PlayerIp != null && PlayerIpHasVal; }
		}
		[global::ProtoBuf.ProtoMember(14, IsRequired = true)]
		public int SetEnergyChickenTimes
		{
			get { return _SetEnergyChickenTimes;}
			set { _SetEnergyChickenTimes=value;SetEnergyChickenTimesHasVal=true;}
		}
		public bool SetEnergyChickenTimesSpecified
		{
			get { var __n=SetEnergyChickenTimes;return SetEnergyChickenTimesHasVal; }
		}
		[global::ProtoBuf.ProtoMember(15, IsRequired = true)]
		public int PickBuffTimes
		{
			get { return _PickBuffTimes;}
			set { _PickBuffTimes=value;PickBuffTimesHasVal=true;}
		}
		public bool PickBuffTimesSpecified
		{
			get { var __n=PickBuffTimes;return PickBuffTimesHasVal; }
		}
		/// <summary>
		/// Identity closes the tag sequence at 16. A new member needs an unused tag number.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = true)]
		public int Identity
		{
			get { return _Identity;}
			set { _Identity=value;IdentityHasVal=true;}
		}
		public bool IdentitySpecified
		{
			get { var __n=Identity;return IdentityHasVal; }
		}
	}

}
