/*
 * Carries Poses as a single long in protobuf field 1 under message number 485, encoded as a varint
 * of up to ten bytes.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)485)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_UpdatePoses
	{
		private bool PosesHasVal;
		public long _Poses;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Poses", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long Poses
		{
			get { return this._Poses; }
			set {PosesHasVal = true;  this._Poses = value; }
		}
		public bool PosesSpecified
		{
			get { bool ret = ((long)this.Poses!=default(long)); return PosesHasVal;  }
		}
	}
}
