/*
 * Protobuf message describing one boss: its id, a respawn time, an int Data, a list of
 * SMDBossKillInfo, and nested SMDBossAttention and SMDBossFirstKillInfo messages at tags 5 and 6.
 * Each scalar or message property sets a private flag in its setter. Its Specified property
 * reports that flag to protobuf-net. The Specified properties for nested messages also require a
 * non-null value.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[global::MessageAttribute(1932)]
	[ProtoContract()]
	public class SMDBossData
	{
		[ProtoMember(1, IsRequired = true)]
		public int BossId
		{
			get
			{
				return _BossId;
			}
			set
			{
				_BossId = value;
				BossIdHasVal = true;
			}
		}
		/// <summary>
		/// On a fresh object BossId is 0 and BossIdSpecified is false; after BossId = 0 it turns
		/// true, although the value is unchanged.
		/// </summary>
		public bool BossIdSpecified
		{
			get
			{
				var _ = BossId;
				return BossIdHasVal;
			}
		}
		private bool BossIdHasVal;
		public int _BossId;
		[ProtoMember(2, IsRequired = true)]
		public long RespawnTime
		{
			get
			{
				return _RespawnTime;
			}
			set
			{
				_RespawnTime = value;
				RespawnTimeHasVal = true;
			}
		}
		public bool RespawnTimeSpecified
		{
			get
			{
				var _ = RespawnTime;
				return RespawnTimeHasVal;
			}
		}
		private bool RespawnTimeHasVal;
		public long _RespawnTime;
		[ProtoMember(3, IsRequired = true)]
		public int Data
		{
			get
			{
				return _Data;
			}
			set
			{
				_Data = value;
				DataHasVal = true;
			}
		}
		public bool DataSpecified
		{
			get
			{
				var _ = Data;
				return DataHasVal;
			}
		}
		private bool DataHasVal;
		public int _Data;
		[ProtoMember(4, TypeName = "Shark.SMDBossKillInfo")]
		public List<SMDBossKillInfo> KillInfo = new List<SMDBossKillInfo>();
		[ProtoMember(5, IsRequired = true)]
		public SMDBossAttention AttentionInfo
		{
			get
			{
				return _AttentionInfo;
			}
			set
			{
				_AttentionInfo = value;
				AttentionInfoHasVal = true;
			}
		}
		/// <summary>
		/// False while AttentionInfo is null, even if the setter ran, so a null nested message
		/// reports as unspecified.
		/// </summary>
		public bool AttentionInfoSpecified
		{
			get
			{
				return AttentionInfo != null && AttentionInfoHasVal;
			}
		}
		private bool AttentionInfoHasVal;
		public SMDBossAttention _AttentionInfo;
		[ProtoMember(6, IsRequired = true)]
		public SMDBossFirstKillInfo FirstKillInfo
		{
			get
			{
				return _FirstKillInfo;
			}
			set
			{
				_FirstKillInfo = value;
				FirstKillInfoHasVal = true;
			}
		}
		public bool FirstKillInfoSpecified
		{
			get
			{
				return FirstKillInfo != null && FirstKillInfoHasVal;
			}
		}
		private bool FirstKillInfoHasVal;
		public SMDBossFirstKillInfo _FirstKillInfo;
	}
}
