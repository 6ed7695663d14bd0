/*
 * Protobuf message with two lists of SMDJuHunDataUnit (tags 1 and 3), a single SMDJuHunDataUnit
 * EquipCore at tag 2, three int counters and a long JuHunGuid. Each non-list property sets a
 * private flag in its setter and exposes it through a Specified property. The lists start empty
 * and carry no flag.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[global::MessageAttribute(1942)]
	[ProtoContract()]
	public class SMDJuHunData
	{
		[ProtoMember(1, TypeName = "Shark.SMDJuHunDataUnit")]
		public List<SMDJuHunDataUnit> EquipList = new List<SMDJuHunDataUnit>();
		/// <summary>
		/// Nested message; EquipCoreSpecified needs both an assigned and a non-null value.
		/// </summary>
		[ProtoMember(2, IsRequired = true)]
		public SMDJuHunDataUnit EquipCore
		{
			get
			{
				return _EquipCore;
			}
			set
			{
				_EquipCore = value;
				EquipCoreHasVal = true;
			}
		}
		public bool EquipCoreSpecified
		{
			get
			{
				return EquipCore != null && EquipCoreHasVal;
			}
		}
		private bool EquipCoreHasVal;
		public SMDJuHunDataUnit _EquipCore;
		[ProtoMember(3, TypeName = "Shark.SMDJuHunDataUnit")]
		public List<SMDJuHunDataUnit> JuHunBagList = new List<SMDJuHunDataUnit>();
		/// <summary>
		/// JuHunExp, JuHunStone and JuHunSpar follow the same pattern: the setter sets the flag, so
		/// a 0 assigned explicitly is told apart from a value never assigned.
		/// </summary>
		[ProtoMember(4, IsRequired = true)]
		public int JuHunExp
		{
			get
			{
				return _JuHunExp;
			}
			set
			{
				_JuHunExp = value;
				JuHunExpHasVal = true;
			}
		}
		public bool JuHunExpSpecified
		{
			get
			{
				var _ = JuHunExp;
				return JuHunExpHasVal;
			}
		}
		private bool JuHunExpHasVal;
		public int _JuHunExp;
		[ProtoMember(5, IsRequired = true)]
		public int JuHunStone
		{
			get
			{
				return _JuHunStone;
			}
			set
			{
				_JuHunStone = value;
				JuHunStoneHasVal = true;
			}
		}
		public bool JuHunStoneSpecified
		{
			get
			{
				var _ = JuHunStone;
				return JuHunStoneHasVal;
			}
		}
		private bool JuHunStoneHasVal;
		public int _JuHunStone;
		[ProtoMember(6, IsRequired = true)]
		public int JuHunSpar
		{
			get
			{
				return _JuHunSpar;
			}
			set
			{
				_JuHunSpar = value;
				JuHunSparHasVal = true;
			}
		}
		public bool JuHunSparSpecified
		{
			get
			{
				var _ = JuHunSpar;
				return JuHunSparHasVal;
			}
		}
		private bool JuHunSparHasVal;
		public int _JuHunSpar;
		/// <summary>
		/// Wire tag 7; tag numbers must stay in step with the peer that decodes this message, so
		/// renumbering breaks the exchange.
		/// </summary>
		[ProtoMember(7, IsRequired = true)]
		public long JuHunGuid
		{
			get
			{
				return _JuHunGuid;
			}
			set
			{
				_JuHunGuid = value;
				JuHunGuidHasVal = true;
			}
		}
		public bool JuHunGuidSpecified
		{
			get
			{
				var _ = JuHunGuid;
				return JuHunGuidHasVal;
			}
		}
		private bool JuHunGuidHasVal;
		public long _JuHunGuid;
	}
}
