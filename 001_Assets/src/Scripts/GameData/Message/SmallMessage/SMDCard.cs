/*
 * A protobuf-net message for card data: six optional byte-array fields, one repeated int list and
 * one optional int score. Every optional field follows one pattern: a public backing field, a
 * property whose setter raises a HasVal flag, and a Specified property that protobuf-net consults
 * before writing the field. The list has no flag; it is always written from its current contents
 * and starts empty rather than null, so callers can add to it without a null check.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDCard
	{
		public byte[] _m_CardLevels;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"m_CardLevels", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] m_CardLevels
		{
			get { return _m_CardLevels; }
			set
			{
				_m_CardLevels = value;
				// Nothing in this class clears a HasVal flag, so once a field has been assigned it
				// keeps being written.
				m_CardLevelsHasVal = true;
			}
		}
		public bool m_CardLevelsSpecified
		{
			get { return m_CardLevelsHasVal; }
		}
		internal bool m_CardLevelsHasVal;
		/// <summary>
		/// Field 2 has no Specified flag, so an empty list writes nothing. The member is not marked
		/// packed, so each int is written as its own field-2 entry.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"m_Cards", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.int")]
		public List<int> m_Cards = new List<int>();
		public byte[] _m_spChallengeCount;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"m_spChallengeCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] m_spChallengeCount
		{
			get { return _m_spChallengeCount; }
			set
			{
				_m_spChallengeCount = value;
				m_spChallengeCountHasVal = true;
			}
		}
		public bool m_spChallengeCountSpecified
		{
			get { return m_spChallengeCountHasVal; }
		}
		internal bool m_spChallengeCountHasVal;
		public byte[] _m_spExtraPropGearId1;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"m_spExtraPropGearId1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] m_spExtraPropGearId1
		{
			get { return _m_spExtraPropGearId1; }
			set
			{
				_m_spExtraPropGearId1 = value;
				m_spExtraPropGearId1HasVal = true;
			}
		}
		public bool m_spExtraPropGearId1Specified
		{
			get { return m_spExtraPropGearId1HasVal; }
		}
		internal bool m_spExtraPropGearId1HasVal;
		public byte[] _m_spExtraPropGearId2;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"m_spExtraPropGearId2", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] m_spExtraPropGearId2
		{
			get { return _m_spExtraPropGearId2; }
			set
			{
				_m_spExtraPropGearId2 = value;
				m_spExtraPropGearId2HasVal = true;
			}
		}
		public bool m_spExtraPropGearId2Specified
		{
			get { return m_spExtraPropGearId2HasVal; }
		}
		internal bool m_spExtraPropGearId2HasVal;
		public byte[] _m_spStarPower;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"m_spStarPower", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] m_spStarPower
		{
			get { return _m_spStarPower; }
			set
			{
				_m_spStarPower = value;
				m_spStarPowerHasVal = true;
			}
		}
		public bool m_spStarPowerSpecified
		{
			get { return m_spStarPowerHasVal; }
		}
		internal bool m_spStarPowerHasVal;
		public byte[] _m_spState;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"m_spState", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] m_spState
		{
			get { return _m_spState; }
			set
			{
				_m_spState = value;
				m_spStateHasVal = true;
			}
		}
		public bool m_spStateSpecified
		{
			get { return m_spStateHasVal; }
		}
		internal bool m_spStateHasVal;
		/// <summary>
		/// TwosComplement is a plain varint, so a negative score takes ten bytes on the wire.
		/// </summary>
		public int _m_cardScore;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"m_cardScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int m_cardScore
		{
			get { return _m_cardScore; }
			set
			{
				// Writing _m_cardScore directly skips this setter, so m_cardScoreHasVal stays
				// false and the score is not serialized.
				_m_cardScore = value;
				m_cardScoreHasVal = true;
			}
		}
		public bool m_cardScoreSpecified
		{
			get { return m_cardScoreHasVal; }
		}
		internal bool m_cardScoreHasVal;
	}
}
