/*
 * Asks by Id and Group as protobuf fields 1 and 2 under message number 498; these fields and
 * numbers match GC_RankListRet, which adds a list.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)498)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_RankListAsk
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
		/// <summary>
		/// Group is tracked separately from Id, so setting only Id leaves GroupSpecified false.
		/// </summary>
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
	}
}
