/*
 * Declares protobuf-net message contracts, each class carrying a ProtoContract and a distinct
 * MessageAttribute number from 228 through 257, for guild scene leaving, lucky packets, guild boss
 * data and start, guild dinner questions, food and links, and guild creation, disbanding and
 * applying. Every scalar, string or object member follows one pattern. A public property carries
 * the ProtoMember tag, and its setter stores into a public backing field and raises a private
 * HasVal flag. A read-only XxxSpecified property reports that flag, so callers can tell an
 * assigned value from a default one. Repeated members are public List fields created empty with
 * the instance, and no class holds logic beyond this.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ProtoBuf;

namespace Shark
{
	/// <summary>
	/// Holds a single int Result under tag 1, and its only state is that value plus whether it was
	/// ever assigned through the property.
	/// </summary>
	[MessageAttribute(228)]
	[ProtoContract]
	public class GC_LeaveGuildScene_Ret
	{
		/// <summary>
		/// Tag 1 is part of the wire contract, so renumbering it breaks decoding of data written
		/// with the old number. The setter, not the field, is what marks the value present.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public int Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				this._Result = value;
				// Raised after the store and never cleared by any code here. Assigning 0 still
				// counts as present, and no later assignment can make the member absent again.
				this.ResultHasVal = true;
			}
		}

		/// <summary>
		/// Presence comes only from ResultHasVal, and the value itself does not change the answer.
		/// Result = 0 set through the property gives true, while a fresh instance gives false.
		/// </summary>
		public bool ResultSpecified
		{
			get
			{
				int result = this.Result;
				bool resultHasVal = this.ResultHasVal;
				bool result2;
				if (resultHasVal)
				{
					result2 = true;
				}
				else
				{
					result2 = false;
				}
				return result2;
			}
		}

		/// <summary>
		/// The empty constructor leaves Result at 0 and ResultHasVal false, so a new instance
		/// reports nothing present until the property is set.
		/// </summary>
		public GC_LeaveGuildScene_Ret()
		{
		}

		/// <summary>
		/// Private and written only by the Result setter, which makes it the single source for
		/// ResultSpecified.
		/// </summary>
		private bool ResultHasVal;

		/// <summary>
		/// Public backing field. Writing _Result directly changes what Result returns but leaves
		/// ResultHasVal false, so ResultSpecified stays false.
		/// </summary>
		public int _Result;
	}

	/// <summary>
	/// Has no members, so its type and MessageAttribute number are all it conveys, and its encoded
	/// body is empty.
	/// </summary>
	[MessageAttribute(229)]
	[ProtoContract]
	public class CG_GetGuildLuckyPacket
	{
		public CG_GetGuildLuckyPacket()
		{
		}
	}

	/// <summary>
	/// Pairs a Result at tag 1 with a repeated list of SMDGuildLuckyPacket entries at tag 2.
	/// </summary>
	[MessageAttribute(230)]
	[ProtoContract]
	public class GC_GetGuildLuckyPacket_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				this._Result = value;
				this.ResultHasVal = true;
			}
		}

		public bool ResultSpecified
		{
			get
			{
				int result = this.Result;
				bool resultHasVal = this.ResultHasVal;
				bool result2;
				if (resultHasVal)
				{
					result2 = true;
				}
				else
				{
					result2 = false;
				}
				return result2;
			}
		}

		public GC_GetGuildLuckyPacket_Ret()
		{
		}

		private bool ResultHasVal;

		public int _Result;

		/// <summary>
		/// The list is created by a field initializer, so a fresh instance starts with an empty
		/// list rather than null. The list has no Specified property, and an empty list is how "no
		/// entries" looks.
		/// </summary>
		[ProtoMember(2, TypeName = "Shark.SMDGuildLuckyPacket")]
		public List<SMDGuildLuckyPacket> GuildLuckyPacketList = new List<SMDGuildLuckyPacket>();
	}

	/// <summary>
	/// Same shape and tags as GC_GetGuildLuckyPacket_Ret, but the list is named
	/// GlobalLuckyPacketList. It reuses the SMDGuildLuckyPacket element type.
	/// </summary>
	[MessageAttribute(231)]
	[ProtoContract]
	public class GC_GetGlobalLuckyPacket_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				this._Result = value;
				this.ResultHasVal = true;
			}
		}

		public bool ResultSpecified
		{
			get
			{
				int result = this.Result;
				bool resultHasVal = this.ResultHasVal;
				bool result2;
				if (resultHasVal)
				{
					result2 = true;
				}
				else
				{
					result2 = false;
				}
				return result2;
			}
		}

		public GC_GetGlobalLuckyPacket_Ret()
		{
		}

		private bool ResultHasVal;

		public int _Result;

		[ProtoMember(2, TypeName = "Shark.SMDGuildLuckyPacket")]
		public List<SMDGuildLuckyPacket> GlobalLuckyPacketList = new List<SMDGuildLuckyPacket>();
	}

	/// <summary>
	/// Five required members, three ints and two strings, each with its own HasVal flag. Presence
	/// is tracked per member, so any subset may be assigned and read back as such.
	/// </summary>
	[MessageAttribute(232)]
	[ProtoContract]
	public class CG_SendVipGuildLuckyPacket
	{
		/// <summary>
		/// Tag 1. Like every int member here, its Specified property ignores the value and reports
		/// only whether this setter has run.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public int MoneyType
		{
			get
			{
				return this._MoneyType;
			}
			set
			{
				this._MoneyType = value;
				this.MoneyTypeHasVal = true;
			}
		}

		public bool MoneyTypeSpecified
		{
			get
			{
				int moneyType = this.MoneyType;
				bool moneyTypeHasVal = this.MoneyTypeHasVal;
				bool result;
				if (moneyTypeHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int MoneyNum
		{
			get
			{
				return this._MoneyNum;
			}
			set
			{
				this._MoneyNum = value;
				this.MoneyNumHasVal = true;
			}
		}

		public bool MoneyNumSpecified
		{
			get
			{
				int moneyNum = this.MoneyNum;
				bool moneyNumHasVal = this.MoneyNumHasVal;
				bool result;
				if (moneyNumHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		/// <summary>
		/// CopyCount sits at tag 3 in this message but at tag 2 in CG_SendSystemGuildLuckyPacket,
		/// so the same name does not imply the same tag across classes.
		/// </summary>
		[ProtoMember(3, IsRequired = true)]
		public int CopyCount
		{
			get
			{
				return this._CopyCount;
			}
			set
			{
				this._CopyCount = value;
				this.CopyCountHasVal = true;
			}
		}

		public bool CopyCountSpecified
		{
			get
			{
				int copyCount = this.CopyCount;
				bool copyCountHasVal = this.CopyCountHasVal;
				bool result;
				if (copyCountHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		/// <summary>
		/// String member at tag 4. Its Specified property adds a null test on top of the flag.
		/// </summary>
		[ProtoMember(4, IsRequired = true)]
		public string Content
		{
			get
			{
				return this._Content;
			}
			set
			{
				this._Content = value;
				this.ContentHasVal = true;
			}
		}

		/// <summary>
		/// Both conditions must hold. Content = null raises ContentHasVal, but ContentSpecified
		/// still returns false, while any non-null string assigned through the property returns
		/// true.
		/// </summary>
		public bool ContentSpecified
		{
			get
			{
				bool result;
				if (this.Content != null)
				{
					bool contentHasVal = this.ContentHasVal;
					if (contentHasVal)
					{
						result = true;
						return result;
					}
				}
				result = false;
				return result;
			}
		}

		[ProtoMember(5, IsRequired = true)]
		public string Desc
		{
			get
			{
				return this._Desc;
			}
			set
			{
				this._Desc = value;
				this.DescHasVal = true;
			}
		}

		/// <summary>
		/// Uses the same two-step test as ContentSpecified: it needs a non-null Desc and a raised
		/// DescHasVal.
		/// </summary>
		public bool DescSpecified
		{
			get
			{
				bool result;
				if (this.Desc != null)
				{
					bool descHasVal = this.DescHasVal;
					if (descHasVal)
					{
						result = true;
						return result;
					}
				}
				result = false;
				return result;
			}
		}

		public CG_SendVipGuildLuckyPacket()
		{
		}

		private bool MoneyTypeHasVal;

		public int _MoneyType;

		private bool MoneyNumHasVal;

		public int _MoneyNum;

		private bool CopyCountHasVal;

		public int _CopyCount;

		private bool ContentHasVal;

		/// <summary>
		/// Assigning _Content directly, even with a non-null string, still yields ContentSpecified
		/// false, because only the setter raises ContentHasVal.
		/// </summary>
		public string _Content;

		private bool DescHasVal;

		public string _Desc;
	}

	/// <summary>
	/// Returns a Result and a list of SMDGuildLuckyPacket entries, matching
	/// GC_GetGuildLuckyPacket_Ret member for member at tags 1 and 2.
	/// </summary>
	[MessageAttribute(233)]
	[ProtoContract]
	public class GC_SendVipGuildLuckyPacket_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				this._Result = value;
				this.ResultHasVal = true;
			}
		}

		public bool ResultSpecified
		{
			get
			{
				int result = this.Result;
				bool resultHasVal = this.ResultHasVal;
				bool result2;
				if (resultHasVal)
				{
					result2 = true;
				}
				else
				{
					result2 = false;
				}
				return result2;
			}
		}

		public GC_SendVipGuildLuckyPacket_Ret()
		{
		}

		private bool ResultHasVal;

		public int _Result;

		[ProtoMember(2, TypeName = "Shark.SMDGuildLuckyPacket")]
		public List<SMDGuildLuckyPacket> GuildLuckyPacketList = new List<SMDGuildLuckyPacket>();
	}

	/// <summary>
	/// Carries a 64-bit Guid at tag 1 alongside two int members. The long member uses the same flag
	/// pattern as the ints.
	/// </summary>
	[MessageAttribute(234)]
	[ProtoContract]
	public class CG_SendSystemGuildLuckyPacket
	{
		[ProtoMember(1, IsRequired = true)]
		public long Guid
		{
			get
			{
				return this._Guid;
			}
			set
			{
				this._Guid = value;
				this.GuidHasVal = true;
			}
		}

		public bool GuidSpecified
		{
			get
			{
				long guid = this.Guid;
				bool guidHasVal = this.GuidHasVal;
				bool result;
				if (guidHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		/// <summary>
		/// Tag 2 here, unlike the tag 3 CopyCount in CG_SendVipGuildLuckyPacket.
		/// </summary>
		[ProtoMember(2, IsRequired = true)]
		public int CopyCount
		{
			get
			{
				return this._CopyCount;
			}
			set
			{
				this._CopyCount = value;
				this.CopyCountHasVal = true;
			}
		}

		public bool CopyCountSpecified
		{
			get
			{
				int copyCount = this.CopyCount;
				bool copyCountHasVal = this.CopyCountHasVal;
				bool result;
				if (copyCountHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[ProtoMember(3, IsRequired = true)]
		public int LuckyPacketType
		{
			get
			{
				return this._LuckyPacketType;
			}
			set
			{
				this._LuckyPacketType = value;
				this.LuckyPacketTypeHasVal = true;
			}
		}

		public bool LuckyPacketTypeSpecified
		{
			get
			{
				int luckyPacketType = this.LuckyPacketType;
				bool luckyPacketTypeHasVal = this.LuckyPacketTypeHasVal;
				bool result;
				if (luckyPacketTypeHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public CG_SendSystemGuildLuckyPacket()
		{
		}

		private bool GuidHasVal;

		public long _Guid;

		private bool CopyCountHasVal;

		public int _CopyCount;

		private bool LuckyPacketTypeHasVal;

		public int _LuckyPacketType;
	}

	/// <summary>
	/// Same layout as the other lucky packet replies: Result at tag 1 and the entry list at tag 2.
	/// </summary>
	[MessageAttribute(235)]
	[ProtoContract]
	public class GC_SendSystemGuildLuckyPacket_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				this._Result = value;
				this.ResultHasVal = true;
			}
		}

		public bool ResultSpecified
		{
			get
			{
				int result = this.Result;
				bool resultHasVal = this.ResultHasVal;
				bool result2;
				if (resultHasVal)
				{
					result2 = true;
				}
				else
				{
					result2 = false;
				}
				return result2;
			}
		}

		public GC_SendSystemGuildLuckyPacket_Ret()
		{
		}

		private bool ResultHasVal;

		public int _Result;

		[ProtoMember(2, TypeName = "Shark.SMDGuildLuckyPacket")]
		public List<SMDGuildLuckyPacket> GuildLuckyPacketList = new List<SMDGuildLuckyPacket>();
	}

	/// <summary>
	/// Combines an int Op, a long Guid and an int LuckyPacketType at tags 1 to 3. The meaning of Op
	/// values is not defined in this class.
	/// </summary>
	[MessageAttribute(236)]
	[ProtoContract]
	public class CG_OpGuildLuckyPacket
	{
		[ProtoMember(1, IsRequired = true)]
		public int Op
		{
			get
			{
				return this._Op;
			}
			set
			{
				this._Op = value;
				this.OpHasVal = true;
			}
		}

		public bool OpSpecified
		{
			get
			{
				int op = this.Op;
				bool opHasVal = this.OpHasVal;
				bool result;
				if (opHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		/// <summary>
		/// A long member. Guid = 0 set through the property still reports GuidSpecified true,
		/// because only the flag is consulted.
		/// </summary>
		[ProtoMember(2, IsRequired = true)]
		public long Guid
		{
			get
			{
				return this._Guid;
			}
			set
			{
				this._Guid = value;
				this.GuidHasVal = true;
			}
		}

		public bool GuidSpecified
		{
			get
			{
				long guid = this.Guid;
				bool guidHasVal = this.GuidHasVal;
				bool result;
				if (guidHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[ProtoMember(3, IsRequired = true)]
		public int LuckyPacketType
		{
			get
			{
				return this._LuckyPacketType;
			}
			set
			{
				this._LuckyPacketType = value;
				this.LuckyPacketTypeHasVal = true;
			}
		}

		public bool LuckyPacketTypeSpecified
		{
			get
			{
				int luckyPacketType = this.LuckyPacketType;
				bool luckyPacketTypeHasVal = this.LuckyPacketTypeHasVal;
				bool result;
				if (luckyPacketTypeHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public CG_OpGuildLuckyPacket()
		{
		}

		private bool OpHasVal;

		public int _Op;

		private bool GuidHasVal;

		public long _Guid;

		private bool LuckyPacketTypeHasVal;

		public int _LuckyPacketType;
	}

	/// <summary>
	/// Echoes Op and adds Result, a single SMDGuildLuckyPacket, a LuckyPacketType and a list. The
	/// tags run 1, 2, 3, then 5 for LuckyPacketType and 4 for the list, so declaration order does
	/// not follow tag order.
	/// </summary>
	[MessageAttribute(237)]
	[ProtoContract]
	public class GC_OpGuildLuckyPacket_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int Op
		{
			get
			{
				return this._Op;
			}
			set
			{
				this._Op = value;
				this.OpHasVal = true;
			}
		}

		public bool OpSpecified
		{
			get
			{
				int op = this.Op;
				bool opHasVal = this.OpHasVal;
				bool result;
				if (opHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				this._Result = value;
				this.ResultHasVal = true;
			}
		}

		public bool ResultSpecified
		{
			get
			{
				int result = this.Result;
				bool resultHasVal = this.ResultHasVal;
				bool result2;
				if (resultHasVal)
				{
					result2 = true;
				}
				else
				{
					result2 = false;
				}
				return result2;
			}
		}

		/// <summary>
		/// Reference-typed member at tag 3. Like the strings, its Specified test needs a non-null
		/// object as well as the flag.
		/// </summary>
		[ProtoMember(3, IsRequired = true)]
		public SMDGuildLuckyPacket LuckyPacket
		{
			get
			{
				return this._LuckyPacket;
			}
			set
			{
				this._LuckyPacket = value;
				this.LuckyPacketHasVal = true;
			}
		}

		/// <summary>
		/// Returns false for a fresh instance and after LuckyPacket = null. Assigning any
		/// SMDGuildLuckyPacket object through the property makes it true.
		/// </summary>
		public bool LuckyPacketSpecified
		{
			get
			{
				bool result;
				if (this.LuckyPacket != null)
				{
					bool luckyPacketHasVal = this.LuckyPacketHasVal;
					if (luckyPacketHasVal)
					{
						result = true;
						return result;
					}
				}
				result = false;
				return result;
			}
		}

		/// <summary>
		/// Tag 5, not 4, because tag 4 belongs to LuckyPacketList declared further down. Both
		/// numbers must stay as they are for encoded data to line up.
		/// </summary>
		[ProtoMember(5, IsRequired = true)]
		public int LuckyPacketType
		{
			get
			{
				return this._LuckyPacketType;
			}
			set
			{
				this._LuckyPacketType = value;
				this.LuckyPacketTypeHasVal = true;
			}
		}

		public bool LuckyPacketTypeSpecified
		{
			get
			{
				int luckyPacketType = this.LuckyPacketType;
				bool luckyPacketTypeHasVal = this.LuckyPacketTypeHasVal;
				bool result;
				if (luckyPacketTypeHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public GC_OpGuildLuckyPacket_Ret()
		{
		}

		private bool OpHasVal;

		public int _Op;

		private bool ResultHasVal;

		public int _Result;

		private bool LuckyPacketHasVal;

		/// <summary>
		/// _LuckyPacket is public. Setting it directly skips LuckyPacketHasVal, so
		/// LuckyPacketSpecified stays false even with a non-null object.
		/// </summary>
		public SMDGuildLuckyPacket _LuckyPacket;

		private bool LuckyPacketTypeHasVal;

		public int _LuckyPacketType;

		/// <summary>
		/// The tag 4 list is created empty and is independent of the single LuckyPacket member
		/// above. A reply can therefore carry one, the other, both or neither.
		/// </summary>
		[ProtoMember(4, TypeName = "Shark.SMDGuildLuckyPacket")]
		public List<SMDGuildLuckyPacket> LuckyPacketList = new List<SMDGuildLuckyPacket>();
	}

	/// <summary>
	/// Carries one int Param1 at tag 1, and the values it may take are not defined here.
	/// </summary>
	[MessageAttribute(238)]
	[ProtoContract]
	public class CG_GetGuildBossData
	{
		[ProtoMember(1, IsRequired = true)]
		public int Param1
		{
			get
			{
				return this._Param1;
			}
			set
			{
				this._Param1 = value;
				this.Param1HasVal = true;
			}
		}

		public bool Param1Specified
		{
			get
			{
				int param = this.Param1;
				bool param1HasVal = this.Param1HasVal;
				bool result;
				if (param1HasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public CG_GetGuildBossData()
		{
		}

		private bool Param1HasVal;

		public int _Param1;
	}

	/// <summary>
	/// Five int members at tags 1 to 5, each with its own flag. A reader has to check each
	/// XxxSpecified separately, since setting one member does not mark the others.
	/// </summary>
	[MessageAttribute(239)]
	[ProtoContract]
	public class GC_GetGuildBossData_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int GuildBossItem
		{
			get
			{
				return this._GuildBossItem;
			}
			set
			{
				this._GuildBossItem = value;
				this.GuildBossItemHasVal = true;
			}
		}

		public bool GuildBossItemSpecified
		{
			get
			{
				int guildBossItem = this.GuildBossItem;
				bool guildBossItemHasVal = this.GuildBossItemHasVal;
				bool result;
				if (guildBossItemHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int GuildBossCount
		{
			get
			{
				return this._GuildBossCount;
			}
			set
			{
				this._GuildBossCount = value;
				this.GuildBossCountHasVal = true;
			}
		}

		public bool GuildBossCountSpecified
		{
			get
			{
				int guildBossCount = this.GuildBossCount;
				bool guildBossCountHasVal = this.GuildBossCountHasVal;
				bool result;
				if (guildBossCountHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[ProtoMember(3, IsRequired = true)]
		public int GuildBossId
		{
			get
			{
				return this._GuildBossId;
			}
			set
			{
				this._GuildBossId = value;
				this.GuildBossIdHasVal = true;
			}
		}

		public bool GuildBossIdSpecified
		{
			get
			{
				int guildBossId = this.GuildBossId;
				bool guildBossIdHasVal = this.GuildBossIdHasVal;
				bool result;
				if (guildBossIdHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[ProtoMember(4, IsRequired = true)]
		public int GuildBossState
		{
			get
			{
				return this._GuildBossState;
			}
			set
			{
				this._GuildBossState = value;
				this.GuildBossStateHasVal = true;
			}
		}

		public bool GuildBossStateSpecified
		{
			get
			{
				int guildBossState = this.GuildBossState;
				bool guildBossStateHasVal = this.GuildBossStateHasVal;
				bool result;
				if (guildBossStateHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[ProtoMember(5, IsRequired = true)]
		public int GuildBossLevel
		{
			get
			{
				return this._GuildBossLevel;
			}
			set
			{
				this._GuildBossLevel = value;
				this.GuildBossLevelHasVal = true;
			}
		}

		public bool GuildBossLevelSpecified
		{
			get
			{
				int guildBossLevel = this.GuildBossLevel;
				bool guildBossLevelHasVal = this.GuildBossLevelHasVal;
				bool result;
				if (guildBossLevelHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public GC_GetGuildBossData_Ret()
		{
		}

		private bool GuildBossItemHasVal;

		public int _GuildBossItem;

		private bool GuildBossCountHasVal;

		public int _GuildBossCount;

		private bool GuildBossIdHasVal;

		public int _GuildBossId;

		private bool GuildBossStateHasVal;

		public int _GuildBossState;

		private bool GuildBossLevelHasVal;

		public int _GuildBossLevel;
	}

	/// <summary>
	/// Sends an ItemId and ItemCount pair at tags 1 and 2 as single ints, unlike the parallel lists
	/// in CG_DonateGuildFood.
	/// </summary>
	[MessageAttribute(240)]
	[ProtoContract]
	public class CG_DonateGuildBossItem
	{
		[ProtoMember(1, IsRequired = true)]
		public int ItemId
		{
			get
			{
				return this._ItemId;
			}
			set
			{
				this._ItemId = value;
				this.ItemIdHasVal = true;
			}
		}

		public bool ItemIdSpecified
		{
			get
			{
				int itemId = this.ItemId;
				bool itemIdHasVal = this.ItemIdHasVal;
				bool result;
				if (itemIdHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int ItemCount
		{
			get
			{
				return this._ItemCount;
			}
			set
			{
				this._ItemCount = value;
				this.ItemCountHasVal = true;
			}
		}

		public bool ItemCountSpecified
		{
			get
			{
				int itemCount = this.ItemCount;
				bool itemCountHasVal = this.ItemCountHasVal;
				bool result;
				if (itemCountHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public CG_DonateGuildBossItem()
		{
		}

		private bool ItemIdHasVal;

		public int _ItemId;

		private bool ItemCountHasVal;

		public int _ItemCount;
	}

	/// <summary>
	/// Repeats ItemId and ItemCount at the same tags 1 and 2 as CG_DonateGuildBossItem and adds
	/// GuildMoney at tag 3.
	/// </summary>
	[MessageAttribute(241)]
	[ProtoContract]
	public class GC_DonateGuildBossItem_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int ItemId
		{
			get
			{
				return this._ItemId;
			}
			set
			{
				this._ItemId = value;
				this.ItemIdHasVal = true;
			}
		}

		public bool ItemIdSpecified
		{
			get
			{
				int itemId = this.ItemId;
				bool itemIdHasVal = this.ItemIdHasVal;
				bool result;
				if (itemIdHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int ItemCount
		{
			get
			{
				return this._ItemCount;
			}
			set
			{
				this._ItemCount = value;
				this.ItemCountHasVal = true;
			}
		}

		public bool ItemCountSpecified
		{
			get
			{
				int itemCount = this.ItemCount;
				bool itemCountHasVal = this.ItemCountHasVal;
				bool result;
				if (itemCountHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[ProtoMember(3, IsRequired = true)]
		public int GuildMoney
		{
			get
			{
				return this._GuildMoney;
			}
			set
			{
				this._GuildMoney = value;
				this.GuildMoneyHasVal = true;
			}
		}

		public bool GuildMoneySpecified
		{
			get
			{
				int guildMoney = this.GuildMoney;
				bool guildMoneyHasVal = this.GuildMoneyHasVal;
				bool result;
				if (guildMoneyHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public GC_DonateGuildBossItem_Ret()
		{
		}

		private bool ItemIdHasVal;

		public int _ItemId;

		private bool ItemCountHasVal;

		public int _ItemCount;

		private bool GuildMoneyHasVal;

		public int _GuildMoney;
	}

	/// <summary>
	/// Same one-member shape as CG_GetGuildBossData: a single int Param1 at tag 1.
	/// </summary>
	[MessageAttribute(242)]
	[ProtoContract]
	public class CG_StartGuildBoss
	{
		[ProtoMember(1, IsRequired = true)]
		public int Param1
		{
			get
			{
				return this._Param1;
			}
			set
			{
				this._Param1 = value;
				this.Param1HasVal = true;
			}
		}

		public bool Param1Specified
		{
			get
			{
				int param = this.Param1;
				bool param1HasVal = this.Param1HasVal;
				bool result;
				if (param1HasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public CG_StartGuildBoss()
		{
		}

		private bool Param1HasVal;

		public int _Param1;
	}

	/// <summary>
	/// Carries Result at tag 1 and GuildBossId at tag 2. GuildBossId is tag 3 in
	/// GC_GetGuildBossData_Ret, so tags are per message, not per name.
	/// </summary>
	[MessageAttribute(243)]
	[ProtoContract]
	public class GC_StartGuildBoss_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				this._Result = value;
				this.ResultHasVal = true;
			}
		}

		public bool ResultSpecified
		{
			get
			{
				int result = this.Result;
				bool resultHasVal = this.ResultHasVal;
				bool result2;
				if (resultHasVal)
				{
					result2 = true;
				}
				else
				{
					result2 = false;
				}
				return result2;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int GuildBossId
		{
			get
			{
				return this._GuildBossId;
			}
			set
			{
				this._GuildBossId = value;
				this.GuildBossIdHasVal = true;
			}
		}

		public bool GuildBossIdSpecified
		{
			get
			{
				int guildBossId = this.GuildBossId;
				bool guildBossIdHasVal = this.GuildBossIdHasVal;
				bool result;
				if (guildBossIdHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public GC_StartGuildBoss_Ret()
		{
		}

		private bool ResultHasVal;

		public int _Result;

		private bool GuildBossIdHasVal;

		public int _GuildBossId;
	}

	/// <summary>
	/// Its one member is a bool. Because presence comes from the flag, IsStartGuildBoss = false set
	/// through the property still reports IsStartGuildBossSpecified true, unlike a fresh instance.
	/// </summary>
	[MessageAttribute(244)]
	[ProtoContract]
	public class GC_GuildBossStart
	{
		[ProtoMember(1, IsRequired = true)]
		public bool IsStartGuildBoss
		{
			get
			{
				return this._IsStartGuildBoss;
			}
			set
			{
				this._IsStartGuildBoss = value;
				this.IsStartGuildBossHasVal = true;
			}
		}

		public bool IsStartGuildBossSpecified
		{
			get
			{
				bool isStartGuildBoss = this.IsStartGuildBoss;
				bool isStartGuildBossHasVal = this.IsStartGuildBossHasVal;
				bool result;
				if (isStartGuildBossHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public GC_GuildBossStart()
		{
		}

		private bool IsStartGuildBossHasVal;

		public bool _IsStartGuildBoss;
	}

	/// <summary>
	/// Mixes int, string and long members at tags 1 to 4. Only QuestionPlayerName has the extra
	/// null test in its Specified property.
	/// </summary>
	[MessageAttribute(245)]
	[ProtoContract]
	public class GC_SendGuildDinnerQuestion
	{
		[ProtoMember(1, IsRequired = true)]
		public int QuestionId
		{
			get
			{
				return this._QuestionId;
			}
			set
			{
				this._QuestionId = value;
				this.QuestionIdHasVal = true;
			}
		}

		public bool QuestionIdSpecified
		{
			get
			{
				int questionId = this.QuestionId;
				bool questionIdHasVal = this.QuestionIdHasVal;
				bool result;
				if (questionIdHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		/// <summary>
		/// String member at tag 2. QuestionPlayerNameSpecified is false while it is null, whether
		/// or not the setter ran.
		/// </summary>
		[ProtoMember(2, IsRequired = true)]
		public string QuestionPlayerName
		{
			get
			{
				return this._QuestionPlayerName;
			}
			set
			{
				this._QuestionPlayerName = value;
				this.QuestionPlayerNameHasVal = true;
			}
		}

		public bool QuestionPlayerNameSpecified
		{
			get
			{
				bool result;
				if (this.QuestionPlayerName != null)
				{
					bool questionPlayerNameHasVal = this.QuestionPlayerNameHasVal;
					if (questionPlayerNameHasVal)
					{
						result = true;
						return result;
					}
				}
				result = false;
				return result;
			}
		}

		[ProtoMember(3, IsRequired = true)]
		public int QuestionPlayerNum
		{
			get
			{
				return this._QuestionPlayerNum;
			}
			set
			{
				this._QuestionPlayerNum = value;
				this.QuestionPlayerNumHasVal = true;
			}
		}

		public bool QuestionPlayerNumSpecified
		{
			get
			{
				int questionPlayerNum = this.QuestionPlayerNum;
				bool questionPlayerNumHasVal = this.QuestionPlayerNumHasVal;
				bool result;
				if (questionPlayerNumHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		/// <summary>
		/// A 64-bit value at tag 4. Its unit and reference point are not fixed by this class.
		/// </summary>
		[ProtoMember(4, IsRequired = true)]
		public long QuestionTime
		{
			get
			{
				return this._QuestionTime;
			}
			set
			{
				this._QuestionTime = value;
				this.QuestionTimeHasVal = true;
			}
		}

		public bool QuestionTimeSpecified
		{
			get
			{
				long questionTime = this.QuestionTime;
				bool questionTimeHasVal = this.QuestionTimeHasVal;
				bool result;
				if (questionTimeHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public GC_SendGuildDinnerQuestion()
		{
		}

		private bool QuestionIdHasVal;

		public int _QuestionId;

		private bool QuestionPlayerNameHasVal;

		public string _QuestionPlayerName;

		private bool QuestionPlayerNumHasVal;

		public int _QuestionPlayerNum;

		private bool QuestionTimeHasVal;

		public long _QuestionTime;
	}

	/// <summary>
	/// Sends a QuestionId with a string Answer. AnswerSpecified is false while Answer is null, even
	/// after the setter has run.
	/// </summary>
	[MessageAttribute(246)]
	[ProtoContract]
	public class CG_AnswerGuildDinnerQuestion
	{
		[ProtoMember(1, IsRequired = true)]
		public int QuestionId
		{
			get
			{
				return this._QuestionId;
			}
			set
			{
				this._QuestionId = value;
				this.QuestionIdHasVal = true;
			}
		}

		public bool QuestionIdSpecified
		{
			get
			{
				int questionId = this.QuestionId;
				bool questionIdHasVal = this.QuestionIdHasVal;
				bool result;
				if (questionIdHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public string Answer
		{
			get
			{
				return this._Answer;
			}
			set
			{
				this._Answer = value;
				this.AnswerHasVal = true;
			}
		}

		public bool AnswerSpecified
		{
			get
			{
				bool result;
				if (this.Answer != null)
				{
					bool answerHasVal = this.AnswerHasVal;
					if (answerHasVal)
					{
						result = true;
						return result;
					}
				}
				result = false;
				return result;
			}
		}

		public CG_AnswerGuildDinnerQuestion()
		{
		}

		private bool QuestionIdHasVal;

		public int _QuestionId;

		private bool AnswerHasVal;

		public string _Answer;
	}

	/// <summary>
	/// QuestionId is at tag 1 and Result at tag 2, so Result is not always tag 1 in these replies,
	/// and code reading raw tags must not assume it is.
	/// </summary>
	[MessageAttribute(247)]
	[ProtoContract]
	public class GC_AnswerGuildDinnerQuestion_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int QuestionId
		{
			get
			{
				return this._QuestionId;
			}
			set
			{
				this._QuestionId = value;
				this.QuestionIdHasVal = true;
			}
		}

		public bool QuestionIdSpecified
		{
			get
			{
				int questionId = this.QuestionId;
				bool questionIdHasVal = this.QuestionIdHasVal;
				bool result;
				if (questionIdHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				this._Result = value;
				this.ResultHasVal = true;
			}
		}

		public bool ResultSpecified
		{
			get
			{
				int result = this.Result;
				bool resultHasVal = this.ResultHasVal;
				bool result2;
				if (resultHasVal)
				{
					result2 = true;
				}
				else
				{
					result2 = false;
				}
				return result2;
			}
		}

		public GC_AnswerGuildDinnerQuestion_Ret()
		{
		}

		private bool QuestionIdHasVal;

		public int _QuestionId;

		private bool ResultHasVal;

		public int _Result;
	}

	/// <summary>
	/// Holds only two repeated int lists and has no Specified properties, so whether entries are
	/// present is judged by list length.
	/// </summary>
	[MessageAttribute(248)]
	[ProtoContract]
	public class CG_DonateGuildFood
	{
		/// <summary>
		/// Field initializers run before this empty body, so ItemId and ItemCount are already empty
		/// lists when the constructor returns.
		/// </summary>
		public CG_DonateGuildFood()
		{
		}

		/// <summary>
		/// ItemId and ItemCount are separate repeated fields. Nothing in this class keeps their
		/// lengths equal or ties entries by index, so any such pairing rests with the code that
		/// fills them.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.int")]
		public List<int> ItemId = new List<int>();

		[ProtoMember(2, TypeName = "Shark.int")]
		public List<int> ItemCount = new List<int>();
	}

	/// <summary>
	/// Three int members, Result, Dinner and ExContribution, at tags 1 to 3, each tracked by its
	/// own flag.
	/// </summary>
	[MessageAttribute(249)]
	[ProtoContract]
	public class GC_DonateGuildFood_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				this._Result = value;
				this.ResultHasVal = true;
			}
		}

		public bool ResultSpecified
		{
			get
			{
				int result = this.Result;
				bool resultHasVal = this.ResultHasVal;
				bool result2;
				if (resultHasVal)
				{
					result2 = true;
				}
				else
				{
					result2 = false;
				}
				return result2;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int Dinner
		{
			get
			{
				return this._Dinner;
			}
			set
			{
				this._Dinner = value;
				this.DinnerHasVal = true;
			}
		}

		public bool DinnerSpecified
		{
			get
			{
				int dinner = this.Dinner;
				bool dinnerHasVal = this.DinnerHasVal;
				bool result;
				if (dinnerHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[ProtoMember(3, IsRequired = true)]
		public int ExContribution
		{
			get
			{
				return this._ExContribution;
			}
			set
			{
				this._ExContribution = value;
				this.ExContributionHasVal = true;
			}
		}

		public bool ExContributionSpecified
		{
			get
			{
				int exContribution = this.ExContribution;
				bool exContributionHasVal = this.ExContributionHasVal;
				bool result;
				if (exContributionHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public GC_DonateGuildFood_Ret()
		{
		}

		private bool ResultHasVal;

		public int _Result;

		private bool DinnerHasVal;

		public int _Dinner;

		private bool ExContributionHasVal;

		public int _ExContribution;
	}

	/// <summary>
	/// Holds only a Result at tag 1, with the same flag behaviour as GC_LeaveGuildScene_Ret.
	/// </summary>
	[MessageAttribute(250)]
	[ProtoContract]
	public class GC_GuildDinnerEnroll_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				this._Result = value;
				this.ResultHasVal = true;
			}
		}

		public bool ResultSpecified
		{
			get
			{
				int result = this.Result;
				bool resultHasVal = this.ResultHasVal;
				bool result2;
				if (resultHasVal)
				{
					result2 = true;
				}
				else
				{
					result2 = false;
				}
				return result2;
			}
		}

		public GC_GuildDinnerEnroll_Ret()
		{
		}

		private bool ResultHasVal;

		public int _Result;
	}

	/// <summary>
	/// Carries an int Type plus two longs, CreatorId and EndTime, at tags 1 to 3.
	/// </summary>
	[MessageAttribute(251)]
	[ProtoContract]
	public class CG_ClickGuildDinnerUrl
	{
		[ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				this._Type = value;
				this.TypeHasVal = true;
			}
		}

		public bool TypeSpecified
		{
			get
			{
				int type = this.Type;
				bool typeHasVal = this.TypeHasVal;
				bool result;
				if (typeHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		/// <summary>
		/// A long at tag 2. The flag, not a nonzero value, decides CreatorIdSpecified.
		/// </summary>
		[ProtoMember(2, IsRequired = true)]
		public long CreatorId
		{
			get
			{
				return this._CreatorId;
			}
			set
			{
				this._CreatorId = value;
				this.CreatorIdHasVal = true;
			}
		}

		public bool CreatorIdSpecified
		{
			get
			{
				long creatorId = this.CreatorId;
				bool creatorIdHasVal = this.CreatorIdHasVal;
				bool result;
				if (creatorIdHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		[ProtoMember(3, IsRequired = true)]
		public long EndTime
		{
			get
			{
				return this._EndTime;
			}
			set
			{
				this._EndTime = value;
				this.EndTimeHasVal = true;
			}
		}

		public bool EndTimeSpecified
		{
			get
			{
				long endTime = this.EndTime;
				bool endTimeHasVal = this.EndTimeHasVal;
				bool result;
				if (endTimeHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public CG_ClickGuildDinnerUrl()
		{
		}

		private bool TypeHasVal;

		public int _Type;

		private bool CreatorIdHasVal;

		public long _CreatorId;

		private bool EndTimeHasVal;

		public long _EndTime;
	}

	/// <summary>
	/// Returns Result at tag 1 and Type at tag 2, the same name CG_ClickGuildDinnerUrl uses at tag
	/// 1.
	/// </summary>
	[MessageAttribute(252)]
	[ProtoContract]
	public class GC_ClickGuildDinnerUrl_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				this._Result = value;
				this.ResultHasVal = true;
			}
		}

		public bool ResultSpecified
		{
			get
			{
				int result = this.Result;
				bool resultHasVal = this.ResultHasVal;
				bool result2;
				if (resultHasVal)
				{
					result2 = true;
				}
				else
				{
					result2 = false;
				}
				return result2;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				this._Type = value;
				this.TypeHasVal = true;
			}
		}

		public bool TypeSpecified
		{
			get
			{
				int type = this.Type;
				bool typeHasVal = this.TypeHasVal;
				bool result;
				if (typeHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public GC_ClickGuildDinnerUrl_Ret()
		{
		}

		private bool ResultHasVal;

		public int _Result;

		private bool TypeHasVal;

		public int _Type;
	}

	/// <summary>
	/// Two string members at tags 1 and 2, each needing both a non-null value and its flag to
	/// report as specified.
	/// </summary>
	[MessageAttribute(253)]
	[ProtoContract]
	public class CG_CreateGuild
	{
		[ProtoMember(1, IsRequired = true)]
		public string GuildName
		{
			get
			{
				return this._GuildName;
			}
			set
			{
				this._GuildName = value;
				this.GuildNameHasVal = true;
			}
		}

		/// <summary>
		/// Returns false for a fresh instance and for GuildName = null. Any non-null name assigned
		/// through the property gives true.
		/// </summary>
		public bool GuildNameSpecified
		{
			get
			{
				bool result;
				if (this.GuildName != null)
				{
					bool guildNameHasVal = this.GuildNameHasVal;
					if (guildNameHasVal)
					{
						result = true;
						return result;
					}
				}
				result = false;
				return result;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public string GuildDesc
		{
			get
			{
				return this._GuildDesc;
			}
			set
			{
				this._GuildDesc = value;
				this.GuildDescHasVal = true;
			}
		}

		public bool GuildDescSpecified
		{
			get
			{
				bool result;
				if (this.GuildDesc != null)
				{
					bool guildDescHasVal = this.GuildDescHasVal;
					if (guildDescHasVal)
					{
						result = true;
						return result;
					}
				}
				result = false;
				return result;
			}
		}

		public CG_CreateGuild()
		{
		}

		private bool GuildNameHasVal;

		public string _GuildName;

		private bool GuildDescHasVal;

		public string _GuildDesc;
	}

	/// <summary>
	/// Carries Result at tag 1 and an SMDGuildData object at tag 2.
	/// </summary>
	[MessageAttribute(254)]
	[ProtoContract]
	public class GC_CreateGuild_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				this._Result = value;
				this.ResultHasVal = true;
			}
		}

		public bool ResultSpecified
		{
			get
			{
				int result = this.Result;
				bool resultHasVal = this.ResultHasVal;
				bool result2;
				if (resultHasVal)
				{
					result2 = true;
				}
				else
				{
					result2 = false;
				}
				return result2;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public SMDGuildData GuildData
		{
			get
			{
				return this._GuildData;
			}
			set
			{
				this._GuildData = value;
				this.GuildDataHasVal = true;
			}
		}

		/// <summary>
		/// As with the other object members, GuildData must be non-null and assigned through the
		/// property. Writing _GuildData directly leaves this false.
		/// </summary>
		public bool GuildDataSpecified
		{
			get
			{
				bool result;
				if (this.GuildData != null)
				{
					bool guildDataHasVal = this.GuildDataHasVal;
					if (guildDataHasVal)
					{
						result = true;
						return result;
					}
				}
				result = false;
				return result;
			}
		}

		public GC_CreateGuild_Ret()
		{
		}

		private bool ResultHasVal;

		public int _Result;

		private bool GuildDataHasVal;

		public SMDGuildData _GuildData;
	}

	/// <summary>
	/// Carries a single long GuildId at tag 1.
	/// </summary>
	[MessageAttribute(255)]
	[ProtoContract]
	public class CG_DisbandGuild
	{
		[ProtoMember(1, IsRequired = true)]
		public long GuildId
		{
			get
			{
				return this._GuildId;
			}
			set
			{
				this._GuildId = value;
				this.GuildIdHasVal = true;
			}
		}

		public bool GuildIdSpecified
		{
			get
			{
				long guildId = this.GuildId;
				bool guildIdHasVal = this.GuildIdHasVal;
				bool result;
				if (guildIdHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public CG_DisbandGuild()
		{
		}

		private bool GuildIdHasVal;

		public long _GuildId;
	}

	/// <summary>
	/// Returns Result at tag 1 and GuildId at tag 2, so the reply can be matched to the GuildId
	/// sent in CG_DisbandGuild.
	/// </summary>
	[MessageAttribute(256)]
	[ProtoContract]
	public class GC_DisbandGuild_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				this._Result = value;
				this.ResultHasVal = true;
			}
		}

		public bool ResultSpecified
		{
			get
			{
				int result = this.Result;
				bool resultHasVal = this.ResultHasVal;
				bool result2;
				if (resultHasVal)
				{
					result2 = true;
				}
				else
				{
					result2 = false;
				}
				return result2;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public long GuildId
		{
			get
			{
				return this._GuildId;
			}
			set
			{
				this._GuildId = value;
				this.GuildIdHasVal = true;
			}
		}

		public bool GuildIdSpecified
		{
			get
			{
				long guildId = this.GuildId;
				bool guildIdHasVal = this.GuildIdHasVal;
				bool result;
				if (guildIdHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public GC_DisbandGuild_Ret()
		{
		}

		private bool ResultHasVal;

		public int _Result;

		private bool GuildIdHasVal;

		public long _GuildId;
	}

	/// <summary>
	/// Carries a single long GuildId at tag 1, with the same shape as CG_DisbandGuild under a
	/// different MessageAttribute number.
	/// </summary>
	[MessageAttribute(257)]
	[ProtoContract]
	public class CG_ApplyPlayerGuild
	{
		[ProtoMember(1, IsRequired = true)]
		public long GuildId
		{
			get
			{
				return this._GuildId;
			}
			set
			{
				this._GuildId = value;
				this.GuildIdHasVal = true;
			}
		}

		public bool GuildIdSpecified
		{
			get
			{
				long guildId = this.GuildId;
				bool guildIdHasVal = this.GuildIdHasVal;
				bool result;
				if (guildIdHasVal)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public CG_ApplyPlayerGuild()
		{
		}

		private bool GuildIdHasVal;

		/// <summary>
		/// Public backing field. Direct writes bypass GuildIdHasVal, so only assignments through
		/// GuildId make GuildIdSpecified true.
		/// </summary>
		public long _GuildId;
	}
}
