/*
 * Defines the zhuhun request and reply messages (ids 987 to 990) using the same backing-field,
 * has-value flag and Specified pattern. The two requests share member numbers 2 and 3 (Type,
 * Succeed) and differ only in member 1: a long EquipGuid in one and an int EquipPartid in the
 * other. One reply returns an SMDEquipItem, and the other returns two int lists.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[MessageAttribute((ushort)987)]
	[ProtoContract()]
	public  class CG_EquipZhuHun_Ask
	{
		/// <summary>
		/// Raised only by the EquipGuid setter. Values written straight into _EquipGuid are not
		/// counted as specified.
		/// </summary>
		private bool EquipGuidHasVal = false;
		public  long _EquipGuid;
		[ProtoMember(1,IsRequired = true)]
		public  long EquipGuid
		{
			get {return _EquipGuid;}
			set{
				_EquipGuid = value;
				EquipGuidHasVal = true;
			}
		}
		public bool EquipGuidSpecified
		{
			get { var tmp = EquipGuid; return EquipGuidHasVal;}
		}
		private bool TypeHasVal = false;
		public  int _Type;
		[ProtoMember(2,IsRequired = true)]
		public  int Type
		{
			get {return _Type;}
			set{
				_Type = value;
				TypeHasVal = true;
			}
		}
		public bool TypeSpecified
		{
			get { var tmp = Type; return TypeHasVal;}
		}
		private bool SucceedHasVal = false;
		public  bool _Succeed;
		[ProtoMember(3,IsRequired = true)]
		public  bool Succeed
		{
			get {return _Succeed;}
			set{
				_Succeed = value;
				SucceedHasVal = true;
			}
		}
		public bool SucceedSpecified
		{
			// For a bool the flag is the only way to tell an explicit false from an unset member,
			// since both read false. Succeed = false makes this return true.
			get { var tmp = Succeed; return SucceedHasVal;}
		}
		
	}
	[MessageAttribute((ushort)988)]
	[ProtoContract()]
	public  class GC_EquipZhuHun_Ret
	{
		private bool EquipItemHasVal = false;
		public  SMDEquipItem _EquipItem;
		[ProtoMember(1,IsRequired = true)]
		public  SMDEquipItem EquipItem
		{
			get {return _EquipItem;}
			set{
				_EquipItem = value;
				EquipItemHasVal = true;
			}
		}
		public bool EquipItemSpecified
		{
			// Returns false when EquipItem is null, even if null was assigned through the
			// property.
			get { return EquipItem != null && EquipItemHasVal;}
		}
		
	}
	[MessageAttribute((ushort)989)]
	[ProtoContract()]
	public  class CG_EquipPartZhuHun_Ask
	{
		private bool EquipPartidHasVal = false;
		public  int _EquipPartid;
		[ProtoMember(1,IsRequired = true)]
		public  int EquipPartid
		{
			get {return _EquipPartid;}
			set{
				_EquipPartid = value;
				EquipPartidHasVal = true;
			}
		}
		public bool EquipPartidSpecified
		{
			get { var tmp = EquipPartid; return EquipPartidHasVal;}
		}
		private bool TypeHasVal = false;
		public  int _Type;
		[ProtoMember(2,IsRequired = true)]
		public  int Type
		{
			get {return _Type;}
			set{
				_Type = value;
				TypeHasVal = true;
			}
		}
		public bool TypeSpecified
		{
			get { var tmp = Type; return TypeHasVal;}
		}
		private bool SucceedHasVal = false;
		public  bool _Succeed;
		[ProtoMember(3,IsRequired = true)]
		public  bool Succeed
		{
			get {return _Succeed;}
			set{
				_Succeed = value;
				SucceedHasVal = true;
			}
		}
		public bool SucceedSpecified
		{
			get { var tmp = Succeed; return SucceedHasVal;}
		}
		
	}
	[MessageAttribute((ushort)990)]
	[ProtoContract()]
	public  class GC_EquipPartZhuHun_Ret
	{
		/// <summary>
		/// The two lists are repeated members with no Specified flag. Both start empty, so a reply
		/// that carries neither list gives two empty lists rather than nulls.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.int")]
		public List<int> EquipShenBingLevel = new List<int>();
		[ProtoMember(2, TypeName = "Shark.int")]
		public List<int> EquipBaoShiLevel = new List<int>();
	}
}
