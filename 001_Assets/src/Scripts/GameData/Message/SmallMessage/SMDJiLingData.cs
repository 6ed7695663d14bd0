/*
 * Aggregates a protobuf-net message of seven optional scalars under tags 1 to 7, four repeated
 * lists under tags 8 to 11 and one optional nested message under tag 12. The scalars and the
 * nested message set a flag in their setter, and a read-only Specified property reports it. The
 * lists have no flag and are created empty, so decoding appends to them and an empty list writes
 * nothing. The first five scalars are ints; GetRewardTime and LastRewTime are longs.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDJiLingData
	{
		public int _JingJieLevel;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"JingJieLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int JingJieLevel
		{
			get { return _JingJieLevel; }
			set
			{
				_JingJieLevel = value;
				JingJieLevelHasVal = true;
			}
		}
		public bool JingJieLevelSpecified
		{
			get { return JingJieLevelHasVal; }
		}
		internal bool JingJieLevelHasVal;
		public int _DestinyLevel;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"DestinyLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DestinyLevel
		{
			get { return _DestinyLevel; }
			set
			{
				_DestinyLevel = value;
				DestinyLevelHasVal = true;
			}
		}
		public bool DestinyLevelSpecified
		{
			get { return DestinyLevelHasVal; }
		}
		internal bool DestinyLevelHasVal;
		/// <summary>
		/// Nothing here bounds or scales JiLingAttrPercent, so any int that is received is stored
		/// as is.
		/// </summary>
		public int _JiLingAttrPercent;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"JiLingAttrPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int JiLingAttrPercent
		{
			get { return _JiLingAttrPercent; }
			set
			{
				_JiLingAttrPercent = value;
				JiLingAttrPercentHasVal = true;
			}
		}
		public bool JiLingAttrPercentSpecified
		{
			get { return JiLingAttrPercentHasVal; }
		}
		internal bool JiLingAttrPercentHasVal;
		/// <summary>
		/// CcurTreasureSceneId and NextTreasureSceneId are separate tags 4 and 5; nothing here ties
		/// one to the other, so a message may carry either one without the other.
		/// </summary>
		public int _CcurTreasureSceneId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"CcurTreasureSceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CcurTreasureSceneId
		{
			get { return _CcurTreasureSceneId; }
			set
			{
				_CcurTreasureSceneId = value;
				CcurTreasureSceneIdHasVal = true;
			}
		}
		public bool CcurTreasureSceneIdSpecified
		{
			get { return CcurTreasureSceneIdHasVal; }
		}
		internal bool CcurTreasureSceneIdHasVal;
		public int _NextTreasureSceneId;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"NextTreasureSceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int NextTreasureSceneId
		{
			get { return _NextTreasureSceneId; }
			set
			{
				_NextTreasureSceneId = value;
				NextTreasureSceneIdHasVal = true;
			}
		}
		public bool NextTreasureSceneIdSpecified
		{
			get { return NextTreasureSceneIdHasVal; }
		}
		internal bool NextTreasureSceneIdHasVal;
		/// <summary>
		/// GetRewardTime and LastRewTime are longs, unlike the ints before them; reading them into
		/// an int truncates any value above 2147483647.
		/// </summary>
		public long _GetRewardTime;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"GetRewardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long GetRewardTime
		{
			get { return _GetRewardTime; }
			set
			{
				_GetRewardTime = value;
				GetRewardTimeHasVal = true;
			}
		}
		public bool GetRewardTimeSpecified
		{
			get { return GetRewardTimeHasVal; }
		}
		internal bool GetRewardTimeHasVal;
		public long _LastRewTime;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"LastRewTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long LastRewTime
		{
			get { return _LastRewTime; }
			set
			{
				_LastRewTime = value;
				LastRewTimeHasVal = true;
			}
		}
		public bool LastRewTimeSpecified
		{
			get { return LastRewTimeHasVal; }
		}
		internal bool LastRewTimeHasVal;
		/// <summary>
		/// Each SMDJiLingBagUnit element is encoded as its own length-delimited entry under tag 8;
		/// elements with the same Id are kept as separate entries, not merged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, Name=@"JiLingBagList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDJiLingBagUnit")]
		public List<SMDJiLingBagUnit> JiLingBagList = new List<SMDJiLingBagUnit>();
		/// <summary>
		/// PlayList and TreasureRewardList are unpacked repeated ints, so a list of three values
		/// writes three separate tag-plus-varint pairs.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, Name=@"PlayList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.int")]
		public List<int> PlayList = new List<int>();
		[global::ProtoBuf.ProtoMember(10, Name=@"TreasureRewardList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.int")]
		public List<int> TreasureRewardList = new List<int>();
		[global::ProtoBuf.ProtoMember(11, Name=@"QiLingDataList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDQiLingLevelData")]
		public List<SMDQiLingLevelData> QiLingDataList = new List<SMDQiLingLevelData>();
		/// <summary>
		/// The backing field starts null, so WuHunJiLingData returns null on a fresh instance or on
		/// one decoded without tag 12; check WuHunJiLingDataSpecified or null before using it.
		/// </summary>
		public SMDWuHunJiLingData _WuHunJiLingData;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"WuHunJiLingData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDWuHunJiLingData WuHunJiLingData
		{
			get { return _WuHunJiLingData; }
			set
			{
				_WuHunJiLingData = value;
				WuHunJiLingDataHasVal = true;
			}
		}
		public bool WuHunJiLingDataSpecified
		{
			get { return WuHunJiLingDataHasVal; }
		}
		internal bool WuHunJiLingDataHasVal;
	}
}
