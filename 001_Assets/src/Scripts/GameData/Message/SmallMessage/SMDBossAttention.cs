/*
 * Protobuf message pairing a BossId (tag 1) with the list of SMDBossAttentionUser entries (tag 2).
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[global::MessageAttribute(1934)]
	[ProtoContract()]
	public class SMDBossAttention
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
		/// True only once the setter has run, so BossId = 0 still counts; assigning _BossId
		/// directly leaves it false.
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
		[ProtoMember(2, TypeName = "Shark.SMDBossAttentionUser")]
		public List<SMDBossAttentionUser> AttentionUser = new List<SMDBossAttentionUser>();
	}
}
