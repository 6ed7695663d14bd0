/*
 * Message body combining an optional nested SMDPaintingRewData, optional ints Level and Type, and
 * four repeated int lists. Scalars and the nested value count as present only after their setters
 * run, and the nested value must also be non-null. The lists start empty, and an empty list adds
 * nothing to the encoding.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace Shark
{
	[Message(1499)]
	[ProtoContract]
	public class GC_GetPaintingReward
	{
		private bool PaintingRewDataHasVal = false;
		public SMDPaintingRewData _PaintingRewData;
		[ProtoMember(1, IsRequired = false)]
		public SMDPaintingRewData PaintingRewData
		{
			get { return _PaintingRewData; }
			set { _PaintingRewData = value;PaintingRewDataHasVal = true; }
		}
		public bool PaintingRewDataSpecified { get { return PaintingRewData != null && PaintingRewDataHasVal;} }
		private bool LevelHasVal = false;
		public int _Level;
		[ProtoMember(2, IsRequired = false)]
		public int Level
		{
			get { return _Level; }
			set { _Level = value;LevelHasVal = true; }
		}
		public bool LevelSpecified { get { int __dummy = this.Level;return LevelHasVal; } }
		private bool TypeHasVal = false;
		public int _Type;
		[ProtoMember(3, IsRequired = false)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value;TypeHasVal = true; }
		}
		public bool TypeSpecified { get { int __dummy = this.Type;return TypeHasVal; } }
		/// <summary>
		/// DataFormat.Default encodes each int as a plain varint, so a negative entry takes ten
		/// bytes.
		/// </summary>
		[ProtoMember(4, TypeName = "Shark.int", DataFormat = DataFormat.Default)]
		public List<int> RewardLevelList = new List<int>();
		[ProtoMember(5, TypeName = "Shark.int", DataFormat = DataFormat.Default)]
		public List<int> PayRewardLevelList = new List<int>();
		/// <summary>
		/// ItemIdList and ItemNumList are independent lists, and this class does not check that
		/// their lengths match.
		/// </summary>
		[ProtoMember(6, TypeName = "Shark.int", DataFormat = DataFormat.Default)]
		public List<int> ItemIdList = new List<int>();
		[ProtoMember(7, TypeName = "Shark.int", DataFormat = DataFormat.Default)]
		public List<int> ItemNumList = new List<int>();
	}
}
