/*
 * Protobuf message for one record: an int RecordTpye, an int list ItemId, a long OptTime and a
 * list of SMDEquipItem entries.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[global::MessageAttribute(1938)]
	[ProtoContract()]
	public class SMDTreasureRecord
	{
		[ProtoMember(1, IsRequired = true)]
		public int RecordTpye
		{
			get
			{
				return _RecordTpye;
			}
			set
			{
				_RecordTpye = value;
				RecordTpyeHasVal = true;
			}
		}
		/// <summary>
		/// True only after RecordTpye is assigned through the property, so RecordTpye = 0 is
		/// reported as specified.
		/// </summary>
		public bool RecordTpyeSpecified
		{
			get
			{
				var _ = RecordTpye;
				return RecordTpyeHasVal;
			}
		}
		private bool RecordTpyeHasVal;
		public int _RecordTpye;
		[ProtoMember(2, TypeName = "Shark.int")]
		public List<int> ItemId = new List<int>();
		[ProtoMember(3, IsRequired = true)]
		public long OptTime
		{
			get
			{
				return _OptTime;
			}
			set
			{
				_OptTime = value;
				OptTimeHasVal = true;
			}
		}
		public bool OptTimeSpecified
		{
			get
			{
				var _ = OptTime;
				return OptTimeHasVal;
			}
		}
		private bool OptTimeHasVal;
		public long _OptTime;
		/// <summary>
		/// Starts empty; like the ItemId list it has no Specified flag, and an empty list simply
		/// has no entries.
		/// </summary>
		[ProtoMember(4, TypeName = "Shark.SMDEquipItem")]
		public List<SMDEquipItem> EquipItem = new List<SMDEquipItem>();
	}
}
