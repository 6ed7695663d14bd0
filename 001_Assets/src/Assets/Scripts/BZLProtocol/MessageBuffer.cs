/*
 * Declares the network message types as protobuf-net contracts, each tagged with a ushort number
 * from 535 to 564. The scalar and nested-message members all follow one pattern: a public backing
 * field, a property that writes that field and raises a private HasVal flag, and a read-only
 * Specified property that reports the flag. The Specified property follows the naming pattern
 * protobuf-net recognises when deciding whether a member is present, so "was assigned" is tracked
 * separately from "holds a non-default value". Repeated members are plain List fields, created
 * empty by their initializers. Serialization order comes from the ProtoMember tag numbers, not
 * from the order of declaration.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [Message((ushort)535)]
	[ProtoContract]
	public partial class GC_BillingCallback_Ret
	{
		/// <summary>
		/// Starts false on every new instance. Only the OrderId setter raises it, and nothing in
		/// this class lowers it again, so once set it stays set for the object's lifetime.
		/// </summary>
		private bool OrderIdHasVal;
		/// <summary>
		/// Public, so code can write it directly. A direct write skips the setter, leaves
		/// OrderIdHasVal untouched, and so OrderIdSpecified keeps reporting false.
		/// </summary>
		public long _OrderId;
		/// <summary>
		/// The attribute sits on the property, not the field, so protobuf-net reads and writes the
		/// value through this getter and setter. IsRequired = true means the member is treated as
		/// always present on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public long OrderId{
			get{ return this._OrderId; }
			set { this._OrderId = value;
			 this.OrderIdHasVal = true;}
		}
		/// <summary>
		/// Reports assignment, not value. A fresh object gives false, and after OrderId = 0 it
		/// gives true even though 0 is the default. The local read of OrderId has no effect on the
		/// result.
		/// </summary>
		public bool OrderIdSpecified{
		    get{ var tmp = this.OrderId; return this.OrderIdHasVal;}
		}
		private bool ResultHasVal;
		/// <summary>
		/// Uses the same flag-plus-field pattern as OrderId, so assigning Result = 0 still counts
		/// as specified.
		/// </summary>
		public int _Result;
		[ProtoMember(2, IsRequired = true)]
		public int Result{
			get{ return this._Result; }
			set { this._Result = value;
			 this.ResultHasVal = true;}
		}
		public bool ResultSpecified{
		    get{ var tmp = this.Result; return this.ResultHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)536)]
	[ProtoContract]
	public partial class GC_UpdateAvatarUnit
	{
		private bool AvatarUnitHasVal;
		/// <summary>
		/// A reference to a nested message. The default is null until a value is assigned or
		/// decoded.
		/// </summary>
		public SMDAvatarUnit _AvatarUnit;
		[ProtoMember(1, IsRequired = true)]
		public SMDAvatarUnit AvatarUnit{
			get{ return this._AvatarUnit; }
			set { this._AvatarUnit = value;
			 this.AvatarUnitHasVal = true;}
		}
		public bool AvatarUnitSpecified{
		    // Differs from the value-type pattern by also checking for null. After AvatarUnit =
		    // null the flag is true, yet this returns false because the reference is null.
		    get{ return this.AvatarUnit!=null && this.AvatarUnitHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)537)]
	[ProtoContract]
	public partial class GC_DelAvatarUnit
	{
		private bool AvatarIdHasVal;
		public int _AvatarId;
		[ProtoMember(1, IsRequired = true)]
		public int AvatarId{
			get{ return this._AvatarId; }
			set { this._AvatarId = value;
			 this.AvatarIdHasVal = true;}
		}
		public bool AvatarIdSpecified{
		    get{ var tmp = this.AvatarId; return this.AvatarIdHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)538)]
	[ProtoContract]
	public partial class CG_SetAvatar_Ask
	{
		/// <summary>
		/// Tags 1 and 2 of this request are required. Tags 3 and 4 further down are optional, so a
		/// sender may leave them unassigned.
		/// </summary>
		private bool FittingTypeHasVal;
		public int _FittingType;
		[ProtoMember(1, IsRequired = true)]
		public int FittingType{
			get{ return this._FittingType; }
			set { this._FittingType = value;
			 this.FittingTypeHasVal = true;}
		}
		public bool FittingTypeSpecified{
		    get{ var tmp = this.FittingType; return this.FittingTypeHasVal;}
		}
		private bool FittingIdHasVal;
		public int _FittingId;
		[ProtoMember(2, IsRequired = true)]
		public int FittingId{
			get{ return this._FittingId; }
			set { this._FittingId = value;
			 this.FittingIdHasVal = true;}
		}
		public bool FittingIdSpecified{
		    get{ var tmp = this.FittingId; return this.FittingIdHasVal;}
		}
		private bool AvatarPartUnitHasVal;
		public SMDAvatarPartUnit _AvatarPartUnit;
		/// <summary>
		/// IsRequired = false makes this part optional. AvatarPartUnitSpecified is how a reader can
		/// tell whether it was ever set.
		/// </summary>
		[ProtoMember(3, IsRequired = false)]
		public SMDAvatarPartUnit AvatarPartUnit{
			get{ return this._AvatarPartUnit; }
			set { this._AvatarPartUnit = value;
			 this.AvatarPartUnitHasVal = true;}
		}
		public bool AvatarPartUnitSpecified{
		    // Assigning null clears the reported presence even though the flag was raised: null
		    // gives false, and a non-null part gives true.
		    get{ return this.AvatarPartUnit!=null && this.AvatarPartUnitHasVal;}
		}
		private bool IsRideMountHasVal;
		public bool _IsRideMount;
		/// <summary>
		/// An optional bool where presence and value are separate. IsRideMount = false still makes
		/// IsRideMountSpecified true, which distinguishes an explicit false from a value that was
		/// never set.
		/// </summary>
		[ProtoMember(4, IsRequired = false)]
		public bool IsRideMount{
			get{ return this._IsRideMount; }
			set { this._IsRideMount = value;
			 this.IsRideMountHasVal = true;}
		}
		public bool IsRideMountSpecified{
		    get{ var tmp = this.IsRideMount; return this.IsRideMountHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)539)]
	[ProtoContract]
	public partial class GC_SetAvatar_Ret
	{
		private bool FittingTypeHasVal;
		public int _FittingType;
		[ProtoMember(1, IsRequired = true)]
		public int FittingType{
			get{ return this._FittingType; }
			set { this._FittingType = value;
			 this.FittingTypeHasVal = true;}
		}
		public bool FittingTypeSpecified{
		    get{ var tmp = this.FittingType; return this.FittingTypeHasVal;}
		}
		private bool FittingIdHasVal;
		public int _FittingId;
		[ProtoMember(2, IsRequired = true)]
		public int FittingId{
			get{ return this._FittingId; }
			set { this._FittingId = value;
			 this.FittingIdHasVal = true;}
		}
		public bool FittingIdSpecified{
		    get{ var tmp = this.FittingId; return this.FittingIdHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)540)]
	[ProtoContract]
	public partial class CG_UnEquipAvater_Ask
	{
	}
}
namespace Shark
{
    [Message((ushort)541)]
	[ProtoContract]
	public partial class GC_UnEquipAvater_Ret
	{
		/// <summary>
		/// Created empty by the initializer, so it is never null unless replaced. Repeated values
		/// have no HasVal flag or Specified property, and an empty list simply means no entries.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.int")]
		public List<int> Types = new List<int>();
	}
}
namespace Shark
{
    [Message((ushort)542)]
	[ProtoContract]
	public partial class AvatarColorInfo
	{
		/// <summary>
		/// The same flag pattern as the other scalars. ModelIdSpecified is false until ModelId is
		/// assigned.
		/// </summary>
		private bool ModelIdHasVal;
		public int _ModelId;
		[ProtoMember(1, IsRequired = true)]
		public int ModelId{
			get{ return this._ModelId; }
			set { this._ModelId = value;
			 this.ModelIdHasVal = true;}
		}
		public bool ModelIdSpecified{
		    get{ var tmp = this.ModelId; return this.ModelIdHasVal;}
		}
		/// <summary>
		/// A repeated nested message. Each AvatarPart entry carries its own PartId and Color along
		/// with their own Specified flags.
		/// </summary>
		[ProtoMember(2, TypeName = "Shark.AvatarPart")]
		public List<AvatarPart> Part = new List<AvatarPart>();
	}
}
namespace Shark
{
    [Message((ushort)543)]
	[ProtoContract]
	public partial class AvatarPart
	{
		private bool PartIdHasVal;
		public int _PartId;
		[ProtoMember(1, IsRequired = true)]
		public int PartId{
			get{ return this._PartId; }
			set { this._PartId = value;
			 this.PartIdHasVal = true;}
		}
		public bool PartIdSpecified{
		    get{ var tmp = this.PartId; return this.PartIdHasVal;}
		}
		private bool ColorHasVal;
		/// <summary>
		/// Holds an int whose meaning is not defined in this class. The Color setter raises
		/// ColorHasVal for any value, including 0.
		/// </summary>
		public int _Color;
		[ProtoMember(2, IsRequired = true)]
		public int Color{
			get{ return this._Color; }
			set { this._Color = value;
			 this.ColorHasVal = true;}
		}
		public bool ColorSpecified{
		    get{ var tmp = this.Color; return this.ColorHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)544)]
	[ProtoContract]
	public partial class GC_AvatarAddExp
	{
		private bool LevelHasVal;
		public int _Level;
		[ProtoMember(1, IsRequired = true)]
		public int Level{
			get{ return this._Level; }
			set { this._Level = value;
			 this.LevelHasVal = true;}
		}
		public bool LevelSpecified{
		    get{ var tmp = this.Level; return this.LevelHasVal;}
		}
		private bool ExpHasVal;
		public int _Exp;
		[ProtoMember(2, IsRequired = true)]
		public int Exp{
			get{ return this._Exp; }
			set { this._Exp = value;
			 this.ExpHasVal = true;}
		}
		public bool ExpSpecified{
		    get{ var tmp = this.Exp; return this.ExpHasVal;}
		}
		private bool IsDecomposeHasVal;
		public bool _IsDecompose;
		/// <summary>
		/// A required bool. Because IsRequired is true, false counts as present and is not treated
		/// as absent.
		/// </summary>
		[ProtoMember(3, IsRequired = true)]
		public bool IsDecompose{
			get{ return this._IsDecompose; }
			set { this._IsDecompose = value;
			 this.IsDecomposeHasVal = true;}
		}
		public bool IsDecomposeSpecified{
		    get{ var tmp = this.IsDecompose; return this.IsDecomposeHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)545)]
	[ProtoContract]
	public partial class CG_AvatarDecompose_Ask
	{
		/// <summary>
		/// A repeated long request field with no scalar members beside it. An empty list is still a
		/// valid message.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.long")]
		public List<long> List = new List<long>();
	}
}
namespace Shark
{
    [Message((ushort)546)]
	[ProtoContract]
	public partial class CG_RequestTemporaryIncantation_Ask
	{
		/// <summary>
		/// Open has the same shape in this request and in CG_OpenTemporaryIncantationrecord (tag 1,
		/// required int), but the two remain separate types with separate numbers.
		/// </summary>
		private bool OpenHasVal;
		public int _Open;
		[ProtoMember(1, IsRequired = true)]
		public int Open{
			get{ return this._Open; }
			set { this._Open = value;
			 this.OpenHasVal = true;}
		}
		public bool OpenSpecified{
		    get{ var tmp = this.Open; return this.OpenHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)547)]
	[ProtoContract]
	public partial class GC_OpenTemporaryIncantationUI_Ret
	{
		private bool ResultHasVal;
		public int _Result;
		[ProtoMember(1, IsRequired = true)]
		public int Result{
			get{ return this._Result; }
			set { this._Result = value;
			 this.ResultHasVal = true;}
		}
		public bool ResultSpecified{
		    get{ var tmp = this.Result; return this.ResultHasVal;}
		}
		/// <summary>
		/// The list is tagged 2 while Result is tagged 1. protobuf-net orders by tag, so
		/// declaration order does not affect the encoding.
		/// </summary>
		[ProtoMember(2, TypeName = "Shark.SMDOpenTemporaryIncantationUI")]
		public List<SMDOpenTemporaryIncantationUI> TemporaryIncantationUnit = new List<SMDOpenTemporaryIncantationUI>();
	}
}
namespace Shark
{
    [Message((ushort)548)]
	[ProtoContract]
	public partial class CG_TemporaryIncantationDonation
	{
		private bool RequestPlayerIdHasVal;
		public long _RequestPlayerId;
		[ProtoMember(1, IsRequired = true)]
		public long RequestPlayerId{
			get{ return this._RequestPlayerId; }
			set { this._RequestPlayerId = value;
			 this.RequestPlayerIdHasVal = true;}
		}
		public bool RequestPlayerIdSpecified{
		    get{ var tmp = this.RequestPlayerId; return this.RequestPlayerIdHasVal;}
		}
		private bool DonateTypeHasVal;
		public int _DonateType;
		[ProtoMember(2, IsRequired = true)]
		public int DonateType{
			get{ return this._DonateType; }
			set { this._DonateType = value;
			 this.DonateTypeHasVal = true;}
		}
		public bool DonateTypeSpecified{
		    get{ var tmp = this.DonateType; return this.DonateTypeHasVal;}
		}
		private bool RequestItemIdHasVal;
		public int _RequestItemId;
		[ProtoMember(3, IsRequired = true)]
		public int RequestItemId{
			get{ return this._RequestItemId; }
			set { this._RequestItemId = value;
			 this.RequestItemIdHasVal = true;}
		}
		public bool RequestItemIdSpecified{
		    get{ var tmp = this.RequestItemId; return this.RequestItemIdHasVal;}
		}
		private bool RequestPlayerNameHasVal;
		/// <summary>
		/// A string backing field, whose default is null until assigned.
		/// </summary>
		public string _RequestPlayerName;
		[ProtoMember(4, IsRequired = true)]
		public string RequestPlayerName{
			get{ return this._RequestPlayerName; }
			set { this._RequestPlayerName = value;
			 this.RequestPlayerNameHasVal = true;}
		}
		public bool RequestPlayerNameSpecified{
		    // Like the other reference members, this requires a non-null value. Assigning null
		    // raises the flag but still yields false, while assigning an empty string yields true.
		    get{ return this.RequestPlayerName!=null && this.RequestPlayerNameHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)549)]
	[ProtoContract]
	public partial class GC_TemporaryIncantationDonation_Ret
	{
		private bool ResultHasVal;
		public int _Result;
		[ProtoMember(1, IsRequired = true)]
		public int Result{
			get{ return this._Result; }
			set { this._Result = value;
			 this.ResultHasVal = true;}
		}
		public bool ResultSpecified{
		    get{ var tmp = this.Result; return this.ResultHasVal;}
		}
		private bool GetExpNumHasVal;
		public int _GetExpNum;
		/// <summary>
		/// Declared before the list but tagged 3. The tags run 1, 3, 4 across the scalars, with the
		/// list at 407 taking tag 2.
		/// </summary>
		[ProtoMember(3, IsRequired = true)]
		public int GetExpNum{
			get{ return this._GetExpNum; }
			set { this._GetExpNum = value;
			 this.GetExpNumHasVal = true;}
		}
		public bool GetExpNumSpecified{
		    get{ var tmp = this.GetExpNum; return this.GetExpNumHasVal;}
		}
		private bool GetVitalityNumHasVal;
		public int _GetVitalityNum;
		/// <summary>
		/// Tag 4 comes after GetExpNum's tag 3. Both are required ints, so a value of 0 is still
		/// reported as specified once assigned.
		/// </summary>
		[ProtoMember(4, IsRequired = true)]
		public int GetVitalityNum{
			get{ return this._GetVitalityNum; }
			set { this._GetVitalityNum = value;
			 this.GetVitalityNumHasVal = true;}
		}
		public bool GetVitalityNumSpecified{
		    get{ var tmp = this.GetVitalityNum; return this.GetVitalityNumHasVal;}
		}
		/// <summary>
		/// Declared last but tagged 2, which fills the gap between Result (tag 1) and GetExpNum
		/// (tag 3).
		/// </summary>
		[ProtoMember(2, TypeName = "Shark.SMDOpenTemporaryIncantationUI")]
		public List<SMDOpenTemporaryIncantationUI> TemporaryIncantationUnit = new List<SMDOpenTemporaryIncantationUI>();
	}
}
namespace Shark
{
    [Message((ushort)550)]
	[ProtoContract]
	public partial class CG_TemporaryIncantation_Ask
	{
		/// <summary>
		/// A repeated int. protobuf-net appends decoded entries to the list the initializer
		/// created.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.int")]
		public List<int> ItemId = new List<int>();
	}
}
namespace Shark
{
    [Message((ushort)551)]
	[ProtoContract]
	public partial class GC_TemporaryIncantation_Ret
	{
		private bool ResultHasVal;
		public int _Result;
		[ProtoMember(1, IsRequired = true)]
		public int Result{
			get{ return this._Result; }
			set { this._Result = value;
			 this.ResultHasVal = true;}
		}
		public bool ResultSpecified{
		    get{ var tmp = this.Result; return this.ResultHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)552)]
	[ProtoContract]
	public partial class CG_OpenTemporaryIncantationrecord
	{
		private bool OpenHasVal;
		public int _Open;
		[ProtoMember(1, IsRequired = true)]
		public int Open{
			get{ return this._Open; }
			set { this._Open = value;
			 this.OpenHasVal = true;}
		}
		public bool OpenSpecified{
		    get{ var tmp = this.Open; return this.OpenHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)553)]
	[ProtoContract]
	public partial class GC_OpenTemporaryIncantationrecord_Ret
	{
		private bool ResultHasVal;
		public int _Result;
		[ProtoMember(1, IsRequired = true)]
		public int Result{
			get{ return this._Result; }
			set { this._Result = value;
			 this.ResultHasVal = true;}
		}
		public bool ResultSpecified{
		    get{ var tmp = this.Result; return this.ResultHasVal;}
		}
		/// <summary>
		/// A repeated nested message beside the Result code. The list's length is independent of
		/// Result, because nothing in this class ties the two together.
		/// </summary>
		[ProtoMember(2, TypeName = "Shark.SMDGuildMember")]
		public List<SMDGuildMember> GuildMemberList = new List<SMDGuildMember>();
	}
}
namespace Shark
{
    [Message((ushort)554)]
	[ProtoContract]
	public partial class GC_TellAutoCombat
	{
		private bool IsAutoHasVal;
		public bool _IsAuto;
		/// <summary>
		/// A required bool. IsAutoSpecified becomes true on the first assignment of either true or
		/// false.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public bool IsAuto{
			get{ return this._IsAuto; }
			set { this._IsAuto = value;
			 this.IsAutoHasVal = true;}
		}
		public bool IsAutoSpecified{
		    get{ var tmp = this.IsAuto; return this.IsAutoHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)555)]
	[ProtoContract]
	public partial class GC_GuildBattlePoint
	{
		/// <summary>
		/// Declared first but tagged 8, so on the wire it sits between BlueCount (tag 7) and
		/// RedBaseHp (tag 9).
		/// </summary>
		[ProtoMember(8, TypeName = "Shark.int")]
		public List<int> GroupList = new List<int>();
		private bool RedPointHasVal;
		public int _RedPoint;
		/// <summary>
		/// Every scalar in this message is optional, so a message may carry any subset of them.
		/// Each Specified property tells which ones were assigned.
		/// </summary>
		[ProtoMember(1, IsRequired = false)]
		public int RedPoint{
			get{ return this._RedPoint; }
			set { this._RedPoint = value;
			 this.RedPointHasVal = true;}
		}
		public bool RedPointSpecified{
		    get{ var tmp = this.RedPoint; return this.RedPointHasVal;}
		}
		private bool BluePointHasVal;
		public int _BluePoint;
		[ProtoMember(2, IsRequired = false)]
		public int BluePoint{
			get{ return this._BluePoint; }
			set { this._BluePoint = value;
			 this.BluePointHasVal = true;}
		}
		public bool BluePointSpecified{
		    get{ var tmp = this.BluePoint; return this.BluePointHasVal;}
		}
		private bool MaxPointHasVal;
		public int _MaxPoint;
		/// <summary>
		/// An optional int. MaxPointSpecified reports whether it was assigned, independently of
		/// RedPoint and BluePoint.
		/// </summary>
		[ProtoMember(3, IsRequired = false)]
		public int MaxPoint{
			get{ return this._MaxPoint; }
			set { this._MaxPoint = value;
			 this.MaxPointHasVal = true;}
		}
		public bool MaxPointSpecified{
		    get{ var tmp = this.MaxPoint; return this.MaxPointHasVal;}
		}
		private bool RedGuildHasVal;
		/// <summary>
		/// Uses long where the point and count fields use int. The flag pattern is the same.
		/// </summary>
		public long _RedGuild;
		[ProtoMember(4, IsRequired = false)]
		public long RedGuild{
			get{ return this._RedGuild; }
			set { this._RedGuild = value;
			 this.RedGuildHasVal = true;}
		}
		public bool RedGuildSpecified{
		    get{ var tmp = this.RedGuild; return this.RedGuildHasVal;}
		}
		private bool BlueGuildHasVal;
		public long _BlueGuild;
		[ProtoMember(5, IsRequired = false)]
		public long BlueGuild{
			get{ return this._BlueGuild; }
			set { this._BlueGuild = value;
			 this.BlueGuildHasVal = true;}
		}
		public bool BlueGuildSpecified{
		    get{ var tmp = this.BlueGuild; return this.BlueGuildHasVal;}
		}
		private bool RedCountHasVal;
		public int _RedCount;
		[ProtoMember(6, IsRequired = false)]
		public int RedCount{
			get{ return this._RedCount; }
			set { this._RedCount = value;
			 this.RedCountHasVal = true;}
		}
		public bool RedCountSpecified{
		    get{ var tmp = this.RedCount; return this.RedCountHasVal;}
		}
		private bool BlueCountHasVal;
		public int _BlueCount;
		[ProtoMember(7, IsRequired = false)]
		public int BlueCount{
			get{ return this._BlueCount; }
			set { this._BlueCount = value;
			 this.BlueCountHasVal = true;}
		}
		public bool BlueCountSpecified{
		    get{ var tmp = this.BlueCount; return this.BlueCountHasVal;}
		}
		private bool RedBaseHpHasVal;
		public int _RedBaseHp;
		/// <summary>
		/// Tag 9 follows the list's tag 8. Tags 1 through 12 are each used exactly once in this
		/// message.
		/// </summary>
		[ProtoMember(9, IsRequired = false)]
		public int RedBaseHp{
			get{ return this._RedBaseHp; }
			set { this._RedBaseHp = value;
			 this.RedBaseHpHasVal = true;}
		}
		public bool RedBaseHpSpecified{
		    get{ var tmp = this.RedBaseHp; return this.RedBaseHpHasVal;}
		}
		private bool BlueBaseHpHasVal;
		public int _BlueBaseHp;
		[ProtoMember(10, IsRequired = false)]
		public int BlueBaseHp{
			get{ return this._BlueBaseHp; }
			set { this._BlueBaseHp = value;
			 this.BlueBaseHpHasVal = true;}
		}
		public bool BlueBaseHpSpecified{
		    get{ var tmp = this.BlueBaseHp; return this.BlueBaseHpHasVal;}
		}
		private bool IsBeginHasVal;
		public bool _IsBegin;
		/// <summary>
		/// An optional bool. Assigning false still marks it as specified.
		/// </summary>
		[ProtoMember(11, IsRequired = false)]
		public bool IsBegin{
			get{ return this._IsBegin; }
			set { this._IsBegin = value;
			 this.IsBeginHasVal = true;}
		}
		public bool IsBeginSpecified{
		    get{ var tmp = this.IsBegin; return this.IsBeginHasVal;}
		}
		private bool EndTimeHasVal;
		public long _EndTime;
		/// <summary>
		/// An optional long. Its unit and epoch are not defined in this class.
		/// </summary>
		[ProtoMember(12, IsRequired = false)]
		public long EndTime{
			get{ return this._EndTime; }
			set { this._EndTime = value;
			 this.EndTimeHasVal = true;}
		}
		public bool EndTimeSpecified{
		    get{ var tmp = this.EndTime; return this.EndTimeHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)556)]
	[ProtoContract]
	public partial class GC_GuildBattleFlagChange
	{
		private bool IndexHasVal;
		public int _Index;
		[ProtoMember(1, IsRequired = true)]
		public int Index{
			get{ return this._Index; }
			set { this._Index = value;
			 this.IndexHasVal = true;}
		}
		public bool IndexSpecified{
		    get{ var tmp = this.Index; return this.IndexHasVal;}
		}
		private bool campHasVal;
		/// <summary>
		/// Keeps the lowercase name camp. The flag and Specified property follow that spelling as
		/// campHasVal and campSpecified.
		/// </summary>
		public int _camp;
		[ProtoMember(2, IsRequired = true)]
		public int camp{
			get{ return this._camp; }
			set { this._camp = value;
			 this.campHasVal = true;}
		}
		public bool campSpecified{
		    get{ var tmp = this.camp; return this.campHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)557)]
	[ProtoContract]
	public partial class GC_GuildBattleEnd
	{
		/// <summary>
		/// Declared first but tagged 2, so on the wire it sits between WinGuildGuid (tag 1) and
		/// WinGuildMoney (tag 3).
		/// </summary>
		[ProtoMember(2, TypeName = "Shark.SMDRankUnit")]
		public List<SMDRankUnit> RankData = new List<SMDRankUnit>();
		private bool WinGuildGuidHasVal;
		public long _WinGuildGuid;
		[ProtoMember(1, IsRequired = true)]
		public long WinGuildGuid{
			get{ return this._WinGuildGuid; }
			set { this._WinGuildGuid = value;
			 this.WinGuildGuidHasVal = true;}
		}
		public bool WinGuildGuidSpecified{
		    get{ var tmp = this.WinGuildGuid; return this.WinGuildGuidHasVal;}
		}
		private bool WinGuildMoneyHasVal;
		public int _WinGuildMoney;
		/// <summary>
		/// Required int. The LoseGuildMoney field at 691 follows with tag 4.
		/// </summary>
		[ProtoMember(3, IsRequired = true)]
		public int WinGuildMoney{
			get{ return this._WinGuildMoney; }
			set { this._WinGuildMoney = value;
			 this.WinGuildMoneyHasVal = true;}
		}
		public bool WinGuildMoneySpecified{
		    get{ var tmp = this.WinGuildMoney; return this.WinGuildMoneyHasVal;}
		}
		private bool LoseGuildMoneyHasVal;
		public int _LoseGuildMoney;
		[ProtoMember(4, IsRequired = true)]
		public int LoseGuildMoney{
			get{ return this._LoseGuildMoney; }
			set { this._LoseGuildMoney = value;
			 this.LoseGuildMoneyHasVal = true;}
		}
		public bool LoseGuildMoneySpecified{
		    get{ var tmp = this.LoseGuildMoney; return this.LoseGuildMoneyHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)558)]
	[ProtoContract]
	public partial class CG_RequestGuildBattleInfo
	{
	}
}
namespace Shark
{
    [Message((ushort)559)]
	[ProtoContract]
	public partial class GC_GuildBattleInfo
	{
		private bool StateHasVal;
		/// <summary>
		/// The only scalar in this message. The three lists that follow are independent repeated
		/// fields.
		/// </summary>
		public int _State;
		[ProtoMember(1, IsRequired = true)]
		public int State{
			get{ return this._State; }
			set { this._State = value;
			 this.StateHasVal = true;}
		}
		public bool StateSpecified{
		    get{ var tmp = this.State; return this.StateHasVal;}
		}
		/// <summary>
		/// GuildList and GuildName are separate lists, and nothing in this class keeps their
		/// lengths equal or their entries paired.
		/// </summary>
		[ProtoMember(2, TypeName = "Shark.long")]
		public List<long> GuildList = new List<long>();
		[ProtoMember(3, TypeName = "Shark.string")]
		public List<string> GuildName = new List<string>();
		/// <summary>
		/// A repeated nested message on tag 4, which starts as an empty list.
		/// </summary>
		[ProtoMember(4, TypeName = "Shark.SMDGuildBattleRound")]
		public List<SMDGuildBattleRound> RoundList = new List<SMDGuildBattleRound>();
	}
}
namespace Shark
{
    [Message((ushort)560)]
	[ProtoContract]
	public partial class CG_RequestEnterGuildBattleScene
	{
	}
}
namespace Shark
{
    [Message((ushort)561)]
	[ProtoContract]
	public partial class CG_AssignGuildBattleReward
	{
		private bool ItemIdHasVal;
		/// <summary>
		/// A long in this request. Both of its members are required.
		/// </summary>
		public long _ItemId;
		[ProtoMember(1, IsRequired = true)]
		public long ItemId{
			get{ return this._ItemId; }
			set { this._ItemId = value;
			 this.ItemIdHasVal = true;}
		}
		public bool ItemIdSpecified{
		    get{ var tmp = this.ItemId; return this.ItemIdHasVal;}
		}
		private bool CharGuidHasVal;
		/// <summary>
		/// A required long. CharGuidSpecified is true only after CharGuid has been assigned.
		/// </summary>
		public long _CharGuid;
		[ProtoMember(2, IsRequired = true)]
		public long CharGuid{
			get{ return this._CharGuid; }
			set { this._CharGuid = value;
			 this.CharGuidHasVal = true;}
		}
		public bool CharGuidSpecified{
		    get{ var tmp = this.CharGuid; return this.CharGuidHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)562)]
	[ProtoContract]
	public partial class GC_AssignGuildBattleReward_Ret
	{
		private bool ResultHasVal;
		public int _Result;
		[ProtoMember(1, IsRequired = true)]
		public int Result{
			get{ return this._Result; }
			set { this._Result = value;
			 this.ResultHasVal = true;}
		}
		public bool ResultSpecified{
		    get{ var tmp = this.Result; return this.ResultHasVal;}
		}
		private bool ItemIdHasVal;
		/// <summary>
		/// Declared as int in this reply, while the request above carries ItemId as long.
		/// </summary>
		public int _ItemId;
		[ProtoMember(2, IsRequired = true)]
		public int ItemId{
			get{ return this._ItemId; }
			set { this._ItemId = value;
			 this.ItemIdHasVal = true;}
		}
		public bool ItemIdSpecified{
		    get{ var tmp = this.ItemId; return this.ItemIdHasVal;}
		}
		private bool NameHasVal;
		public string _Name;
		[ProtoMember(3, IsRequired = true)]
		public string Name{
			get{ return this._Name; }
			set { this._Name = value;
			 this.NameHasVal = true;}
		}
		/// <summary>
		/// Requires a non-null Name as well as the assignment flag. An empty string counts as
		/// specified.
		/// </summary>
		public bool NameSpecified{
		    get{ return this.Name!=null && this.NameHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)563)]
	[ProtoContract]
	public partial class CG_OpenServerBox
	{
		private bool OpenServerBoxHasVal;
		/// <summary>
		/// Shares its name with the enclosing class. The property is reached as
		/// instance.OpenServerBox.
		/// </summary>
		public int _OpenServerBox;
		[ProtoMember(1, IsRequired = true)]
		public int OpenServerBox{
			get{ return this._OpenServerBox; }
			set { this._OpenServerBox = value;
			 this.OpenServerBoxHasVal = true;}
		}
		public bool OpenServerBoxSpecified{
		    get{ var tmp = this.OpenServerBox; return this.OpenServerBoxHasVal;}
		}
		private bool TragetIdHasVal;
		public int _TragetId;
		/// <summary>
		/// Optional, so a request may omit it. TragetIdSpecified shows whether it was set.
		/// </summary>
		[ProtoMember(2, IsRequired = false)]
		public int TragetId{
			get{ return this._TragetId; }
			set { this._TragetId = value;
			 this.TragetIdHasVal = true;}
		}
		public bool TragetIdSpecified{
		    get{ var tmp = this.TragetId; return this.TragetIdHasVal;}
		}
	}
}
namespace Shark
{
    [Message((ushort)564)]
	[ProtoContract]
	public partial class GC_OpenServerBox_Ret
	{
		private bool ResultHasVal;
		public int _Result;
		[ProtoMember(1, IsRequired = true)]
		public int Result{
			get{ return this._Result; }
			set { this._Result = value;
			 this.ResultHasVal = true;}
		}
		public bool ResultSpecified{
		    get{ var tmp = this.Result; return this.ResultHasVal;}
		}
		private bool nTypeHasVal;
		public int _nType;
		/// <summary>
		/// Only Result is required in this reply. nType, TragetId and nSeat are all optional, each
		/// with its own flag.
		/// </summary>
		[ProtoMember(2, IsRequired = false)]
		public int nType{
			get{ return this._nType; }
			set { this._nType = value;
			 this.nTypeHasVal = true;}
		}
		public bool nTypeSpecified{
		    get{ var tmp = this.nType; return this.nTypeHasVal;}
		}
		private bool TragetIdHasVal;
		public int _TragetId;
		[ProtoMember(3, IsRequired = false)]
		public int TragetId{
			get{ return this._TragetId; }
			set { this._TragetId = value;
			 this.TragetIdHasVal = true;}
		}
		public bool TragetIdSpecified{
		    get{ var tmp = this.TragetId; return this.TragetIdHasVal;}
		}
		private bool nSeatHasVal;
		/// <summary>
		/// An optional int on tag 4. nSeatSpecified stays false unless nSeat is assigned, even if
		/// other members were set.
		/// </summary>
		public int _nSeat;
		[ProtoMember(4, IsRequired = false)]
		public int nSeat{
			get{ return this._nSeat; }
			set { this._nSeat = value;
			 this.nSeatHasVal = true;}
		}
		public bool nSeatSpecified{
		    get{ var tmp = this.nSeat; return this.nSeatHasVal;}
		}
	}
}
