/*
 * Message number 820 carrying one required int, Stage, in protobuf tag 1, with StageSpecified true
 * once the setter has run.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)820)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_XiLianFuBenStage
	{
		private bool StageHasVal;
		public int _Stage;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Stage
		{
			get {return _Stage;}
			set {_Stage = value;
			StageHasVal = true;}
		}
		public bool StageSpecified { get {_ = Stage; return StageHasVal;} }

	}

}
