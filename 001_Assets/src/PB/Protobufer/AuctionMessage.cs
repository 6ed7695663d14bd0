/*
 * Declares protobuf-net message contracts, each tagged with a ushort id from 376 to 394, covering
 * stall listing, cared-item tracking, buying and searching auction items, star sky and star soul
 * selection, and team data. Every scalar member pairs a public backing field with a private HasVal
 * flag that only the property setter raises. A read-only Specified property then reports whether
 * that member was assigned. Repeated members are public lists that start empty with each object.
 * The classes hold no logic; serialization, and any use of the ids, happens in code that reads
 * these attributes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Shark
{
#region Messages
	/// <summary>
	/// Ids in this file rise by one per class from 376 to 394, so giving two contracts the same
	/// number here would make them indistinguishable by id.
	/// </summary>
	[global::MessageAttribute((ushort)376)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_StallOn
	{
		/// <summary>
		/// The public parameterless constructor lets protobuf-net build the object and run the
		/// field initializers before it fills the members.
		/// </summary>
		public CG_StallOn(){}

		/// <summary>
		/// Raised only inside the ItemGuid setter. The ProtoMember attribute sits on the property,
		/// so a value decoded from the wire goes through the setter and raises this flag too.
		/// </summary>
		private bool ItemGuidHasVal;
		/// <summary>
		/// Writing this public field directly skips the flag, so ItemGuidSpecified stays false
		/// unless the property was assigned at some point.
		/// </summary>
		public long _ItemGuid;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long ItemGuid
		{
			get => _ItemGuid;
			set { _ItemGuid = value; ItemGuidHasVal = true; }
		}

		/// <summary>
		/// For a long the null comparison always holds, so only the flag decides. A new object
		/// reports false, while after ItemGuid = 0 it reports true even though 0 equals the
		/// default.
		/// </summary>
		public bool ItemGuidSpecified => ItemGuid != null && ItemGuidHasVal;

		private bool CountHasVal;
		public int _Count;

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Count
		{
			get => _Count;
			set { _Count = value; CountHasVal = true; }
		}

		/// <summary>
		/// Same flag rule as ItemGuidSpecified. Count = 0 still reports true once the setter has
		/// run.
		/// </summary>
		public bool CountSpecified => Count != null && CountHasVal;

		private bool PriceHasVal;
		public int _Price;

		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int Price
		{
			get => _Price;
			set { _Price = value; PriceHasVal = true; }
		}

		public bool PriceSpecified => Price != null && PriceHasVal;

		private bool TypeHasVal;
		public int _Type;

		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int Type
		{
			get => _Type;
			set { _Type = value; TypeHasVal = true; }
		}

		public bool TypeSpecified => Type != null && TypeHasVal;

		private bool PasswordHasVal;
		public string _Password;

		/// <summary>
		/// Unlike tags 1 to 4, tag 5 is marked not required, so a message may omit it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public string Password
		{
			get => _Password;
			set { _Password = value; PasswordHasVal = true; }
		}

		/// <summary>
		/// For a string, null counts as unset: after Password = null the flag is true but
		/// PasswordSpecified is false, because both tests must pass.
		/// </summary>
		public bool PasswordSpecified => Password != null && PasswordHasVal;
	}

	[global::MessageAttribute((ushort)377)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_StallOff
	{
		/// <summary>
		/// Carries only an item id and a type, both required, with tags 1 and 2 renumbered from the
		/// start rather than copied from CG_StallOn.
		/// </summary>
		public CG_StallOff(){}

		private bool ItemGuidHasVal;
		public long _ItemGuid;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long ItemGuid
		{
			get => _ItemGuid;
			set { _ItemGuid = value; ItemGuidHasVal = true; }
		}

		public bool ItemGuidSpecified => ItemGuid != null && ItemGuidHasVal;

		private bool TypeHasVal;
		public int _Type;

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Type
		{
			get => _Type;
			set { _Type = value; TypeHasVal = true; }
		}

		public bool TypeSpecified => Type != null && TypeHasVal;
	}

	[global::MessageAttribute((ushort)378)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_AuctionCaredItemGuids
	{
		public GC_AuctionCaredItemGuids(){}

		/// <summary>
		/// Created empty with every new object, so a message that carries no ids still yields an
		/// empty list rather than null for callers to iterate.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
		public List<long> CaredItemGuids = new List<long>();
	}

	[global::MessageAttribute((ushort)379)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_GetAuctionCaredItems_Ask
	{
		/// <summary>
		/// No members, so it encodes to an empty body and can only be told apart from other
		/// messages by its id, 379.
		/// </summary>
		public CG_GetAuctionCaredItems_Ask(){}

	}

	[global::MessageAttribute((ushort)380)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_GetAuctionCaredItems_Ret
	{
		public GC_GetAuctionCaredItems_Ret(){}

		/// <summary>
		/// Starts empty per object. Each element is a nested SMDAuctionItem contract encoded under
		/// tag 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDAuctionItem")]
		public List<SMDAuctionItem> AuctionList = new List<SMDAuctionItem>();
	}

	[global::MessageAttribute((ushort)381)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_AddCaredAuctionItem
	{
		public CG_AddCaredAuctionItem(){}

		private bool ItemGuidHasVal;
		public long _ItemGuid;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long ItemGuid
		{
			get => _ItemGuid;
			set { _ItemGuid = value; ItemGuidHasVal = true; }
		}

		/// <summary>
		/// The flag rule matches CG_StallOn: a long never compares equal to null, so only the
		/// setter flag counts.
		/// </summary>
		public bool ItemGuidSpecified => ItemGuid != null && ItemGuidHasVal;
	}

	[global::MessageAttribute((ushort)382)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_DelCaredAuctionItem
	{
		public CG_DelCaredAuctionItem(){}

		private bool ItemGuidHasVal;
		public long _ItemGuid;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long ItemGuid
		{
			get => _ItemGuid;
			set { _ItemGuid = value; ItemGuidHasVal = true; }
		}

		/// <summary>
		/// Same layout as CG_AddCaredAuctionItem, one required long at tag 1. Only the id, 382
		/// against 381, separates the two on the wire.
		/// </summary>
		public bool ItemGuidSpecified => ItemGuid != null && ItemGuidHasVal;
	}

	[global::MessageAttribute((ushort)383)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_BuyAuctionItem
	{
		public CG_BuyAuctionItem(){}

		private bool ItemGuidHasVal;
		public long _ItemGuid;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long ItemGuid
		{
			get => _ItemGuid;
			set { _ItemGuid = value; ItemGuidHasVal = true; }
		}

		public bool ItemGuidSpecified => ItemGuid != null && ItemGuidHasVal;

		private bool CountHasVal;
		public int _Count;

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Count
		{
			get => _Count;
			set { _Count = value; CountHasVal = true; }
		}

		/// <summary>
		/// Count is required at tag 2. The Specified result turns true on any assignment, including
		/// zero or negative values.
		/// </summary>
		public bool CountSpecified => Count != null && CountHasVal;

		private bool MoneyTypeHasVal;
		public int _MoneyType;

		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int MoneyType
		{
			get => _MoneyType;
			set { _MoneyType = value; MoneyTypeHasVal = true; }
		}

		public bool MoneyTypeSpecified => MoneyType != null && MoneyTypeHasVal;

		private bool PasswordHasVal;
		public string _Password;

		/// <summary>
		/// Password is optional here at tag 4, matching CG_StallOn where it is optional at tag 5.
		/// The numbers differ, so the two cannot share tag handling.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public string Password
		{
			get => _Password;
			set { _Password = value; PasswordHasVal = true; }
		}

		public bool PasswordSpecified => Password != null && PasswordHasVal;
	}

	[global::MessageAttribute((ushort)384)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_SearchAuctionItem_Ask
	{
		public CG_SearchAuctionItem_Ask(){}

		private bool ItemIdHasVal;
		public int _ItemId;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int ItemId
		{
			get => _ItemId;
			set { _ItemId = value; ItemIdHasVal = true; }
		}

		/// <summary>
		/// Tags 1 to 8 of this search request are required and tags 9 to 12 are optional; a new
		/// member needs a tag above 12 to keep existing ones intact.
		/// </summary>
		public bool ItemIdSpecified => ItemId != null && ItemIdHasVal;

		private bool PageIndexHasVal;
		public int _PageIndex;

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int PageIndex
		{
			get => _PageIndex;
			set { _PageIndex = value; PageIndexHasVal = true; }
		}

		public bool PageIndexSpecified => PageIndex != null && PageIndexHasVal;

		private bool ChannelHasVal;
		public int _Channel;

		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int Channel
		{
			get => _Channel;
			set { _Channel = value; ChannelHasVal = true; }
		}

		public bool ChannelSpecified => Channel != null && ChannelHasVal;

		private bool IsInscreasingHasVal;
		/// <summary>
		/// For a bool, false is a real value once the setter has run, so only
		/// IsInscreasingSpecified tells a sent false from one never assigned.
		/// </summary>
		public bool _IsInscreasing;

		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public bool IsInscreasing
		{
			get => _IsInscreasing;
			set { _IsInscreasing = value; IsInscreasingHasVal = true; }
		}

		/// <summary>
		/// Because the bool is never null, this is the flag alone: false on a new object, true
		/// after any assignment.
		/// </summary>
		public bool IsInscreasingSpecified => IsInscreasing != null && IsInscreasingHasVal;

		private bool MenpaiHasVal;
		public int _Menpai;

		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int Menpai
		{
			get => _Menpai;
			set { _Menpai = value; MenpaiHasVal = true; }
		}

		public bool MenpaiSpecified => Menpai != null && MenpaiHasVal;

		private bool ComponentHasVal;
		public int _Component;

		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int Component
		{
			get => _Component;
			set { _Component = value; ComponentHasVal = true; }
		}

		public bool ComponentSpecified => Component != null && ComponentHasVal;

		private bool QualityHasVal;
		public int _Quality;

		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int Quality
		{
			get => _Quality;
			set { _Quality = value; QualityHasVal = true; }
		}

		public bool QualitySpecified => Quality != null && QualityHasVal;

		private bool JieLvlHasVal;
		public int _JieLvl;

		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public int JieLvl
		{
			get => _JieLvl;
			set { _JieLvl = value; JieLvlHasVal = true; }
		}

		public bool JieLvlSpecified => JieLvl != null && JieLvlHasVal;

		private bool SearchNameHasVal;
		public string _SearchName;

		[global::ProtoBuf.ProtoMember(9, IsRequired = false)]
		public string SearchName
		{
			get => _SearchName;
			set { _SearchName = value; SearchNameHasVal = true; }
		}

		/// <summary>
		/// Null clears this to false even after the setter ran, since both the null test and the
		/// flag must pass for a string.
		/// </summary>
		public bool SearchNameSpecified => SearchName != null && SearchNameHasVal;

		private bool AuctionTypeIDHasVal;
		public int _AuctionTypeID;

		/// <summary>
		/// Optional int at tag 10. An unassigned value reads as 0 through the getter, so
		/// AuctionTypeIDSpecified is the only way to tell a sent zero from an absent value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false)]
		public int AuctionTypeID
		{
			get => _AuctionTypeID;
			set { _AuctionTypeID = value; AuctionTypeIDHasVal = true; }
		}

		public bool AuctionTypeIDSpecified => AuctionTypeID != null && AuctionTypeIDHasVal;

		private bool StartCountHasVal;
		public int _StartCount;

		[global::ProtoBuf.ProtoMember(11, IsRequired = false)]
		public int StartCount
		{
			get => _StartCount;
			set { _StartCount = value; StartCountHasVal = true; }
		}

		/// <summary>
		/// The same distinction applies to StartCount: 0 from the getter may mean either sent or
		/// unset.
		/// </summary>
		public bool StartCountSpecified => StartCount != null && StartCountHasVal;

		private bool ItemTypeHasVal;
		public int _ItemType;

		[global::ProtoBuf.ProtoMember(12, IsRequired = false)]
		public int ItemType
		{
			get => _ItemType;
			set { _ItemType = value; ItemTypeHasVal = true; }
		}

		public bool ItemTypeSpecified => ItemType != null && ItemTypeHasVal;
	}

	[global::MessageAttribute((ushort)385)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_SearchAuctionItem_Ret
	{
		public GC_SearchAuctionItem_Ret(){}

		private bool TotalPageHasVal;
		public int _TotalPage;

		/// <summary>
		/// Tag 2, though declared first. protobuf-net matches members by tag number, not
		/// declaration order, so reordering lines is harmless but renumbering breaks reading of
		/// data encoded with the old tags.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int TotalPage
		{
			get => _TotalPage;
			set { _TotalPage = value; TotalPageHasVal = true; }
		}

		public bool TotalPageSpecified => TotalPage != null && TotalPageHasVal;

		private bool CurrentPageHasVal;
		public int _CurrentPage;

		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int CurrentPage
		{
			get => _CurrentPage;
			set { _CurrentPage = value; CurrentPageHasVal = true; }
		}

		public bool CurrentPageSpecified => CurrentPage != null && CurrentPageHasVal;

		/// <summary>
		/// Tag 1 although declared last in the class. The list starts empty, so a reply with no
		/// items still gives an empty list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDAuctionItem")]
		public List<SMDAuctionItem> AuctionList = new List<SMDAuctionItem>();
	}

	[global::MessageAttribute((ushort)386)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_GetAuctionItemPirce_Ask
	{
		public CG_GetAuctionItemPirce_Ask(){}

		private bool ItemIdHasVal;
		public int _ItemId;

		/// <summary>
		/// Request carrying only a required item id at tag 1. The class name is kept exactly as
		/// written, since other code refers to it by that spelling.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int ItemId
		{
			get => _ItemId;
			set { _ItemId = value; ItemIdHasVal = true; }
		}

		public bool ItemIdSpecified => ItemId != null && ItemIdHasVal;
	}

	[global::MessageAttribute((ushort)387)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_GetAuctionItemPrice_Ret
	{
		public GC_GetAuctionItemPrice_Ret(){}

		private bool PriceHasVal;
		public int _Price;

		/// <summary>
		/// Tag 2, with the list taking tag 1. This is the same numbering as
		/// GC_SearchAuctionItem_Ret, where the list is also tag 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Price
		{
			get => _Price;
			set { _Price = value; PriceHasVal = true; }
		}

		public bool PriceSpecified => Price != null && PriceHasVal;

		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDAuctionItem")]
		public List<SMDAuctionItem> AuctionList = new List<SMDAuctionItem>();
	}

	[global::MessageAttribute((ushort)388)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_AfterBuy
	{
		public GC_AfterBuy(){}

		private bool ResultHasVal;
		public int _Result;

		/// <summary>
		/// Required int at tag 1. Its meaning is decided by whoever reads the message, not by
		/// anything in this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Result
		{
			get => _Result;
			set { _Result = value; ResultHasVal = true; }
		}

		public bool ResultSpecified => Result != null && ResultHasVal;
	}

	[global::MessageAttribute((ushort)389)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_SelectStarSkyIndex_Ask
	{
		public CG_SelectStarSkyIndex_Ask(){}

		private bool IndexHasVal;
		public int _Index;

		/// <summary>
		/// Required index at tag 1. An assigned 0 still makes IndexSpecified true.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Index
		{
			get => _Index;
			set { _Index = value; IndexHasVal = true; }
		}

		public bool IndexSpecified => Index != null && IndexHasVal;
	}

	[global::MessageAttribute((ushort)390)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_SelectStarSkyIndex_Ret
	{
		public GC_SelectStarSkyIndex_Ret(){}

		private bool IndexHasVal;
		public int _Index;

		/// <summary>
		/// Mirrors the request layout: one required int at tag 1, under id 390 instead of 389.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Index
		{
			get => _Index;
			set { _Index = value; IndexHasVal = true; }
		}

		public bool IndexSpecified => Index != null && IndexHasVal;
	}

	[global::MessageAttribute((ushort)391)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_GetStarSoulIllusion
	{
		public GC_GetStarSoulIllusion(){}

		private bool StarSoulIllusionDataHasVal;
		/// <summary>
		/// A nested contract reference. Assigning through the public field leaves the flag false,
		/// so StarSoulIllusionDataSpecified stays false.
		/// </summary>
		public StarSoulIllusionUnit _StarSoulIllusionData;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public StarSoulIllusionUnit StarSoulIllusionData
		{
			get => _StarSoulIllusionData;
			set { _StarSoulIllusionData = value; StarSoulIllusionDataHasVal = true; }
		}

		/// <summary>
		/// For this reference member the result is false when the value is null, even after the
		/// setter ran. It is true only for a non-null object assigned through the property.
		/// </summary>
		public bool StarSoulIllusionDataSpecified => StarSoulIllusionData != null && StarSoulIllusionDataHasVal;
	}

	[global::MessageAttribute((ushort)392)]
	[global::ProtoBuf.ProtoContract()]
	public class TeamMemberInfo
	{
		/// <summary>
		/// Besides being a message with id 392, this type is the element type of
		/// GC_JoinTeam.TeamMemData. A change here alters both its standalone form and every list
		/// element.
		/// </summary>
		public TeamMemberInfo(){}

		private bool UserGuidHasVal;
		public long _UserGuid;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long UserGuid
		{
			get => _UserGuid;
			set { _UserGuid = value; UserGuidHasVal = true; }
		}

		public bool UserGuidSpecified => UserGuid != null && UserGuidHasVal;

		private bool UserNameHasVal;
		public string _UserName;

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public string UserName
		{
			// A required string. Assigning null through the setter raises the flag, but
			// UserNameSpecified still reports false.
			get => _UserName;
			set { _UserName = value; UserNameHasVal = true; }
		}

		public bool UserNameSpecified => UserName != null && UserNameHasVal;

		private bool LevelHasVal;
		public int _Level;

		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int Level
		{
			get => _Level;
			set { _Level = value; LevelHasVal = true; }
		}

		public bool LevelSpecified => Level != null && LevelHasVal;

		private bool MenPaiHasVal;
		public int _MenPai;

		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int MenPai
		{
			get => _MenPai;
			set { _MenPai = value; MenPaiHasVal = true; }
		}

		public bool MenPaiSpecified => MenPai != null && MenPaiHasVal;

		private bool VipLvlHasVal;
		public int _VipLvl;

		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int VipLvl
		{
			get => _VipLvl;
			set { _VipLvl = value; VipLvlHasVal = true; }
		}

		public bool VipLvlSpecified => VipLvl != null && VipLvlHasVal;

		private bool RealmHasVal;
		public int _Realm;

		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int Realm
		{
			get => _Realm;
			set { _Realm = value; RealmHasVal = true; }
		}

		public bool RealmSpecified => Realm != null && RealmHasVal;

		private bool SceneClassIdHasVal;
		public int _SceneClassId;

		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int SceneClassId
		{
			get => _SceneClassId;
			set { _SceneClassId = value; SceneClassIdHasVal = true; }
		}

		public bool SceneClassIdSpecified => SceneClassId != null && SceneClassIdHasVal;

		private bool SceneInstIdHasVal;
		public int _SceneInstId;

		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public int SceneInstId
		{
			get => _SceneInstId;
			set { _SceneInstId = value; SceneInstIdHasVal = true; }
		}

		public bool SceneInstIdSpecified => SceneInstId != null && SceneInstIdHasVal;

		private bool InTeamShipHasVal;
		public bool _InTeamShip;

		[global::ProtoBuf.ProtoMember(9, IsRequired = true)]
		public bool InTeamShip
		{
			get => _InTeamShip;
			set { _InTeamShip = value; InTeamShipHasVal = true; }
		}

		/// <summary>
		/// Required bool at tag 9, the last required member; tags 10 to 25 that follow are all
		/// optional.
		/// </summary>
		public bool InTeamShipSpecified => InTeamShip != null && InTeamShipHasVal;

		private bool OnLineHasVal;
		public bool _OnLine;

		[global::ProtoBuf.ProtoMember(10, IsRequired = false)]
		public bool OnLine
		{
			get => _OnLine;
			set { _OnLine = value; OnLineHasVal = true; }
		}

		/// <summary>
		/// OnLine is optional, and as a bool it is never null. OnLineSpecified is the only way to
		/// tell whether a false value was sent.
		/// </summary>
		public bool OnLineSpecified => OnLine != null && OnLineHasVal;

		private bool RequestTimeHasVal;
		public long _RequestTime;

		[global::ProtoBuf.ProtoMember(11, IsRequired = false)]
		public long RequestTime
		{
			get => _RequestTime;
			set { _RequestTime = value; RequestTimeHasVal = true; }
		}

		public bool RequestTimeSpecified => RequestTime != null && RequestTimeHasVal;

		private bool ModelIdHasVal;
		public int _ModelId;

		[global::ProtoBuf.ProtoMember(12, IsRequired = false)]
		public int ModelId
		{
			get => _ModelId;
			set { _ModelId = value; ModelIdHasVal = true; }
		}

		public bool ModelIdSpecified => ModelId != null && ModelIdHasVal;

		private bool WeaponIdHasVal;
		public int _WeaponId;

		[global::ProtoBuf.ProtoMember(13, IsRequired = false)]
		public int WeaponId
		{
			get => _WeaponId;
			set { _WeaponId = value; WeaponIdHasVal = true; }
		}

		public bool WeaponIdSpecified => WeaponId != null && WeaponIdHasVal;

		private bool CombatPowerHasVal;
		public long _CombatPower;

		[global::ProtoBuf.ProtoMember(14, IsRequired = false)]
		public long CombatPower
		{
			get => _CombatPower;
			set { _CombatPower = value; CombatPowerHasVal = true; }
		}

		public bool CombatPowerSpecified => CombatPower != null && CombatPowerHasVal;

		private bool FriendPointHasVal;
		public int _FriendPoint;

		[global::ProtoBuf.ProtoMember(15, IsRequired = false)]
		public int FriendPoint
		{
			get => _FriendPoint;
			set { _FriendPoint = value; FriendPointHasVal = true; }
		}

		public bool FriendPointSpecified => FriendPoint != null && FriendPointHasVal;

		private bool AvatarColorChangeHasVal;
		public bool _AvatarColorChange;

		/// <summary>
		/// Tag 17. Tag 16 is used by the AvatarColorInfo list declared at the end of the class, so
		/// the numbering is not sequential in source order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(17, IsRequired = false)]
		public bool AvatarColorChange
		{
			get => _AvatarColorChange;
			set { _AvatarColorChange = value; AvatarColorChangeHasVal = true; }
		}

		public bool AvatarColorChangeSpecified => AvatarColorChange != null && AvatarColorChangeHasVal;

		private bool GuildIdHasVal;
		public long _GuildId;

		[global::ProtoBuf.ProtoMember(18, IsRequired = false)]
		public long GuildId
		{
			get => _GuildId;
			set { _GuildId = value; GuildIdHasVal = true; }
		}

		public bool GuildIdSpecified => GuildId != null && GuildIdHasVal;

		private bool StarCountHasVal;
		public int _StarCount;

		[global::ProtoBuf.ProtoMember(19, IsRequired = false)]
		public int StarCount
		{
			get => _StarCount;
			set { _StarCount = value; StarCountHasVal = true; }
		}

		public bool StarCountSpecified => StarCount != null && StarCountHasVal;

		private bool WingIdHasVal;
		public int _WingId;

		[global::ProtoBuf.ProtoMember(20, IsRequired = false)]
		public int WingId
		{
			get => _WingId;
			set { _WingId = value; WingIdHasVal = true; }
		}

		public bool WingIdSpecified => WingId != null && WingIdHasVal;

		private bool KneadFaceFinalDataHasVal;
		/// <summary>
		/// Nested contract at tag 21. Writing the public field skips the flag just as with scalar
		/// members.
		/// </summary>
		public SMDKneadFaceFinalData _KneadFaceFinalData;

		[global::ProtoBuf.ProtoMember(21, IsRequired = false)]
		public SMDKneadFaceFinalData KneadFaceFinalData
		{
			get => _KneadFaceFinalData;
			set { _KneadFaceFinalData = value; KneadFaceFinalDataHasVal = true; }
		}

		/// <summary>
		/// False for a null value even after the setter ran, since both tests must pass for this
		/// reference type.
		/// </summary>
		public bool KneadFaceFinalDataSpecified => KneadFaceFinalData != null && KneadFaceFinalDataHasVal;

		private bool HairIdHasVal;
		public int _HairId;

		[global::ProtoBuf.ProtoMember(22, IsRequired = false)]
		public int HairId
		{
			get => _HairId;
			set { _HairId = value; HairIdHasVal = true; }
		}

		public bool HairIdSpecified => HairId != null && HairIdHasVal;

		private bool SexHasVal;
		public int _Sex;

		[global::ProtoBuf.ProtoMember(23, IsRequired = false)]
		public int Sex
		{
			get => _Sex;
			set { _Sex = value; SexHasVal = true; }
		}

		public bool SexSpecified => Sex != null && SexHasVal;

		private bool IsRobotHasVal;
		public bool _IsRobot;

		[global::ProtoBuf.ProtoMember(24, IsRequired = false)]
		public bool IsRobot
		{
			get => _IsRobot;
			set { _IsRobot = value; IsRobotHasVal = true; }
		}

		public bool IsRobotSpecified => IsRobot != null && IsRobotHasVal;

		private bool QQDataHasVal;
		/// <summary>
		/// Nested contract at optional tag 25, the highest tag in this class. A new member needs a
		/// number above 25 or an unused one.
		/// </summary>
		public SMDQQGameData _QQData;

		[global::ProtoBuf.ProtoMember(25, IsRequired = false)]
		public SMDQQGameData QQData
		{
			get => _QQData;
			set { _QQData = value; QQDataHasVal = true; }
		}

		/// <summary>
		/// Like KneadFaceFinalDataSpecified, this needs a non-null value assigned through the
		/// property.
		/// </summary>
		public bool QQDataSpecified => QQData != null && QQDataHasVal;

		/// <summary>
		/// Tag 16, declared last. The list field and its element type share the name
		/// AvatarColorInfo, so inside this class that name means the field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, TypeName = "Shark.AvatarColorInfo")]
		public List<AvatarColorInfo> AvatarColorInfo = new List<AvatarColorInfo>();
	}

	[global::MessageAttribute((ushort)393)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_BuildTeam_Ask
	{
		public CG_BuildTeam_Ask(){}

		private bool TargetIdHasVal;
		public int _TargetId;

		/// <summary>
		/// Marked not required, unlike the team id fields in GC_JoinTeam. A request may therefore
		/// omit it, and TargetIdSpecified then stays false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int TargetId
		{
			get => _TargetId;
			set { _TargetId = value; TargetIdHasVal = true; }
		}

		public bool TargetIdSpecified => TargetId != null && TargetIdHasVal;
	}

	[global::MessageAttribute((ushort)394)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_JoinTeam
	{
		public GC_JoinTeam(){}

		private bool TeamIdHasVal;
		public int _TeamId;

		/// <summary>
		/// Tags 1 to 7 are required here and tag 9 is optional. Tag 8 is the member list declared
		/// between tags 5 and 6.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int TeamId
		{
			get => _TeamId;
			set { _TeamId = value; TeamIdHasVal = true; }
		}

		public bool TeamIdSpecified => TeamId != null && TeamIdHasVal;

		private bool LeaderGuidHasVal;
		public long _LeaderGuid;

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public long LeaderGuid
		{
			get => _LeaderGuid;
			set { _LeaderGuid = value; LeaderGuidHasVal = true; }
		}

		public bool LeaderGuidSpecified => LeaderGuid != null && LeaderGuidHasVal;

		private bool TargetIdHasVal;
		public int _TargetId;

		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int TargetId
		{
			get => _TargetId;
			set { _TargetId = value; TargetIdHasVal = true; }
		}

		public bool TargetIdSpecified => TargetId != null && TargetIdHasVal;

		private bool MinLimitHasVal;
		public int _MinLimit;

		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int MinLimit
		{
			get => _MinLimit;
			set { _MinLimit = value; MinLimitHasVal = true; }
		}

		public bool MinLimitSpecified => MinLimit != null && MinLimitHasVal;

		private bool MaxLimitHasVal;
		public int _MaxLimit;

		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int MaxLimit
		{
			get => _MaxLimit;
			set { _MaxLimit = value; MaxLimitHasVal = true; }
		}

		public bool MaxLimitSpecified => MaxLimit != null && MaxLimitHasVal;

		/// <summary>
		/// Tag 8 although declared between MaxLimit and AutoMatch. Each element is a full
		/// TeamMemberInfo, and the list starts empty per object.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, TypeName = "Shark.TeamMemberInfo")]
		public List<TeamMemberInfo> TeamMemData = new List<TeamMemberInfo>();

		private bool AutoMatchHasVal;
		public bool _AutoMatch;

		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public bool AutoMatch
		{
			get => _AutoMatch;
			set { _AutoMatch = value; AutoMatchHasVal = true; }
		}

		/// <summary>
		/// The bool is never null, so this depends on the flag alone. A decoded AutoMatch of false
		/// still reports true because the setter ran.
		/// </summary>
		public bool AutoMatchSpecified => AutoMatch != null && AutoMatchHasVal;

		private bool TeamShipIdHasVal;
		public int _TeamShipId;

		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int TeamShipId
		{
			get => _TeamShipId;
			set { _TeamShipId = value; TeamShipIdHasVal = true; }
		}

		public bool TeamShipIdSpecified => TeamShipId != null && TeamShipIdHasVal;

		private bool MoveSpeedHasVal;
		/// <summary>
		/// A float at optional tag 9. The backing field is public, so direct writes skip the
		/// MoveSpeed flag.
		/// </summary>
		public float _MoveSpeed;

		[global::ProtoBuf.ProtoMember(9, IsRequired = false)]
		public float MoveSpeed
		{
			get => _MoveSpeed;
			set { _MoveSpeed = value; MoveSpeedHasVal = true; }
		}

		/// <summary>
		/// The null test always holds for a float, so only the flag decides. MoveSpeed = 0f, or any
		/// value set through the property, makes this true.
		/// </summary>
		public bool MoveSpeedSpecified => MoveSpeed != null && MoveSpeedHasVal;
	}

#endregion
}
