/*
 * Protobuf-net pair of required ints, Id under tag 1 and Level under tag 2; each setter also
 * raises a private flag recording that the value was assigned.
 */
using ProtoBuf;

namespace Shark
{
	// 神识单元
	[global::ProtoBuf.ProtoContract()]
	public class SMDShenShiUnit
	{
		private bool IdHasVal;
		public int _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get {return _Id;}
			set {_Id = value;
			IdHasVal = true;}
		}
		/// <summary>
		/// The read of Id is discarded, so only IdHasVal decides the result.
		/// </summary>
		public bool IdSpecified { get {_ = Id; return IdHasVal;} }

		private bool LevelHasVal;
		public int _Level;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Level
		{
			get {return _Level;}
			set {_Level = value;
			LevelHasVal = true;}
		}
		public bool LevelSpecified { get {_ = Level; return LevelHasVal;} }
	}
}
