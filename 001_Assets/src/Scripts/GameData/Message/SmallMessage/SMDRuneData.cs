/*
 * Protobuf message with equipped and bag lists of SMDRuneDataUnit, int RuneExp and RuneSpar, a
 * long RuneGuid, and two optional SMDRuneDataUnit members. Each non-list property records in its
 * setter that it was assigned. The Specified properties expose those flags and add a null check
 * for the nested messages.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[global::MessageAttribute(1940)]
	[ProtoContract()]
	public class SMDRuneData
	{
		[ProtoMember(1, TypeName = "Shark.SMDRuneDataUnit")]
		public List<SMDRuneDataUnit> EquipedRuneList = new List<SMDRuneDataUnit>();
		[ProtoMember(2, TypeName = "Shark.SMDRuneDataUnit")]
		public List<SMDRuneDataUnit> RuneBagList = new List<SMDRuneDataUnit>();
		[ProtoMember(3, IsRequired = true)]
		public int RuneExp
		{
			get
			{
				return _RuneExp;
			}
			set
			{
				_RuneExp = value;
				RuneExpHasVal = true;
			}
		}
		public bool RuneExpSpecified
		{
			get
			{
				var _ = RuneExp;
				return RuneExpHasVal;
			}
		}
		private bool RuneExpHasVal;
		public int _RuneExp;
		/// <summary>
		/// Assigning RuneSpar = 0 still sets RuneSparHasVal, so RuneSparSpecified reports true
		/// afterward.
		/// </summary>
		[ProtoMember(4, IsRequired = true)]
		public int RuneSpar
		{
			get
			{
				return _RuneSpar;
			}
			set
			{
				_RuneSpar = value;
				RuneSparHasVal = true;
			}
		}
		public bool RuneSparSpecified
		{
			get
			{
				var _ = RuneSpar;
				return RuneSparHasVal;
			}
		}
		private bool RuneSparHasVal;
		public int _RuneSpar;
		/// <summary>
		/// RuneGuid is a long at tag 5, unlike the int counters at tags 3 and 4.
		/// </summary>
		[ProtoMember(5, IsRequired = true)]
		public long RuneGuid
		{
			get
			{
				return _RuneGuid;
			}
			set
			{
				_RuneGuid = value;
				RuneGuidHasVal = true;
			}
		}
		public bool RuneGuidSpecified
		{
			get
			{
				var _ = RuneGuid;
				return RuneGuidHasVal;
			}
		}
		private bool RuneGuidHasVal;
		public long _RuneGuid;
		/// <summary>
		/// Optional nested message (IsRequired = false); SpecialRune1Specified is false while it is
		/// null or unset, and the same holds for SpecialRune2 at tag 7.
		/// </summary>
		[ProtoMember(6, IsRequired = false)]
		public SMDRuneDataUnit SpecialRune1
		{
			get
			{
				return _SpecialRune1;
			}
			set
			{
				_SpecialRune1 = value;
				SpecialRune1HasVal = true;
			}
		}
		public bool SpecialRune1Specified
		{
			get
			{
				return SpecialRune1 != null && SpecialRune1HasVal;
			}
		}
		private bool SpecialRune1HasVal;
		public SMDRuneDataUnit _SpecialRune1;
		[ProtoMember(7, IsRequired = false)]
		public SMDRuneDataUnit SpecialRune2
		{
			get
			{
				return _SpecialRune2;
			}
			set
			{
				_SpecialRune2 = value;
				SpecialRune2HasVal = true;
			}
		}
		public bool SpecialRune2Specified
		{
			get
			{
				return SpecialRune2 != null && SpecialRune2HasVal;
			}
		}
		private bool SpecialRune2HasVal;
		public SMDRuneDataUnit _SpecialRune2;
	}
}
