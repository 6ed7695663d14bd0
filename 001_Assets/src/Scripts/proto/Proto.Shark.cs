/*
 * Declares protobuf-net message contracts in the Shark namespace. Each class is a plain data
 * holder tagged with a MessageAttribute id and ProtoMember field numbers. Every scalar, string or
 * nested-message property stores into a public backing field, and its setter also raises a private
 * HasVal flag. A matching Specified property reports that flag, and for reference types it also
 * requires a non-null value. Repeated fields are public lists created empty, and messages nest by
 * type: SMDDreamland holds SMDDreamlandBase and SMDDreamlandFetter entries, each base holds
 * SMDDreamlandLockEquip entries, SMDOfflineReward holds SMDOfflineItem entries, and SMDGuilds
 * holds GuildOfflineTemItems entries.
 */
using global::ILRuntime.CLR.Method;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System;
namespace Shark
{
/// <summary>
/// Root of the dreamland tree. It carries only two repeated child lists, at tags 1 and 2, and no
/// scalar members, so it has no Specified properties of its own. Each class in this file has its
/// own MessageAttribute id, running from 1828 to 1841.
/// </summary>
[global::MessageAttribute(1828)]
[global::ProtoBuf.ProtoContract]
public class @SMDDreamland
{
		/// <summary>
		/// protobuf-net builds instances through a parameterless constructor when deserializing.
		/// The list field initializers run with it, so a decoded message starts with empty lists
		/// and appends the repeated entries it reads.
		/// </summary>
		public @SMDDreamland()
        {
        }
	
		
		
		/// <summary>
		/// Starts as an empty list, so callers can iterate it without a null check. The field is
		/// public and assignable, though, so storing null here removes that guarantee for every
		/// later reader.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, TypeName = @"Shark.SMDDreamlandBase")]
		public global::System.Collections.Generic.List<global::Shark.@SMDDreamlandBase> @Base = new global::System.Collections.Generic.List<global::Shark.@SMDDreamlandBase>();

	
		
		[global::ProtoBuf.ProtoMember(2, TypeName = @"Shark.SMDDreamlandFetter")]
		public global::System.Collections.Generic.List<global::Shark.@SMDDreamlandFetter> @Fetter = new global::System.Collections.Generic.List<global::Shark.@SMDDreamlandFetter>();
	
}
[global::MessageAttribute(1829)]
[global::ProtoBuf.ProtoContract]
public class @SMDDreamlandBase
{
		public @SMDDreamlandBase()
        {
        }
	
		/// <summary>
		/// Every scalar property in this file follows one pattern. The private HasVal flag starts
		/// false, only the setter turns it on, and nothing turns it off again. Once a value is
		/// assigned, the member counts as present for the life of the instance.
		/// </summary>
		private bool @TabIdHasVal;
		/// <summary>
		/// The backing field is public. Writing _TabId directly stores the value without raising
		/// TabIdHasVal, so TabIdSpecified stays false. Assign through TabId whenever presence has
		/// to be reported.
		/// </summary>
		public int _TabId;
	/// <summary>
	/// The tag number, not the declaration order, identifies this member on the wire. Renumbering
	/// it breaks agreement with any peer built from the same contract.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int @TabId
	{
			get
			{
				return _TabId;
			}
			set{
				// The store comes before the flag, but neither step validates anything. Any int,
				// negative values included, is accepted and marked present.
				_TabId = value;
				this.@TabIdHasVal = true;
				return;
			}
	}
		/// <summary>
		/// Uses the Specified suffix that protobuf-net recognizes as a conditional-serialization
		/// hook for the TabId member. It reports only whether the setter has run, not whether the
		/// value differs from the default.
		/// </summary>
		public bool @TabIdSpecified => @TabIdHasVal;
	private bool @LevelHasVal;
		public int _Level;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public int @Level
	{
			get
			{
				return _Level;
			}
			set{
				_Level = value;
				// Assigning 0 still raises the flag. After b.Level = 0, LevelSpecified is true,
				// while a freshly constructed instance holding the same 0 reports false.
				this.@LevelHasVal = true;
				return;
			}
	}
		public bool @LevelSpecified => @LevelHasVal;
	private bool @SkillLevelHasVal;
		public int _SkillLevel;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
	public int @SkillLevel
	{
			get
			{
				return _SkillLevel;
			}
			set{
				_SkillLevel = value;
				this.@SkillLevelHasVal = true;
				return;
			}
	}
		public bool @SkillLevelSpecified => @SkillLevelHasVal;
	private bool @UnLockCountHasVal;
		public int _UnLockCount;
	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
	public int @UnLockCount
	{
			get
			{
				return _UnLockCount;
			}
			set{
				_UnLockCount = value;
				this.@UnLockCountHasVal = true;
				return;
			}
	}
		/// <summary>
		/// Presence is tracked separately from value. Reading UnLockCount on an instance where it
		/// was never set returns 0, so check UnLockCountSpecified before treating 0 as a real
		/// count.
		/// </summary>
		public bool @UnLockCountSpecified => @UnLockCountHasVal;
	
