/*
 * Returns Id and Group as protobuf fields 1 and 2, plus a list of SMDRankUnit entries as repeated
 * field 3, under message number 499.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)499)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_RankListRet
	{
		private bool IdHasVal;
		public int _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id
		{
			get { return this._Id; }
			set {IdHasVal = true;  this._Id = value; }
		}
		public bool IdSpecified
		{
			get { bool ret = ((int)this.Id!=default(int)); return IdHasVal;  }
		}
		private bool GroupHasVal;
		public int _Group;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "Group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Group
		{
			get { return this._Group; }
			set {GroupHasVal = true;  this._Group = value; }
		}
		public bool GroupSpecified
		{
			get { bool ret = ((int)this.Group!=default(int)); return GroupHasVal;  }
		}
		/// <summary>
		/// Each list entry is written as its own length-delimited field 3 record, so three units
		/// give three records and an empty list writes none.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDRankUnit", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SMDRankUnit> RankList = new global::System.Collections.Generic.List<SMDRankUnit>();

	}
}
