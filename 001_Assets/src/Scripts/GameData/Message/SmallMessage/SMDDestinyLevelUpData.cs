/*
 * Describes one element of SMDDestinyData's first list: three optional ints, Id, Level and
 * TotalCount, under tags 1 to 3, each flagged as present when assigned through its property. An
 * element decoded without a given tag keeps 0 for that field and false for its Specified flag.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public partial class SMDDestinyLevelUpData
	{
		public int _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id
		{
			get { return _Id; }
			set
			{
				_Id = value;
				IdHasVal = true;
			}
		}
		public bool IdSpecified
		{
			get { return IdHasVal; }
		}
		internal bool IdHasVal;
		public int _Level;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Level
		{
			get { return _Level; }
			set
			{
				_Level = value;
				LevelHasVal = true;
			}
		}
		public bool LevelSpecified
		{
			get { return LevelHasVal; }
		}
		internal bool LevelHasVal;
		public int _TotalCount;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"TotalCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TotalCount
		{
			get { return _TotalCount; }
			set
			{
				_TotalCount = value;
				TotalCountHasVal = true;
			}
		}
		public bool TotalCountSpecified
		{
			get { return TotalCountHasVal; }
		}
		internal bool TotalCountHasVal;
	}
}