		/// <summary>
		/// Repeated nested entries sit at tag 5, after the four required scalars. Each entry is an
		/// SMDDreamlandLockEquip with its own presence flags, and order and duplicates are kept as
		/// given.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, TypeName = @"Shark.SMDDreamlandLockEquip")]
		public global::System.Collections.Generic.List<global::Shark.@SMDDreamlandLockEquip> @LockEquip = new global::System.Collections.Generic.List<global::Shark.@SMDDreamlandLockEquip>();
	
}
/// <summary>
/// A single-member entry type held in SMDDreamland.Fetter. It carries only a required TabId at tag
/// 1.
/// </summary>
[global::MessageAttribute(1830)]
[global::ProtoBuf.ProtoContract]
public class @SMDDreamlandFetter
{
		public @SMDDreamlandFetter()
        {
        }
	
		private bool @TabIdHasVal;
		public int _TabId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int @TabId
	{
			get
			{
				return _TabId;
			}
			set{
				_TabId = value;
				this.@TabIdHasVal = true;
				return;
			}
	}
		public bool @TabIdSpecified => @TabIdHasVal;
}
/// <summary>
/// Entry type held in SMDDreamlandBase.LockEquip. It carries two required ints and one required
/// bool at tags 1 to 3.
/// </summary>
[global::MessageAttribute(1831)]
[global::ProtoBuf.ProtoContract]
public class @SMDDreamlandLockEquip
{
		public @SMDDreamlandLockEquip()
        {
        }
	
		private bool @TabIdHasVal;
		public int _TabId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int @TabId
	{
			get
			{
				return _TabId;
			}
			set{
				_TabId = value;
				this.@TabIdHasVal = true;
				return;
			}
	}
		public bool @TabIdSpecified => @TabIdHasVal;
	private bool @LevelHasVal;
		public int _Level;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public int @Level
	{
			get
			{
				return _Level;
			}
			set{
				_Level = value;
				this.@LevelHasVal = true;
				return;
			}
	}
		public bool @LevelSpecified => @LevelHasVal;
	private bool @IsEquipHasVal;
		public bool _IsEquip;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
	public bool @IsEquip
	{
			get
			{
				return _IsEquip;
			}
			set{
				// Setting IsEquip to false still raises the flag. IsEquipSpecified is therefore
				// what separates an explicit false from a value that was never assigned, since
				// both read as false.
				_IsEquip = value;
				this.@IsEquipHasVal = true;
				return;
			}
	}
		public bool @IsEquipSpecified => @IsEquipHasVal;
}

/// <summary>
/// Unlike most classes here, all four long members are marked IsRequired = false, so each may be
/// absent. An unset member reads as 0, and only its Specified property shows whether a value was
/// supplied.
/// </summary>
[global::MessageAttribute(1832)]
[global::ProtoBuf.ProtoContract]
public class @SMDLongTimeTickStruct
{
		public @SMDLongTimeTickStruct()
        {
        }
	
