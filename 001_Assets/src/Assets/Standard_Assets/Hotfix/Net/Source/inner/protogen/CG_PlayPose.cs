/*
 * Carries one pose id as protobuf field 1 under message number 484; assigning _PoseId directly
 * skips the flag, so PoseIdSpecified stays false.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)484)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_PlayPose
	{
		private bool PoseIdHasVal;
		public int _PoseId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "PoseId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PoseId
		{
			get { return this._PoseId; }
			set {PoseIdHasVal = true;  this._PoseId = value; }
		}
		public bool PoseIdSpecified
		{
			get { bool ret = ((int)this.PoseId!=default(int)); return PoseIdHasVal;  }
		}
	}
}
