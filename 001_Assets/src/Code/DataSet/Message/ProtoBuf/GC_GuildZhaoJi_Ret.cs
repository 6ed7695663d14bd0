/*
 * Defines message 986, a reply that describes a target player: a long guid, sect, level, VIP
 * level, name and sex, plus where that player is, given as a scene id, a scene instance id and an
 * X/Z pair of floats. All eleven members are IsRequired = true, and each has its own has-value
 * flag that only its property setter raises.
 */
using ProtoBuf;

namespace Shark
{
	[MessageAttribute((ushort)986)]
	[ProtoContract()]
	public  class GC_GuildZhaoJi_Ret
	{
		/// <summary>
		/// GuildPosition is member 1. The target fields follow as members 2 to 6, and the location
		/// fields as members 7 to 10.
		/// </summary>
		private bool GuildPositionHasVal = false;
		public  int _GuildPosition;
		[ProtoMember(1,IsRequired = true)]
		public  int GuildPosition
		{
			get {return _GuildPosition;}
			set{
				_GuildPosition = value;
				GuildPositionHasVal = true;
			}
		}
		public bool GuildPositionSpecified
		{
			get { var tmp = GuildPosition; return GuildPositionHasVal;}
		}
		private bool TargetGuidHasVal = false;
		public  long _TargetGuid;
		[ProtoMember(2,IsRequired = true)]
		public  long TargetGuid
		{
			get {return _TargetGuid;}
			set{
				_TargetGuid = value;
				TargetGuidHasVal = true;
			}
		}
		public bool TargetGuidSpecified
		{
			get { var tmp = TargetGuid; return TargetGuidHasVal;}
		}
		private bool TargetMenPaiHasVal = false;
		public  int _TargetMenPai;
		[ProtoMember(3,IsRequired = true)]
		public  int TargetMenPai
		{
			get {return _TargetMenPai;}
			set{
				_TargetMenPai = value;
				TargetMenPaiHasVal = true;
			}
		}
		public bool TargetMenPaiSpecified
		{
			get { var tmp = TargetMenPai; return TargetMenPaiHasVal;}
		}
		private bool TargetLvlHasVal = false;
		public  int _TargetLvl;
		[ProtoMember(4,IsRequired = true)]
		public  int TargetLvl
		{
			get {return _TargetLvl;}
			set{
				_TargetLvl = value;
				TargetLvlHasVal = true;
			}
		}
		public bool TargetLvlSpecified
		{
			get { var tmp = TargetLvl; return TargetLvlHasVal;}
		}
		private bool TargetVipLvlHasVal = false;
		public  int _TargetVipLvl;
		[ProtoMember(5,IsRequired = true)]
		public  int TargetVipLvl
		{
			get {return _TargetVipLvl;}
			set{
				_TargetVipLvl = value;
				TargetVipLvlHasVal = true;
			}
		}
		public bool TargetVipLvlSpecified
		{
			get { var tmp = TargetVipLvl; return TargetVipLvlHasVal;}
		}
		private bool TargetNameHasVal = false;
		public  string _TargetName;
		[ProtoMember(6,IsRequired = true)]
		public  string TargetName
		{
			get {return _TargetName;}
			set{
				_TargetName = value;
				TargetNameHasVal = true;
			}
		}
		public bool TargetNameSpecified
		{
			// TargetName is the only reference-typed member here, so it is the only one whose
			// Specified check also requires non-null.
			get { return TargetName != null && TargetNameHasVal;}
		}
		private bool SceneIdHasVal = false;
		public  int _SceneId;
		[ProtoMember(7,IsRequired = true)]
		public  int SceneId
		{
			get {return _SceneId;}
			set{
				_SceneId = value;
				SceneIdHasVal = true;
			}
		}
		public bool SceneIdSpecified
		{
			get { var tmp = SceneId; return SceneIdHasVal;}
		}
		private bool SceneInstIdHasVal = false;
		public  int _SceneInstId;
		[ProtoMember(8,IsRequired = true)]
		public  int SceneInstId
		{
			get {return _SceneInstId;}
			set{
				_SceneInstId = value;
				SceneInstIdHasVal = true;
			}
		}
		public bool SceneInstIdSpecified
		{
			get { var tmp = SceneInstId; return SceneInstIdHasVal;}
		}
		private bool PosXHasVal = false;
		/// <summary>
		/// Only X and Z coordinates are carried; the message has no Y member.
		/// </summary>
		public  float _PosX;
		[ProtoMember(9,IsRequired = true)]
		public  float PosX
		{
			get {return _PosX;}
			set{
				_PosX = value;
				PosXHasVal = true;
			}
		}
		public bool PosXSpecified
		{
			// For a float, the flag separates an explicit 0f from an unset value. Assigning 0f
			// sets the flag, so this returns true.
			get { var tmp = PosX; return PosXHasVal;}
		}
		private bool PosZHasVal = false;
		public  float _PosZ;
		[ProtoMember(10,IsRequired = true)]
		public  float PosZ
		{
			get {return _PosZ;}
			set{
				_PosZ = value;
				PosZHasVal = true;
			}
		}
		public bool PosZSpecified
		{
			get { var tmp = PosZ; return PosZHasVal;}
		}
		private bool SexHasVal = false;
		public  int _Sex;
		/// <summary>
		/// Sex is member 11, added after the position members, so its number does not follow the
		/// target fields.
		/// </summary>
		[ProtoMember(11,IsRequired = true)]
		public  int Sex
		{
			get {return _Sex;}
			set{
				_Sex = value;
				SexHasVal = true;
			}
		}
		public bool SexSpecified
		{
			get { var tmp = Sex; return SexHasVal;}
		}
		
	}
}
