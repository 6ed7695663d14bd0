/*
 * Message body describing one character with eleven required fields numbered 1 to 11. They are a
 * long charguid, a char_name string, ints ChangeJobId, MenPai, VipLvl, TowerLevel and Jingjie, a
 * World string, longs PassTime and FightPower, and a nested SMDFullUserData. Every field pairs a
 * public backing field, a setter that marks it present, and a Specified property that protobuf-net
 * reads to decide whether to write it.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1482)]
	[ProtoContract]
	public class GL_UpdateZhanJiaRank
	{
		/// <summary>
		/// Presence flags like this one start false on a new instance and become true only through
		/// the property setter. Nothing here resets them to false.
		/// </summary>
		private bool charguidHasVal = false;
		/// <summary>
		/// Writing this field directly bypasses the setter and leaves charguidHasVal false.
		/// </summary>
		public long _charguid;
		[ProtoMember(1, IsRequired = true)]
		public long charguid
		{
			get { return _charguid; }
			set { _charguid = value;charguidHasVal = true; }
		}
		/// <summary>
		/// Reading charguid into __dummy has no effect on the result; the flag alone is returned.
		/// </summary>
		public bool charguidSpecified { get { long __dummy = this.charguid;return charguidHasVal; } }
		private bool char_nameHasVal = false;
		public string _char_name;
		[ProtoMember(2, IsRequired = true)]
		public string char_name
		{
			get { return _char_name; }
			set { _char_name = value;char_nameHasVal = true; }
		}
		/// <summary>
		/// For the two strings and UserData, presence also needs a non-null value, so assigning
		/// null leaves the field out.
		/// </summary>
		public bool char_nameSpecified { get { return char_name != null && char_nameHasVal;} }
		private bool ChangeJobIdHasVal = false;
		public int _ChangeJobId;
		[ProtoMember(3, IsRequired = true)]
		public int ChangeJobId
		{
			get { return _ChangeJobId; }
			set { _ChangeJobId = value;ChangeJobIdHasVal = true; }
		}
		public bool ChangeJobIdSpecified { get { int __dummy = this.ChangeJobId;return ChangeJobIdHasVal; } }
		private bool MenPaiHasVal = false;
		public int _MenPai;
		[ProtoMember(4, IsRequired = true)]
		public int MenPai
		{
			get { return _MenPai; }
			set { _MenPai = value;MenPaiHasVal = true; }
		}
		public bool MenPaiSpecified { get { int __dummy = this.MenPai;return MenPaiHasVal; } }
		private bool VipLvlHasVal = false;
		public int _VipLvl;
		[ProtoMember(5, IsRequired = true)]
		public int VipLvl
		{
			get { return _VipLvl; }
			set { _VipLvl = value;VipLvlHasVal = true; }
		}
		public bool VipLvlSpecified { get { int __dummy = this.VipLvl;return VipLvlHasVal; } }
		private bool WorldHasVal = false;
		public string _World;
		[ProtoMember(6, IsRequired = true)]
		public string World
		{
			get { return _World; }
			set { _World = value;WorldHasVal = true; }
		}
		public bool WorldSpecified { get { return World != null && WorldHasVal;} }
		private bool PassTimeHasVal = false;
		public long _PassTime;
		/// <summary>
		/// PassTime and FightPower are 64-bit longs, so values beyond int range survive the round
		/// trip.
		/// </summary>
		[ProtoMember(7, IsRequired = true)]
		public long PassTime
		{
			get { return _PassTime; }
			set { _PassTime = value;PassTimeHasVal = true; }
		}
		public bool PassTimeSpecified { get { long __dummy = this.PassTime;return PassTimeHasVal; } }
		private bool FightPowerHasVal = false;
		public long _FightPower;
		[ProtoMember(8, IsRequired = true)]
		public long FightPower
		{
			get { return _FightPower; }
			set { _FightPower = value;FightPowerHasVal = true; }
		}
		public bool FightPowerSpecified { get { long __dummy = this.FightPower;return FightPowerHasVal; } }
		private bool TowerLevelHasVal = false;
		public int _TowerLevel;
		[ProtoMember(9, IsRequired = true)]
		public int TowerLevel
		{
			get { return _TowerLevel; }
			set { _TowerLevel = value;TowerLevelHasVal = true; }
		}
		public bool TowerLevelSpecified { get { int __dummy = this.TowerLevel;return TowerLevelHasVal; } }
		private bool UserDataHasVal = false;
		public SMDFullUserData _UserData;
		[ProtoMember(10, IsRequired = true)]
		public SMDFullUserData UserData
		{
			get { return _UserData; }
			set { _UserData = value;UserDataHasVal = true; }
		}
		public bool UserDataSpecified { get { return UserData != null && UserDataHasVal;} }
		private bool JingjieHasVal = false;
		public int _Jingjie;
		[ProtoMember(11, IsRequired = true)]
		public int Jingjie
		{
			get { return _Jingjie; }
			set { _Jingjie = value;JingjieHasVal = true; }
		}
		public bool JingjieSpecified { get { int __dummy = this.Jingjie;return JingjieHasVal; } }
	}
}
