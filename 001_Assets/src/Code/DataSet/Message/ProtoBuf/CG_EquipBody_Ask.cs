/*
 * Defines the lingbao request and reply messages (ids 991 to 996) and a decompose request (997),
 * each marked with a numeric message id and a protobuf contract. Each request carries one int Id,
 * and each reply carries one SMDLingBaoUnit. Every single-value member follows the same pattern: a
 * public backing field, a property whose setter also raises a private has-value flag, and a
 * read-only Specified property that reports the flag. The names follow protobuf-net's Specified
 * convention.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[MessageAttribute((ushort)991)]
	[ProtoContract()]
	public  class CG_UnlockLingBao_Ask
	{
		/// <summary>
		/// Stays false until the Id setter runs. Writing the public _Id field directly leaves it
		/// false, so IdSpecified keeps reporting false.
		/// </summary>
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
			// Id is a value type, so the result is the flag alone. An explicit Id = 0 reports
			// true, while a never-assigned Id, which also reads 0, reports false.
			get { var tmp = Id; return IdHasVal;}
		}
		
	}
	[MessageAttribute((ushort)992)]
	[ProtoContract()]
	public  class GC_UnlockLingBao_Ret
	{
		private bool UnlockUnitHasVal = false;
		public  SMDLingBaoUnit _UnlockUnit;
		[ProtoMember(1,IsRequired = true)]
		public  SMDLingBaoUnit UnlockUnit
		{
			get {return _UnlockUnit;}
			set{
				_UnlockUnit = value;
				UnlockUnitHasVal = true;
			}
		}
		public bool UnlockUnitSpecified
		{
			// Reference-typed members also require a non-null value. Assigning null through the
			// property raises the flag, but this still returns false.
			get { return UnlockUnit != null && UnlockUnitHasVal;}
		}
		
	}
	[MessageAttribute((ushort)993)]
	[ProtoContract()]
	public  class CG_LingBaoLevelUp_Ask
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
	[MessageAttribute((ushort)994)]
	[ProtoContract()]
	public  class GC_LingBaoLevelUp_Ret
	{
		private bool LevelUpUnitHasVal = false;
		public  SMDLingBaoUnit _LevelUpUnit;
		[ProtoMember(1,IsRequired = true)]
		public  SMDLingBaoUnit LevelUpUnit
		{
			get {return _LevelUpUnit;}
			set{
				_LevelUpUnit = value;
				LevelUpUnitHasVal = true;
			}
		}
		public bool LevelUpUnitSpecified
		{
			get { return LevelUpUnit != null && LevelUpUnitHasVal;}
		}
		
	}
	[MessageAttribute((ushort)995)]
	[ProtoContract()]
	public  class CG_LingBaoQiLing_Ask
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
	[MessageAttribute((ushort)996)]
	[ProtoContract()]
	public  class GC_LingBaoQiLing_Ret
	{
		private bool QiLingUnitHasVal = false;
		public  SMDLingBaoUnit _QiLingUnit;
		[ProtoMember(1,IsRequired = true)]
		public  SMDLingBaoUnit QiLingUnit
		{
			get {return _QiLingUnit;}
			set{
				_QiLingUnit = value;
				QiLingUnitHasVal = true;
			}
		}
		public bool QiLingUnitSpecified
		{
			get { return QiLingUnit != null && QiLingUnitHasVal;}
		}
		
	}
	[MessageAttribute((ushort)997)]
	[ProtoContract()]
	public  class CG_LingBaoDecompose_Ask
	{
		/// <summary>
		/// A repeated member has no has-value flag. The list is created empty, so a request with no
		/// entries still exposes a non-null DecomposeList.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.long")]
		public List<long> DecomposeList = new List<long>();
	}
}
