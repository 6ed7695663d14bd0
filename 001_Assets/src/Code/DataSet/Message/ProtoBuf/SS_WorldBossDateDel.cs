/*
 * Defines world boss server messages (ids 1002 to 1004). One message carries a single Id, one
 * carries a single Count, and one syncs a list of SMDBossData together with two optional long
 * times and two long lists.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[MessageAttribute((ushort)1002)]
	[ProtoContract()]
	public  class SS_WorldBossDateDel
	{
		private bool IdHasVal = false;
		public  int _Id;
		[ProtoMember(1,IsRequired = true)]
		public  int Id
		{
			get {return _Id;}
			set{
				_Id = value;
				IdHasVal = true;
			}
		}
		public bool IdSpecified
		{
			get { var tmp = Id; return IdHasVal;}
		}
		
	}
	[MessageAttribute((ushort)1003)]
	[ProtoContract()]
	public  class SS_RefreshWorldBossDAU
	{
		/// <summary>
		/// Count is an int and is set only through the property, so writing _Count directly leaves
		/// CountSpecified false.
		/// </summary>
		private bool CountHasVal = false;
		public  int _Count;
		[ProtoMember(1,IsRequired = true)]
		public  int Count
		{
			get {return _Count;}
			set{
				_Count = value;
				CountHasVal = true;
			}
		}
		public bool CountSpecified
		{
			get { var tmp = Count; return CountHasVal;}
		}
	}
	
	[MessageAttribute((ushort)1004)]
	[ProtoContract()]
	public  class SS_SyncWorldBossRefresh
	{
		/// <summary>
		/// Created empty, so a sync that carries no bosses still exposes a non-null BossDataList.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.SMDBossData")]
		public List<SMDBossData> BossDataList = new List<SMDBossData>();
		private bool RefreshTimeHasVal = false;
		public  long _RefreshTime;
		/// <summary>
		/// RefreshTime and LifeTime are the optional members (IsRequired = false). Their Specified
		/// result is the flag alone, so an unset value reads 0 and reports false.
		/// </summary>
		[ProtoMember(2,IsRequired = false)]
		public  long RefreshTime
		{
			get {return _RefreshTime;}
			set{
				_RefreshTime = value;
				RefreshTimeHasVal = true;
			}
		}
		public bool RefreshTimeSpecified
		{
			get { var tmp = RefreshTime; return RefreshTimeHasVal;}
		}
		private bool LifeTimeHasVal = false;
		public  long _LifeTime;
		[ProtoMember(3,IsRequired = false)]
		public  long LifeTime
		{
			get {return _LifeTime;}
			set{
				_LifeTime = value;
				LifeTimeHasVal = true;
			}
		}
		public bool LifeTimeSpecified
		{
			get { var tmp = LifeTime; return LifeTimeHasVal;}
		}
		/// <summary>
		/// ShenShiTuTengTime and ShenShiBossTime are independent repeated long lists. The code does
		/// not tie their lengths to each other or to BossDataList.
		/// </summary>
		[ProtoMember(4, TypeName = "Shark.long")]
		public List<long> ShenShiTuTengTime = new List<long>();
		[ProtoMember(5, TypeName = "Shark.long")]
		public List<long> ShenShiBossTime = new List<long>();
	}
}
