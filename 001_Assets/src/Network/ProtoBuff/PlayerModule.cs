/*
 * Declares protobuf-net message contracts in the Shark namespace, each a plain data holder with no
 * behaviour beyond storing values. Each class carries a MessageAttribute with its own ushort value
 * (2005 through 2021 in declaration order) and a ProtoContract, and each serialized member carries
 * a ProtoMember tag that fixes its position on the wire. Scalar members all take one shape: a
 * public backing field, a property whose setter also raises a private has-value flag, and a
 * read-only Specified property that reports that flag. Repeated members are List fields created
 * empty at construction. Some contracts nest others, such as SMDTeZhiData holding SMDTeZhiItem and
 * SMDTeZhiStrengthenData lists.
 */
using System;
using System.Collections.Generic;

namespace Shark
{
	/// <summary>
	/// Bundles the TeZhi point count with three nested lists; the bag and equip lists share the
	/// SMDTeZhiItem contract, so one item shape serves both.
	/// </summary>
	[global::MessageAttribute((ushort)2005)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDTeZhiData 
	{
	
		/// <summary>
		/// Starts false and is raised only by the TeZhiPoint setter; nothing here ever lowers it
		/// again, so once set the member stays marked as present for the life of the instance.
		/// </summary>
		private bool _TeZhiPointHasVal;
		/// <summary>
		/// Public, so code can write it directly, but such a write leaves the has-value flag
		/// untouched and TeZhiPointSpecified keeps reporting false.
		/// </summary>
		public int _TeZhiPoint;
	/// <summary>
	/// Tag 4 is declared ahead of tags 1 to 3; protobuf encodes by tag number, not declaration
	/// order, so reordering members in the source is harmless while renumbering a tag changes the
	/// wire format.
	/// </summary>
	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int TeZhiPoint
		{
			get
			{
				return _TeZhiPoint;
			}
			// Any assignment marks the value present, including 0: setting TeZhiPoint = 0 leaves
			// the stored value the same as in a fresh instance yet flips TeZhiPointSpecified from
			// false to true.
			set
			{
				_TeZhiPoint = value;
				_TeZhiPointHasVal = true;
			}
		}
		/// <summary>
		/// Follows the protobuf-net Specified naming pattern for reporting whether a member holds a
		/// value; it returns true only after the setter has run at least once.
		/// </summary>
		public bool TeZhiPointSpecified
		{
			get
			{
				return TeZhiPoint != null && _TeZhiPointHasVal;
			}
		}
	
	   	/// <summary>
	   	/// Created empty with the instance, so readers can iterate without a null check until some
	   	/// code assigns null; the three lists are independent and nothing ties their lengths
	   	/// together.
	   	/// </summary>
	   	[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDTeZhiItem")]
	   public List<global::Shark.SMDTeZhiItem> TeZhiBagList = new List<global::Shark.SMDTeZhiItem>();
	
	   	[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDTeZhiItem")]
	   public List<global::Shark.SMDTeZhiItem> TeZhiEquipList = new List<global::Shark.SMDTeZhiItem>();
	
	   	[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDTeZhiStrengthenData")]
	   public List<global::Shark.SMDTeZhiStrengthenData> StrengthenData = new List<global::Shark.SMDTeZhiStrengthenData>();
	
	}
	/// <summary>
	/// Pairs a Component value with a Level; SMDTeZhiData keeps these in its StrengthenData list,
	/// and nothing here stops two entries from sharing a Component.
	/// </summary>
	[global::MessageAttribute((ushort)2006)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDTeZhiStrengthenData 
	{
	
		private bool _ComponentHasVal;
		public int _Component;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Component
		{
			get
			{
				return _Component;
			}
			set
			{
				_Component = value;
				_ComponentHasVal = true;
			}
		}
		public bool ComponentSpecified
		{
			get
			{
				return Component != null && _ComponentHasVal;
			}
		}
	
		private bool _LevelHasVal;
		public int _Level;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Level
		{
			get
			{
				return _Level;
			}
			set
			{
				_Level = value;
				_LevelHasVal = true;
			}
		}
		public bool LevelSpecified
		{
			get
			{
				return Level != null && _LevelHasVal;
			}
		}
	
	}
	/// <summary>
	/// One entry of the TeZhi bag or equip list, combining an int Id, a 64-bit Guid and a bind
	/// flag, all tagged as required.
	/// </summary>
	[global::MessageAttribute((ushort)2007)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDTeZhiItem 
	{
	
		private bool _IdHasVal;
		public int _Id;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get
			{
				return _Id;
			}
			set
			{
				_Id = value;
				_IdHasVal = true;
			}
		}
		public bool IdSpecified
		{
			get
			{
				return Id != null && _IdHasVal;
			}
		}
	
		private bool _GuidHasVal;
		public long _Guid;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public long Guid
		{
			get
			{
				return _Guid;
			}
			set
			{
				_Guid = value;
				_GuidHasVal = true;
			}
		}
		public bool GuidSpecified
		{
			get
			{
				return Guid != null && _GuidHasVal;
			}
		}
	
		/// <summary>
		/// For this bool the flag matters: an item explicitly set to IsBind = false reports
		/// IsBindSpecified true, while a fresh item reads false with IsBindSpecified false, so the
		/// two cases stay distinguishable.
		/// </summary>
		private bool _IsBindHasVal;
		public bool _IsBind;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public bool IsBind
		{
			get
			{
				return _IsBind;
			}
			set
			{
				_IsBind = value;
				_IsBindHasVal = true;
			}
		}
		public bool IsBindSpecified
		{
			get
			{
				return IsBind != null && _IsBindHasVal;
			}
		}
	
	}
	/// <summary>
	/// Holds a 64-bit PlayerGuid with an int Rank; both are required members under tags 1 and 2.
	/// </summary>
	[global::MessageAttribute((ushort)2008)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDChiJiRankData 
	{
	
		private bool _PlayerGuidHasVal;
		public long _PlayerGuid;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long PlayerGuid
		{
			get
			{
				return _PlayerGuid;
			}
			set
			{
				_PlayerGuid = value;
				_PlayerGuidHasVal = true;
			}
		}
		public bool PlayerGuidSpecified
		{
			get
			{
				return PlayerGuid != null && _PlayerGuidHasVal;
			}
		}
	
		private bool _RankHasVal;
		public int _Rank;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Rank
		{
			get
			{
				return _Rank;
			}
			set
			{
				_Rank = value;
				_RankHasVal = true;
			}
		}
		public bool RankSpecified
		{
			get
			{
				return Rank != null && _RankHasVal;
			}
		}
	
	}
	/// <summary>
	/// Five required int members, tags 1 to 5 in declaration order; every getter returns 0 until
	/// its setter runs, so a fresh instance reads the same as one holding zeros except through the
	/// Specified properties.
	/// </summary>
	[global::MessageAttribute((ushort)2009)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDLotteryGrnt 
	{
	
		private bool _MutexIdHasVal;
		public int _MutexId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int MutexId
		{
			get
			{
				return _MutexId;
			}
			set
			{
				_MutexId = value;
				_MutexIdHasVal = true;
			}
		}
		public bool MutexIdSpecified
		{
			get
			{
				return MutexId != null && _MutexIdHasVal;
			}
		}
	
		private bool _TriggerItemIdHasVal;
		public int _TriggerItemId;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int TriggerItemId
		{
			get
			{
				return _TriggerItemId;
			}
			set
			{
				_TriggerItemId = value;
				_TriggerItemIdHasVal = true;
			}
		}
		public bool TriggerItemIdSpecified
		{
			get
			{
				return TriggerItemId != null && _TriggerItemIdHasVal;
			}
		}
	
		private bool _RecordDateHasVal;
		public int _RecordDate;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int RecordDate
		{
			get
			{
				return _RecordDate;
			}
			set
			{
				_RecordDate = value;
				_RecordDateHasVal = true;
			}
		}
		public bool RecordDateSpecified
		{
			get
			{
				return RecordDate != null && _RecordDateHasVal;
			}
		}
	
		private bool _CurCountHasVal;
		public int _CurCount;
	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int CurCount
		{
			get
			{
				return _CurCount;
			}
			set
			{
				_CurCount = value;
				_CurCountHasVal = true;
			}
		}
		public bool CurCountSpecified
		{
			get
			{
				return CurCount != null && _CurCountHasVal;
			}
		}
	
		private bool _DropBoxIdHasVal;
		public int _DropBoxId;
	[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int DropBoxId
		{
			get
			{
				return _DropBoxId;
			}
			set
			{
				_DropBoxId = value;
				_DropBoxIdHasVal = true;
			}
		}
		public bool DropBoxIdSpecified
		{
			get
			{
				return DropBoxId != null && _DropBoxIdHasVal;
			}
		}
	
	}
	/// <summary>
	/// Three required ints; IdDropBox is a separate member from the DropBoxId in SMDLotteryGrnt,
	/// and nothing in these classes links the two.
	/// </summary>
	[global::MessageAttribute((ushort)2010)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDDropBoxRefix 
	{
	
		private bool _IdDropBoxHasVal;
		public int _IdDropBox;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int IdDropBox
		{
			get
			{
				return _IdDropBox;
			}
			set
			{
				_IdDropBox = value;
				_IdDropBoxHasVal = true;
			}
		}
		public bool IdDropBoxSpecified
		{
			get
			{
				return IdDropBox != null && _IdDropBoxHasVal;
			}
		}
	
		private bool _CurCountHasVal;
		public int _CurCount;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int CurCount
		{
			get
			{
				return _CurCount;
			}
			set
			{
				_CurCount = value;
				_CurCountHasVal = true;
			}
		}
		public bool CurCountSpecified
		{
			get
			{
				return CurCount != null && _CurCountHasVal;
			}
		}
	
		private bool _RecordDateHasVal;
		public int _RecordDate;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int RecordDate
		{
			get
			{
				return _RecordDate;
			}
			set
			{
				_RecordDate = value;
				_RecordDateHasVal = true;
			}
		}
		public bool RecordDateSpecified
		{
			get
			{
				return RecordDate != null && _RecordDateHasVal;
			}
		}
	
	}
	/// <summary>
	/// Carries only a list of ints under tag 1; an empty list is the state of a fresh instance.
	/// </summary>
	[global::MessageAttribute((ushort)2011)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDEmotionData 
	{
	
	   	[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
	   public List<int> EmotionList = new List<int>();
	
	}
	/// <summary>
	/// Mixes three lists of nested mesh contracts with optional int members and a trailing int
	/// list; the vertex, normal and bone-weight lists are separate and nothing here keeps their
	/// counts equal.
	/// </summary>
	[global::MessageAttribute((ushort)2012)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDKneadFaceFinalData 
	{
	
	   	[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDKneadFaceMeshVector")]
	   public List<global::Shark.SMDKneadFaceMeshVector> MeshVertices = new List<global::Shark.SMDKneadFaceMeshVector>();
	
	   	[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDKneadFaceMeshVector")]
	   public List<global::Shark.SMDKneadFaceMeshVector> MeshNormals = new List<global::Shark.SMDKneadFaceMeshVector>();
	
	   	[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDKneadFaceMeshBoneWeight")]
	   public List<global::Shark.SMDKneadFaceMeshBoneWeight> MeshBoneWeights = new List<global::Shark.SMDKneadFaceMeshBoneWeight>();
	
		/// <summary>
		/// From here to tag 10 the scalars are optional (IsRequired = false), unlike the required
		/// members of the mesh contracts listed above; each still reports presence through its own
		/// Specified property.
		/// </summary>
		private bool _EyeBrowIdHasVal;
		public int _EyeBrowId;
	[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public int EyeBrowId
		{
			get
			{
				return _EyeBrowId;
			}
			set
			{
				_EyeBrowId = value;
				_EyeBrowIdHasVal = true;
			}
		}
		public bool EyeBrowIdSpecified
		{
			get
			{
				return EyeBrowId != null && _EyeBrowIdHasVal;
			}
		}
	
		private bool _TattoIdHasVal;
		public int _TattoId;
	[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public int TattoId
		{
			get
			{
				return _TattoId;
			}
			set
			{
				_TattoId = value;
				_TattoIdHasVal = true;
			}
		}
		public bool TattoIdSpecified
		{
			get
			{
				return TattoId != null && _TattoIdHasVal;
			}
		}
	
		private bool _PupilColorHasVal;
		public int _PupilColor;
	[global::ProtoBuf.ProtoMember(6, IsRequired = false)]
		public int PupilColor
		{
			get
			{
				return _PupilColor;
			}
			set
			{
				_PupilColor = value;
				_PupilColorHasVal = true;
			}
		}
		public bool PupilColorSpecified
		{
			get
			{
				return PupilColor != null && _PupilColorHasVal;
			}
		}
	
		private bool _LipIdHasVal;
		public int _LipId;
	[global::ProtoBuf.ProtoMember(7, IsRequired = false)]
		public int LipId
		{
			get
			{
				return _LipId;
			}
			set
			{
				_LipId = value;
				_LipIdHasVal = true;
			}
		}
		public bool LipIdSpecified
		{
			get
			{
				return LipId != null && _LipIdHasVal;
			}
		}
	
		private bool _HairIdHasVal;
		public int _HairId;
	[global::ProtoBuf.ProtoMember(8, IsRequired = false)]
		public int HairId
		{
			get
			{
				return _HairId;
			}
			set
			{
				_HairId = value;
				_HairIdHasVal = true;
			}
		}
		public bool HairIdSpecified
		{
			get
			{
				return HairId != null && _HairIdHasVal;
			}
		}
	
		private bool _EyeIdHasVal;
		public int _EyeId;
	[global::ProtoBuf.ProtoMember(9, IsRequired = false)]
		public int EyeId
		{
			get
			{
				return _EyeId;
			}
			set
			{
				_EyeId = value;
				_EyeIdHasVal = true;
			}
		}
		public bool EyeIdSpecified
		{
			get
			{
				return EyeId != null && _EyeIdHasVal;
			}
		}
	
		private bool _FacePrefabIdHasVal;
		public int _FacePrefabId;
	[global::ProtoBuf.ProtoMember(10, IsRequired = false)]
		public int FacePrefabId
		{
			get
			{
				return _FacePrefabId;
			}
			set
			{
				_FacePrefabId = value;
				_FacePrefabIdHasVal = true;
			}
		}
		public bool FacePrefabIdSpecified
		{
			get
			{
				return FacePrefabId != null && _FacePrefabIdHasVal;
			}
		}
	
	   	/// <summary>
	   	/// Tag 11, the highest in this contract, follows the scalar members; a fresh instance holds
	   	/// an empty list.
	   	/// </summary>
	   	[global::ProtoBuf.ProtoMember(11, TypeName = "Shark.int")]
	   public List<int> FaceParam = new List<int>();
	
	}
	/// <summary>
	/// Three required float components under tags 1 to 3; it is the element type of both
	/// MeshVertices and MeshNormals in SMDKneadFaceFinalData.
	/// </summary>
	[global::MessageAttribute((ushort)2013)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDKneadFaceMeshVector 
	{
	
		private bool _xHasVal;
		public float _x;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public float x
		{
			get
			{
				return _x;
			}
			set
			{
				_x = value;
				_xHasVal = true;
			}
		}
		public bool xSpecified
		{
			get
			{
				return x != null && _xHasVal;
			}
		}
	
		private bool _yHasVal;
		public float _y;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public float y
		{
			get
			{
				return _y;
			}
			set
			{
				_y = value;
				_yHasVal = true;
			}
		}
		public bool ySpecified
		{
			get
			{
				return y != null && _yHasVal;
			}
		}
	
		private bool _zHasVal;
		public float _z;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public float z
		{
			get
			{
				return _z;
			}
			set
			{
				_z = value;
				_zHasVal = true;
			}
		}
		public bool zSpecified
		{
			get
			{
				return z != null && _zHasVal;
			}
		}
	
	}
	/// <summary>
	/// Four float weights under tags 1 to 4 followed by four int bone indices under tags 5 to 8;
	/// nothing here checks the weights' sum or the indices' range.
	/// </summary>
	[global::MessageAttribute((ushort)2014)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDKneadFaceMeshBoneWeight 
	{
	
		private bool _Weight0HasVal;
		public float _Weight0;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public float Weight0
		{
			get
			{
				return _Weight0;
			}
			set
			{
				_Weight0 = value;
				_Weight0HasVal = true;
			}
		}
		public bool Weight0Specified
		{
			get
			{
				return Weight0 != null && _Weight0HasVal;
			}
		}
	
		private bool _Weight1HasVal;
		public float _Weight1;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public float Weight1
		{
			get
			{
				return _Weight1;
			}
			set
			{
				_Weight1 = value;
				_Weight1HasVal = true;
			}
		}
		public bool Weight1Specified
		{
			get
			{
				return Weight1 != null && _Weight1HasVal;
			}
		}
	
		private bool _Weight2HasVal;
		public float _Weight2;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public float Weight2
		{
			get
			{
				return _Weight2;
			}
			set
			{
				_Weight2 = value;
				_Weight2HasVal = true;
			}
		}
		public bool Weight2Specified
		{
			get
			{
				return Weight2 != null && _Weight2HasVal;
			}
		}
	
		private bool _Weight3HasVal;
		public float _Weight3;
	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public float Weight3
		{
			get
			{
				return _Weight3;
			}
			set
			{
				_Weight3 = value;
				_Weight3HasVal = true;
			}
		}
		public bool Weight3Specified
		{
			get
			{
				return Weight3 != null && _Weight3HasVal;
			}
		}
	
		private bool _BoneIndex0HasVal;
		public int _BoneIndex0;
	[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int BoneIndex0
		{
			get
			{
				return _BoneIndex0;
			}
			set
			{
				_BoneIndex0 = value;
				_BoneIndex0HasVal = true;
			}
		}
		public bool BoneIndex0Specified
		{
			get
			{
				return BoneIndex0 != null && _BoneIndex0HasVal;
			}
		}
	
		private bool _BoneIndex1HasVal;
		public int _BoneIndex1;
	[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int BoneIndex1
		{
			get
			{
				return _BoneIndex1;
			}
			set
			{
				_BoneIndex1 = value;
				_BoneIndex1HasVal = true;
			}
		}
		public bool BoneIndex1Specified
		{
			get
			{
				return BoneIndex1 != null && _BoneIndex1HasVal;
			}
		}
	
		private bool _BoneIndex2HasVal;
		public int _BoneIndex2;
	[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int BoneIndex2
		{
			get
			{
				return _BoneIndex2;
			}
			set
			{
				_BoneIndex2 = value;
				_BoneIndex2HasVal = true;
			}
		}
		public bool BoneIndex2Specified
		{
			get
			{
				return BoneIndex2 != null && _BoneIndex2HasVal;
			}
		}
	
		private bool _BoneIndex3HasVal;
		public int _BoneIndex3;
	[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public int BoneIndex3
		{
			get
			{
				return _BoneIndex3;
			}
			set
			{
				_BoneIndex3 = value;
				_BoneIndex3HasVal = true;
			}
		}
		public bool BoneIndex3Specified
		{
			get
			{
				return BoneIndex3 != null && _BoneIndex3HasVal;
			}
		}
	
	}
	/// <summary>
	/// Pairs an Id with a BuyCount, both required ints; nothing here bounds BuyCount, so negative
	/// or large values pass through unchanged.
	/// </summary>
	[global::MessageAttribute((ushort)2015)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDZheKouShangDianUnit 
	{
	
		private bool _IdHasVal;
		public int _Id;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get
			{
				return _Id;
			}
			set
			{
				_Id = value;
				_IdHasVal = true;
			}
		}
		public bool IdSpecified
		{
			get
			{
				return Id != null && _IdHasVal;
			}
		}
	
		private bool _BuyCountHasVal;
		public int _BuyCount;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int BuyCount
		{
			get
			{
				return _BuyCount;
			}
			set
			{
				_BuyCount = value;
				_BuyCountHasVal = true;
			}
		}
		public bool BuyCountSpecified
		{
			get
			{
				return BuyCount != null && _BuyCountHasVal;
			}
		}
	
	}
	/// <summary>
	/// CompleteFlag, OpenTime and EndTime are independent lists under tags 1 to 3; nothing in the
	/// class keeps their lengths matched, so readers indexing them together must check each Count.
	/// </summary>
	[global::MessageAttribute((ushort)2016)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDPuzzleData 
	{
	
	   	[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
	   public List<int> CompleteFlag = new List<int>();
	
	   	[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
	   public List<long> OpenTime = new List<long>();
	
	   	[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.long")]
	   public List<long> EndTime = new List<long>();
	
		/// <summary>
		/// JoinRew and Days are optional, so their Specified properties tell an assigned 0 apart
		/// from a value that was never assigned.
		/// </summary>
		private bool _JoinRewHasVal;
		public int _JoinRew;
	[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public int JoinRew
		{
			get
			{
				return _JoinRew;
			}
			set
			{
				_JoinRew = value;
				_JoinRewHasVal = true;
			}
		}
		public bool JoinRewSpecified
		{
			get
			{
				return JoinRew != null && _JoinRewHasVal;
			}
		}
	
		private bool _DaysHasVal;
		public int _Days;
	[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public int Days
		{
			get
			{
				return _Days;
			}
			set
			{
				_Days = value;
				_DaysHasVal = true;
			}
		}
		public bool DaysSpecified
		{
			get
			{
				return Days != null && _DaysHasVal;
			}
		}
	
	}
	/// <summary>
	/// Every scalar member here is optional; the contract mixes int counters with the long members
	/// OpenTime, witTime, EndTime and SumExp.
	/// </summary>
	[global::MessageAttribute((ushort)2017)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDWitCompeteData 
	{
	
		private bool _ReplyTrueCountHasVal;
		public int _ReplyTrueCount;
	[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int ReplyTrueCount
		{
			get
			{
				return _ReplyTrueCount;
			}
			set
			{
				_ReplyTrueCount = value;
				_ReplyTrueCountHasVal = true;
			}
		}
		public bool ReplyTrueCountSpecified
		{
			get
			{
				return ReplyTrueCount != null && _ReplyTrueCountHasVal;
			}
		}
	
		private bool _ReplyFalseCountHasVal;
		public int _ReplyFalseCount;
	[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int ReplyFalseCount
		{
			get
			{
				return _ReplyFalseCount;
			}
			set
			{
				_ReplyFalseCount = value;
				_ReplyFalseCountHasVal = true;
			}
		}
		public bool ReplyFalseCountSpecified
		{
			get
			{
				return ReplyFalseCount != null && _ReplyFalseCountHasVal;
			}
		}
	
		private bool _OpenTimeHasVal;
		public long _OpenTime;
	[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public long OpenTime
		{
			get
			{
				return _OpenTime;
			}
			set
			{
				_OpenTime = value;
				_OpenTimeHasVal = true;
			}
		}
		public bool OpenTimeSpecified
		{
			get
			{
				return OpenTime != null && _OpenTimeHasVal;
			}
		}
	
		private bool _ContinuousCountHasVal;
		public int _ContinuousCount;
	[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public int ContinuousCount
		{
			get
			{
				return _ContinuousCount;
			}
			set
			{
				_ContinuousCount = value;
				_ContinuousCountHasVal = true;
			}
		}
		public bool ContinuousCountSpecified
		{
			get
			{
				return ContinuousCount != null && _ContinuousCountHasVal;
			}
		}
	
	   	/// <summary>
	   	/// Declared between tags 4 and 5 but numbered 6; the wire layout follows the tag numbers,
	   	/// so moving this field in the source changes nothing, while changing the number would.
	   	/// </summary>
	   	[global::ProtoBuf.ProtoMember(6, TypeName = "Shark.int")]
	   public List<int> replyList = new List<int>();
	
		private bool _DaysHasVal;
		public int _Days;
	[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public int Days
		{
			get
			{
				return _Days;
			}
			set
			{
				_Days = value;
				_DaysHasVal = true;
			}
		}
		public bool DaysSpecified
		{
			get
			{
				return Days != null && _DaysHasVal;
			}
		}
	
		/// <summary>
		/// The encoding depends on tag 7, not on the name, so renaming this property keeps the wire
		/// format, but any code that reads witTime by name would need updating.
		/// </summary>
		private bool _witTimeHasVal;
		public long _witTime;
	[global::ProtoBuf.ProtoMember(7, IsRequired = false)]
		public long witTime
		{
			get
			{
				return _witTime;
			}
			set
			{
				_witTime = value;
				_witTimeHasVal = true;
			}
		}
		public bool witTimeSpecified
		{
			get
			{
				return witTime != null && _witTimeHasVal;
			}
		}
	
		private bool _ValueHasVal;
		public int _Value;
	[global::ProtoBuf.ProtoMember(8, IsRequired = false)]
		public int Value
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
				_ValueHasVal = true;
			}
		}
		public bool ValueSpecified
		{
			get
			{
				return Value != null && _ValueHasVal;
			}
		}
	
		private bool _EndTimeHasVal;
		public long _EndTime;
	[global::ProtoBuf.ProtoMember(9, IsRequired = false)]
		public long EndTime
		{
			get
			{
				return _EndTime;
			}
			set
			{
				_EndTime = value;
				_EndTimeHasVal = true;
			}
		}
		public bool EndTimeSpecified
		{
			get
			{
				return EndTime != null && _EndTimeHasVal;
			}
		}
	
		private bool _SumExpHasVal;
		public long _SumExp;
	[global::ProtoBuf.ProtoMember(10, IsRequired = false)]
		public long SumExp
		{
			get
			{
				return _SumExp;
			}
			set
			{
				_SumExp = value;
				_SumExpHasVal = true;
			}
		}
		public bool SumExpSpecified
		{
			get
			{
				return SumExp != null && _SumExpHasVal;
			}
		}
	
	}
	/// <summary>
	/// Pairs optional SectionId and MovStatu with a RewList of ints and one required bool,
	/// FirstMov.
	/// </summary>
	[global::MessageAttribute((ushort)2018)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDInheritData 
	{
	
		private bool _SectionIdHasVal;
		public int _SectionId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int SectionId
		{
			get
			{
				return _SectionId;
			}
			set
			{
				_SectionId = value;
				_SectionIdHasVal = true;
			}
		}
		public bool SectionIdSpecified
		{
			get
			{
				return SectionId != null && _SectionIdHasVal;
			}
		}
	
	   	[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
	   public List<int> RewList = new List<int>();
	
		private bool _MovStatuHasVal;
		public int _MovStatu;
	[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public int MovStatu
		{
			get
			{
				return _MovStatu;
			}
			set
			{
				_MovStatu = value;
				_MovStatuHasVal = true;
			}
		}
		public bool MovStatuSpecified
		{
			get
			{
				return MovStatu != null && _MovStatuHasVal;
			}
		}
	
		/// <summary>
		/// The only required member of this contract; as with the other bool members,
		/// FirstMovSpecified separates an explicit false from an unset one.
		/// </summary>
		private bool _FirstMovHasVal;
		public bool _FirstMov;
	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public bool FirstMov
		{
			get
			{
				return _FirstMov;
			}
			set
			{
				_FirstMov = value;
				_FirstMovHasVal = true;
			}
		}
		public bool FirstMovSpecified
		{
			get
			{
				return FirstMov != null && _FirstMovHasVal;
			}
		}
	
	}
	/// <summary>
	/// Required SeasonId and Rank, both ints, under tags 1 and 2.
	/// </summary>
	[global::MessageAttribute((ushort)2019)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDShenDianRankData 
	{
	
		private bool _SeasonIdHasVal;
		public int _SeasonId;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int SeasonId
		{
			get
			{
				return _SeasonId;
			}
			set
			{
				_SeasonId = value;
				_SeasonIdHasVal = true;
			}
		}
		public bool SeasonIdSpecified
		{
			get
			{
				return SeasonId != null && _SeasonIdHasVal;
			}
		}
	
		private bool _RankHasVal;
		public int _Rank;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Rank
		{
			get
			{
				return _Rank;
			}
			set
			{
				_Rank = value;
				_RankHasVal = true;
			}
		}
		public bool RankSpecified
		{
			get
			{
				return Rank != null && _RankHasVal;
			}
		}
	
	}
	/// <summary>
	/// Repeats the first three lists of SMDPuzzleData under the same tags, plus a KnifeCount list;
	/// the two classes are distinct types and share no code.
	/// </summary>
	[global::MessageAttribute((ushort)2020)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDPeelFruitsData 
	{
	
	   	[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
	   public List<int> CompleteFlag = new List<int>();
	
	   	[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
	   public List<long> OpenTime = new List<long>();
	
	   	[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.long")]
	   public List<long> EndTime = new List<long>();
	
		/// <summary>
		/// Tag 5 is declared before the tag 4 list below; encoding follows the numbers, not this
		/// order.
		/// </summary>
		private bool _JoinRewHasVal;
		public int _JoinRew;
	[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public int JoinRew
		{
			get
			{
				return _JoinRew;
			}
			set
			{
				_JoinRew = value;
				_JoinRewHasVal = true;
			}
		}
		public bool JoinRewSpecified
		{
			get
			{
				return JoinRew != null && _JoinRewHasVal;
			}
		}
	
	   	[global::ProtoBuf.ProtoMember(4, TypeName = "Shark.int")]
	   public List<int> KnifeCount = new List<int>();
	
	}
	/// <summary>
	/// Two optional ints; a fresh instance reads 0 for both with both Specified properties false.
	/// </summary>
	[global::MessageAttribute((ushort)2021)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDFirstRechargeData 
	{
	
		private bool _RMBIDHasVal;
		public int _RMBID;
	[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int RMBID
		{
			get
			{
				return _RMBID;
			}
			set
			{
				_RMBID = value;
				_RMBIDHasVal = true;
			}
		}
		public bool RMBIDSpecified
		{
			get
			{
				return RMBID != null && _RMBIDHasVal;
			}
		}
	
		private bool _RechargeCountHasVal;
		public int _RechargeCount;
	[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int RechargeCount
		{
			get
			{
				return _RechargeCount;
			}
			set
			{
				_RechargeCount = value;
				_RechargeCountHasVal = true;
			}
		}
		public bool RechargeCountSpecified
		{
			get
			{
				return RechargeCount != null && _RechargeCountHasVal;
			}
		}
	
	}
}
