/*
 * Protobuf message for a boss's first kill: BossId, a long KillTime and the list of
 * SMDBossKillUser entries at tag 3.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[global::MessageAttribute(1933)]
	[ProtoContract()]
	public class SMDBossFirstKillInfo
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
		public long KillTime
		{
			get
			{
				return _KillTime;
			}
			set
			{
				_KillTime = value;
				KillTimeHasVal = true;
			}
		}
		/// <summary>
		/// Reads the flag set by the KillTime setter; writing _KillTime directly bypasses it and
		/// leaves this false.
		/// </summary>
		public bool KillTimeSpecified
		{
			get
			{
				var _ = KillTime;
				return KillTimeHasVal;
			}
		}
		private bool KillTimeHasVal;
		public long _KillTime;
		/// <summary>
		/// Starts as an empty list, so callers can Add without a null check.
		/// </summary>
		[ProtoMember(3, TypeName = "Shark.SMDBossKillUser")]
		public List<SMDBossKillUser> KillUsers = new List<SMDBossKillUser>();
	}
}