		private bool @NewTreasureFreeTimeHasVal;
		/// <summary>
		/// Public backing field. Writing it directly bypasses NewTreasureFreeTimeHasVal, just as in
		/// the other classes.
		/// </summary>
		public long _NewTreasureFreeTime;
	[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
	public long @NewTreasureFreeTime
	{
			get
			{
				return _NewTreasureFreeTime;
			}
			set{
				_NewTreasureFreeTime = value;
				this.@NewTreasureFreeTimeHasVal = true;
				return;
			}
	}
		public bool @NewTreasureFreeTimeSpecified => @NewTreasureFreeTimeHasVal;
	private bool @NewTreasureHuaShenFreeTimeHasVal;
		public long _NewTreasureHuaShenFreeTime;
	[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
	public long @NewTreasureHuaShenFreeTime
	{
			get
			{
				return _NewTreasureHuaShenFreeTime;
			}
			set{
				_NewTreasureHuaShenFreeTime = value;
				this.@NewTreasureHuaShenFreeTimeHasVal = true;
				return;
			}
	}
		public bool @NewTreasureHuaShenFreeTimeSpecified => @NewTreasureHuaShenFreeTimeHasVal;
	private bool @NewTreasureFreeTimeNewHasVal;
		public long _NewTreasureFreeTimeNew;
	[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
	public long @NewTreasureFreeTimeNew
	{
			get
			{
				return _NewTreasureFreeTimeNew;
			}
			set{
				_NewTreasureFreeTimeNew = value;
				this.@NewTreasureFreeTimeNewHasVal = true;
				return;
			}
	}
		public bool @NewTreasureFreeTimeNewSpecified => @NewTreasureFreeTimeNewHasVal;
	private bool @NewTreasureHuaShenFreeTimeNewHasVal;
		public long _NewTreasureHuaShenFreeTimeNew;
	[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
	public long @NewTreasureHuaShenFreeTimeNew
	{
			get
			{
				return _NewTreasureHuaShenFreeTimeNew;
			}
			set{
				_NewTreasureHuaShenFreeTimeNew = value;
				this.@NewTreasureHuaShenFreeTimeNewHasVal = true;
				return;
			}
	}
		public bool @NewTreasureHuaShenFreeTimeNewSpecified => @NewTreasureHuaShenFreeTimeNewHasVal;
}
/// <summary>
/// Mixes required and optional members. Tags 6, 8, 9, 12 and 13 are marked IsRequired = false and
/// the other eight are required. Sender and receiver each carry a long id, a string name and two
/// ints.
/// </summary>
[global::MessageAttribute(1833)]
[global::ProtoBuf.ProtoContract]
public class @SMDGreetingCard
{
		public @SMDGreetingCard()
        {
        }
	
		/// <summary>
		/// A long at tag 1 that is required. Like every scalar here, it reports present only after
		/// its setter has run.
		/// </summary>
		private bool @GuidHasVal;
		public long _Guid;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public long @Guid
	{
			get
			{
				return _Guid;
			}
			set{
				_Guid = value;
				this.@GuidHasVal = true;
				return;
			}
	}
		public bool @GuidSpecified => @GuidHasVal;
	private bool @TypeHasVal;
		public int _Type;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public int @Type
	{
			get
			{
				return _Type;
			}
			set{
				_Type = value;
				this.@TypeHasVal = true;
				return;
			}
	}
		public bool @TypeSpecified => @TypeHasVal;
	private bool @ContentHasVal;
		public string _Content;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
	public string @Content
	{
			get
			{
				return _Content;
			}
			set{
				_Content = value;
				this.@ContentHasVal = true;
				return;
			}
	}
		/// <summary>
		/// For string members, the Specified check adds a null test. Assigning null through Content
		/// raises ContentHasVal, yet ContentSpecified still returns false, so a null string and an
		/// unset one look the same from outside.
		/// </summary>
		public bool @ContentSpecified => this.@Content != null && @ContentHasVal;
	private bool @TimeHasVal;
		public long _Time;
	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
	public long @Time
	{
			get
			{
				return _Time;
			}
			set{
				_Time = value;
				this.@TimeHasVal = true;
				return;
			}
	}
		public bool @TimeSpecified => @TimeHasVal;
	private bool @IsOpenedHasVal;
		public bool _IsOpened;
	[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
	public bool @IsOpened
	{
			get
			{
				return _IsOpened;
			}
			set{
				_IsOpened = value;
				this.@IsOpenedHasVal = true;
				return;
			}
	}
		public bool @IsOpenedSpecified => @IsOpenedHasVal;
	private bool @SenderGuidHasVal;
		public long _SenderGuid;
	/// <summary>
	/// One of the optional members. A card built without assigning SenderGuid keeps
	/// SenderGuidSpecified false and reads 0.
	/// </summary>
	[global::ProtoBuf.ProtoMember(6, IsRequired = false)]
	public long @SenderGuid
	{
			get
			{
				return _SenderGuid;
			}
			set{
				_SenderGuid = value;
				this.@SenderGuidHasVal = true;
				return;
			}
	}
		public bool @SenderGuidSpecified => @SenderGuidHasVal;
	private bool @SenderNameHasVal;
		public string _SenderName;
	[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
	public string @SenderName
	{
			get
			{
				return _SenderName;
			}
			set{
				_SenderName = value;
				this.@SenderNameHasVal = true;
				return;
			}
	}
		/// <summary>
		/// Same null-aware check as Content. Both HasVal and a non-null SenderName are needed for
		/// true.
		/// </summary>
		public bool @SenderNameSpecified => this.@SenderName != null && @SenderNameHasVal;
	private bool @SenderMemPaiHasVal;
		public int _SenderMemPai;
	[global::ProtoBuf.ProtoMember(8, IsRequired = false)]
	public int @SenderMemPai
	{
			get
			{
				return _SenderMemPai;
			}
			set{
				_SenderMemPai = value;
				this.@SenderMemPaiHasVal = true;
				return;
			}
	}
		public bool @SenderMemPaiSpecified => @SenderMemPaiHasVal;
	private bool @SenderSexHasVal;
		public int _SenderSex;
	[global::ProtoBuf.ProtoMember(9, IsRequired = false)]
	public int @SenderSex
	{
			get
			{
				return _SenderSex;
			}
			set{
				_SenderSex = value;
				this.@SenderSexHasVal = true;
				return;
			}
	}
		public bool @SenderSexSpecified => @SenderSexHasVal;
	private bool @ReceiverGuidHasVal;
		public long _ReceiverGuid;
	[global::ProtoBuf.ProtoMember(10, IsRequired = true)]
	public long @ReceiverGuid
	{
			get
			{
				return _ReceiverGuid;
			}
			set{
				_ReceiverGuid = value;
				this.@ReceiverGuidHasVal = true;
				return;
			}
	}
		public bool @ReceiverGuidSpecified => @ReceiverGuidHasVal;
	private bool @ReceiverNameHasVal;
		public string _ReceiverName;
	[global::ProtoBuf.ProtoMember(11, IsRequired = true)]
	public string @ReceiverName
	{
			get
			{
				return _ReceiverName;
			}
			set{
				_ReceiverName = value;
				this.@ReceiverNameHasVal = true;
				return;
			}
	}
		/// <summary>
		/// ReceiverName follows the same rule. Set it through the property to a non-null string for
		/// ReceiverNameSpecified to report true.
		/// </summary>
		public bool @ReceiverNameSpecified => this.@ReceiverName != null && @ReceiverNameHasVal;
	private bool @ReceiverMenPaiHasVal;
		public int _ReceiverMenPai;
	[global::ProtoBuf.ProtoMember(12, IsRequired = false)]
	public int @ReceiverMenPai
	{
			get
			{
				return _ReceiverMenPai;
			}
			set{
				_ReceiverMenPai = value;
				this.@ReceiverMenPaiHasVal = true;
				return;
			}
	}
		public bool @ReceiverMenPaiSpecified => @ReceiverMenPaiHasVal;
	private bool @ReceiverSexHasVal;
		public int _ReceiverSex;
	[global::ProtoBuf.ProtoMember(13, IsRequired = false)]
	public int @ReceiverSex
	{
			get
			{
				return _ReceiverSex;
			}
			set{
				_ReceiverSex = value;
				this.@ReceiverSexHasVal = true;
				return;
			}
	}
		public bool @ReceiverSexSpecified => @ReceiverSexHasVal;
}

/// <summary>
/// MondayLuckDrawNotice and StarWishNotice declare the same five members with identical tags and
/// types. They differ only in class name and MessageAttribute id, and a change to one is not
/// carried into the other.
/// </summary>
[global::MessageAttribute(1834)]
[global::ProtoBuf.ProtoContract]
public class @MondayLuckDrawNotice
{
		public @MondayLuckDrawNotice()
        {
        }
	
		private bool @UserNameHasVal;
		public string _UserName;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public string @UserName
	{
			get
			{
				return _UserName;
			}
			set{
				_UserName = value;
				this.@UserNameHasVal = true;
				return;
			}
	}
		/// <summary>
		/// UserName is the only reference-typed member here, so it alone has a null test in its
		/// Specified property.
		/// </summary>
		public bool @UserNameSpecified => this.@UserName != null && @UserNameHasVal;
	private bool @UserGuidHasVal;
		public long _UserGuid;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public long @UserGuid
	{
			get
			{
				return _UserGuid;
			}
			set{
				_UserGuid = value;
				this.@UserGuidHasVal = true;
				return;
			}
	}
		public bool @UserGuidSpecified => @UserGuidHasVal;
	private bool @RewardTypeHasVal;
		public int _RewardType;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
	public int @RewardType
	{
			get
			{
				return _RewardType;
			}
			set{
				_RewardType = value;
				this.@RewardTypeHasVal = true;
				return;
			}
	}
		public bool @RewardTypeSpecified => @RewardTypeHasVal;
	private bool @ItemIdHasVal;
		public int _ItemId;
	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
	public int @ItemId
	{
			get
			{
				return _ItemId;
			}
			set{
				_ItemId = value;
				this.@ItemIdHasVal = true;
				return;
			}
	}
		public bool @ItemIdSpecified => @ItemIdHasVal;
	private bool @ItemCountHasVal;
		public int _ItemCount;
	[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
	public int @ItemCount
	{
			get
			{
				return _ItemCount;
			}
			set{
				_ItemCount = value;
				this.@ItemCountHasVal = true;
				return;
			}
	}
		public bool @ItemCountSpecified => @ItemCountHasVal;
}
/// <summary>
/// Same layout as MondayLuckDrawNotice: tags 1 to 5, all required, with UserName as the only
/// string.
/// </summary>
[global::MessageAttribute(1835)]
[global::ProtoBuf.ProtoContract]
public class @StarWishNotice
{
		public @StarWishNotice()
        {
        }
	
		private bool @UserNameHasVal;
		public string _UserName;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public string @UserName
	{
			get
			{
				return _UserName;
			}
			set{
				_UserName = value;
				this.@UserNameHasVal = true;
				return;
			}
	}
		public bool @UserNameSpecified => this.@UserName != null && @UserNameHasVal;
	private bool @UserGuidHasVal;
		public long _UserGuid;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public long @UserGuid
	{
			get
			{
				return _UserGuid;
			}
			set{
				_UserGuid = value;
				this.@UserGuidHasVal = true;
				return;
			}
	}
		public bool @UserGuidSpecified => @UserGuidHasVal;
	private bool @RewardTypeHasVal;
		public int _RewardType;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
	public int @RewardType
	{
			get
			{
				return _RewardType;
			}
			set{
				_RewardType = value;
				this.@RewardTypeHasVal = true;
				return;
			}
	}
		public bool @RewardTypeSpecified => @RewardTypeHasVal;
	private bool @ItemIdHasVal;
		public int _ItemId;
	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
	public int @ItemId
	{
			get
			{
				return _ItemId;
			}
			set{
				_ItemId = value;
				this.@ItemIdHasVal = true;
				return;
			}
	}
		public bool @ItemIdSpecified => @ItemIdHasVal;
	private bool @ItemCountHasVal;
		public int _ItemCount;
	[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
	public int @ItemCount
	{
			get
			{
				return _ItemCount;
			}
			set{
				_ItemCount = value;
				this.@ItemCountHasVal = true;
				return;
			}
	}
		public bool @ItemCountSpecified => @ItemCountHasVal;
}

/// <summary>
/// Three required ints at tags 1 to 3, each with the usual HasVal flag and Specified property.
/// </summary>
[global::MessageAttribute(1836)]
[global::ProtoBuf.ProtoContract]
public class @SMDActivityAvatarData
{
		public @SMDActivityAvatarData()
        {
        }
	
		private bool @LevelHasVal;
		public int _Level;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int @Level
	{
			get
			{
				return _Level;
			}
			set{
				_Level = value;
				this.@LevelHasVal = true;
				return;
			}
	}
		public bool @LevelSpecified => @LevelHasVal;
	private bool @CurExpHasVal;
		public int _CurExp;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public int @CurExp
	{
			get
			{
				return _CurExp;
			}
			set{
				_CurExp = value;
				this.@CurExpHasVal = true;
				return;
			}
	}
		public bool @CurExpSpecified => @CurExpHasVal;
	private bool @CurActiveAvatarIDHasVal;
		public int _CurActiveAvatarID;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
	public int @CurActiveAvatarID
	{
			get
			{
				return _CurActiveAvatarID;
			}
			set{
				_CurActiveAvatarID = value;
				this.@CurActiveAvatarIDHasVal = true;
				return;
			}
	}
		public bool @CurActiveAvatarIDSpecified => @CurActiveAvatarIDHasVal;
}
/// <summary>
/// Scalar tags are 1 to 4, 7, 8 and 10, while the two lists use tags 6 and 9 and are declared last.
/// Tags, not source order, identify the fields, so moving declarations does not change the
/// encoding, but reusing tag 6 or 9 for a scalar would.
/// </summary>
[global::MessageAttribute(1837)]
[global::ProtoBuf.ProtoContract]
public class @SMDOfflineReward
{
		public @SMDOfflineReward()
        {
        }
	
		/// <summary>
		/// offMin keeps its lowercase name, and its Specified property follows that spelling as
		/// offMinSpecified.
		/// </summary>
		private bool @offMinHasVal;
		public int _offMin;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int @offMin
	{
			get
			{
				return _offMin;
			}
			set{
				_offMin = value;
				this.@offMinHasVal = true;
				return;
			}
	}
		public bool @offMinSpecified => @offMinHasVal;
	private bool @OldLvlHasVal;
		public int _OldLvl;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public int @OldLvl
	{
			get
			{
				return _OldLvl;
			}
			set{
				_OldLvl = value;
				this.@OldLvlHasVal = true;
				return;
			}
	}
		public bool @OldLvlSpecified => @OldLvlHasVal;
	private bool @NewLvlHasVal;
		public int _NewLvl;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
	public int @NewLvl
	{
			get
			{
				return _NewLvl;
			}
			set{
				_NewLvl = value;
				this.@NewLvlHasVal = true;
				return;
			}
	}
		public bool @NewLvlSpecified => @NewLvlHasVal;
	private bool @ExpHasVal;
		/// <summary>
		/// Exp is a long while OldLvl and NewLvl are ints. Values above int range fit only here and
		/// in YuanShenExp.
		/// </summary>
		public long _Exp;
	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
	public long @Exp
	{
			get
			{
				return _Exp;
			}
			set{
				_Exp = value;
				this.@ExpHasVal = true;
				return;
			}
	}
		public bool @ExpSpecified => @ExpHasVal;
	private bool @SellEquipCountHasVal;
		public int _SellEquipCount;
	[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
	public int @SellEquipCount
	{
			get
			{
				return _SellEquipCount;
			}
			set{
				_SellEquipCount = value;
				this.@SellEquipCountHasVal = true;
				return;
			}
	}
		public bool @SellEquipCountSpecified => @SellEquipCountHasVal;
	private bool @DevcourCountHasVal;
		public int _DevcourCount;
	[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
	public int @DevcourCount
	{
			get
			{
				return _DevcourCount;
			}
			set{
				_DevcourCount = value;
				this.@DevcourCountHasVal = true;
				return;
			}
	}
		public bool @DevcourCountSpecified => @DevcourCountHasVal;
	private bool @YuanShenExpHasVal;
		public long _YuanShenExp;
	/// <summary>
	/// YuanShenExp is the only member of this class marked IsRequired = false. An unset value reads
	/// as 0, so YuanShenExpSpecified is the way to tell absence from zero.
	/// </summary>
	[global::ProtoBuf.ProtoMember(10, IsRequired = false)]
	public long @YuanShenExp
	{
			get
			{
				return _YuanShenExp;
			}
			set{
				_YuanShenExp = value;
				this.@YuanShenExpHasVal = true;
				return;
			}
	}
		public bool @YuanShenExpSpecified => @YuanShenExpHasVal;
		/// <summary>
		/// Repeated SMDOfflineItem entries at tag 6. Each entry carries its own RewardId and
		/// RewardNum flags, so one entry can be partly set while others are complete.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, TypeName = @"Shark.SMDOfflineItem")]
		public global::System.Collections.Generic.List<global::Shark.@SMDOfflineItem> @RewardItem = new global::System.Collections.Generic.List<global::Shark.@SMDOfflineItem>();

	
		/// <summary>
		/// A repeated list of plain long values at tag 9. Individual entries have no presence
		/// flags, and an empty list is the only sign that none were sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, TypeName = @"Shark.long")]
		public global::System.Collections.Generic.List<long> @StarDataList = new global::System.Collections.Generic.List<long>();
	
}
/// <summary>
/// Entry type for SMDOfflineReward.RewardItem, holding two required ints.
/// </summary>
[global::MessageAttribute(1838)]
[global::ProtoBuf.ProtoContract]
public class @SMDOfflineItem
{
		public @SMDOfflineItem()
        {
        }
	
		private bool @RewardIdHasVal;
		public int _RewardId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int @RewardId
	{
			get
			{
				return _RewardId;
			}
			set{
				_RewardId = value;
				this.@RewardIdHasVal = true;
				return;
			}
	}
		public bool @RewardIdSpecified => @RewardIdHasVal;
	private bool @RewardNumHasVal;
		public int _RewardNum;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public int @RewardNum
	{
			get
			{
				return _RewardNum;
			}
			set{
				_RewardNum = value;
				this.@RewardNumHasVal = true;
				return;
			}
	}
		public bool @RewardNumSpecified => @RewardNumHasVal;
}
/// <summary>
/// Combines two required ints, a nested SMDGuildBattle message and two repeated lists. Tags 1, 3
/// and 5 are scalars or single messages, and 2 and 4 are lists.
/// </summary>
[global::MessageAttribute(1839)]
[global::ProtoBuf.ProtoContract]
public class @SMDGuilds
{
		public @SMDGuilds()
        {
        }
	
		private bool @GuildSerialHasVal;
		public int _GuildSerial;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int @GuildSerial
	{
			get
			{
				return _GuildSerial;
			}
			set{
				_GuildSerial = value;
				this.@GuildSerialHasVal = true;
				return;
			}
	}
		public bool @GuildSerialSpecified => @GuildSerialHasVal;
	private bool @GuildBattleHasVal;
		/// <summary>
		/// Public backing field for a nested message. Writing it directly leaves GuildBattleHasVal
		/// false, even when a non-null object is stored.
		/// </summary>
		public global::Shark.@SMDGuildBattle _GuildBattle;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
	public global::Shark.@SMDGuildBattle @GuildBattle
	{
			get
			{
				return _GuildBattle;
			}
			set{
				_GuildBattle = value;
				this.@GuildBattleHasVal = true;
				return;
			}
	}
		/// <summary>
		/// Needs both a non-null object and the raised flag. Assigning null through GuildBattle
		/// raises the flag, but this still reports false.
		/// </summary>
		public bool @GuildBattleSpecified => this.@GuildBattle != null && @GuildBattleHasVal;
	private bool @GuildLuckyPacketSerialHasVal;
		public int _GuildLuckyPacketSerial;
	[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
	public int @GuildLuckyPacketSerial
	{
			get
			{
				return _GuildLuckyPacketSerial;
			}
			set{
				_GuildLuckyPacketSerial = value;
				this.@GuildLuckyPacketSerialHasVal = true;
				return;
			}
	}
		public bool @GuildLuckyPacketSerialSpecified => @GuildLuckyPacketSerialHasVal;
		/// <summary>
		/// Repeated SMDGuildData entries at tag 2. They are declared after the tag 5 member, and
		/// that order does not affect how the fields are identified.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, TypeName = @"Shark.SMDGuildData")]
		public global::System.Collections.Generic.List<global::Shark.@SMDGuildData> @GuildList = new global::System.Collections.Generic.List<global::Shark.@SMDGuildData>();

	
		/// <summary>
		/// Repeated GuildOfflineTemItems entries at tag 4, each pairing a PlayerId with a list of
		/// int ids.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, TypeName = @"Shark.GuildOfflineTemItems")]
		public global::System.Collections.Generic.List<global::Shark.@GuildOfflineTemItems> @OfflineTemItems = new global::System.Collections.Generic.List<global::Shark.@GuildOfflineTemItems>();
	
}
/// <summary>
/// Seven required members at tags 1 to 7. GuildName and GuildAlert are reference types, so their
/// Specified properties also test for null, and the five numeric members need only the flag.
/// </summary>
[global::MessageAttribute(1840)]
[global::ProtoBuf.ProtoContract]
public class @GuildOfflineRecord
{
		public @GuildOfflineRecord()
        {
        }
	
		private bool @GuildIdHasVal;
		public long _GuildId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public long @GuildId
	{
			get
			{
				return _GuildId;
			}
			set{
				_GuildId = value;
				this.@GuildIdHasVal = true;
				return;
			}
	}
		public bool @GuildIdSpecified => @GuildIdHasVal;
	private bool @GuildNameHasVal;
		public string _GuildName;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public string @GuildName
	{
			get
			{
				return _GuildName;
			}
			set{
				_GuildName = value;
				this.@GuildNameHasVal = true;
				return;
			}
	}
		public bool @GuildNameSpecified => this.@GuildName != null && @GuildNameHasVal;
	private bool @GuildPositionHasVal;
		public int _GuildPosition;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
	public int @GuildPosition
	{
			get
			{
				return _GuildPosition;
			}
			set{
				_GuildPosition = value;
				this.@GuildPositionHasVal = true;
				return;
			}
	}
		public bool @GuildPositionSpecified => @GuildPositionHasVal;
	private bool @GuildSceneInstIdHasVal;
		public int _GuildSceneInstId;
	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
	public int @GuildSceneInstId
	{
			get
			{
				return _GuildSceneInstId;
			}
			set{
				_GuildSceneInstId = value;
				this.@GuildSceneInstIdHasVal = true;
				return;
			}
	}
		public bool @GuildSceneInstIdSpecified => @GuildSceneInstIdHasVal;
	private bool @GuildAlertHasVal;
		public global::Shark.@SMDGuildAlert _GuildAlert;
	[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
	public global::Shark.@SMDGuildAlert @GuildAlert
	{
			get
			{
				return _GuildAlert;
			}
			set{
				_GuildAlert = value;
				this.@GuildAlertHasVal = true;
				return;
			}
	}
		/// <summary>
		/// GuildAlertSpecified turns false if GuildAlert is null, even after the setter has run.
		/// </summary>
		public bool @GuildAlertSpecified => this.@GuildAlert != null && @GuildAlertHasVal;
	private bool @GuildLevelHasVal;
		public int _GuildLevel;
	[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
	public int @GuildLevel
	{
			get
			{
				return _GuildLevel;
			}
			set{
				_GuildLevel = value;
				this.@GuildLevelHasVal = true;
				return;
			}
	}
		public bool @GuildLevelSpecified => @GuildLevelHasVal;
	private bool @GuildFormationLevelHasVal;
		public int _GuildFormationLevel;
	[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
	public int @GuildFormationLevel
	{
			get
			{
				return _GuildFormationLevel;
			}
			set{
				_GuildFormationLevel = value;
				this.@GuildFormationLevelHasVal = true;
				return;
			}
	}
		public bool @GuildFormationLevelSpecified => @GuildFormationLevelHasVal;
}
/// <summary>
/// Entry type for SMDGuilds.OfflineTemItems. It holds a required long PlayerId and a repeated list
/// of ints.
/// </summary>
[global::MessageAttribute(1841)]
[global::ProtoBuf.ProtoContract]
public class @GuildOfflineTemItems
{
		public @GuildOfflineTemItems()
        {
        }
	
		private bool @PlayerIdHasVal;
		public long _PlayerId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public long @PlayerId
	{
			get
			{
				return _PlayerId;
			}
			set{
				_PlayerId = value;
				this.@PlayerIdHasVal = true;
				return;
			}
	}
		public bool @PlayerIdSpecified => @PlayerIdHasVal;
	/// <summary>
	/// Unlike the scalar members, this list has no HasVal flag or Specified property. Absence shows
	/// only as an empty list, and duplicate ids are kept as separate entries in order.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, TypeName = @"Shark.int")]
	public System.Collections.Generic.List<int> ItemId = new System.Collections.Generic.List<int>();

}
}
