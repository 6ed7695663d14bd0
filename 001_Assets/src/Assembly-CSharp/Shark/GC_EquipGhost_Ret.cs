/*
 * Message returning a required int OptType, a list of SMDEquipFuLingUnit entries, an optional
 * single SMDEquipFuLingUnit and two optional int levels. The scalars track assignment with flags
 * raised by their setters. The single unit also needs a non-null value to count as specified, and
 * the list has no flag, only an empty default.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[Message(964)]
	[ProtoContract]
	public class GC_EquipGhost_Ret
	{
		private bool OptTypeHasVal = false;
		
		public int _OptType;
		
		[ProtoMember(1, IsRequired = true)]
		public int OptType
		{
			get { return this._OptType; }
			set
			{
				this._OptType = value;
				this.OptTypeHasVal = true;
			}
		}
		
		public bool OptTypeSpecified
		{
			get { int a = this.OptType; return (this.OptTypeHasVal); }
		}
		
		
		[ProtoMember(2, TypeName = "Shark.SMDEquipFuLingUnit")]
		public List<SMDEquipFuLingUnit> GhostList = new List<SMDEquipFuLingUnit>();
		
		private bool GhostUnitHasVal = false;
		
		public SMDEquipFuLingUnit _GhostUnit;
		
		[ProtoMember(3, IsRequired = false)]
		public SMDEquipFuLingUnit GhostUnit
		{
			get { return this._GhostUnit; }
			set
			{
				this._GhostUnit = value;
				this.GhostUnitHasVal = true;
			}
		}
		
		public bool GhostUnitSpecified
		{
			// Null check comes first, so GhostUnit = null leaves this false even though the flag
			// is raised.
			get { return (this.GhostUnit != null) && (this.GhostUnitHasVal); }
		}
		
		private bool HuLingGongLevelHasVal = false;
		
		public int _HuLingGongLevel;
		
		/// <summary>
		/// Optional, like field 5; HuLingGongLevelSpecified stays false until the setter runs, so
		/// an unset level and level 0 read differently.
		/// </summary>
		[ProtoMember(4, IsRequired = false)]
		public int HuLingGongLevel
		{
			get { return this._HuLingGongLevel; }
			set
			{
				this._HuLingGongLevel = value;
				this.HuLingGongLevelHasVal = true;
			}
		}
		
		public bool HuLingGongLevelSpecified
		{
			get { int a = this.HuLingGongLevel; return (this.HuLingGongLevelHasVal); }
		}
		
		private bool HuLingYuLevelHasVal = false;
		
		public int _HuLingYuLevel;
		
		[ProtoMember(5, IsRequired = false)]
		public int HuLingYuLevel
		{
			get { return this._HuLingYuLevel; }
			set
			{
				this._HuLingYuLevel = value;
				this.HuLingYuLevelHasVal = true;
			}
		}
		
		public bool HuLingYuLevelSpecified
		{
			get { int a = this.HuLingYuLevel; return (this.HuLingYuLevelHasVal); }
		}
		
	}
	
}
