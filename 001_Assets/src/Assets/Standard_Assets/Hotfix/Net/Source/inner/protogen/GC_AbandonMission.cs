/*
 * Carries one mission id as protobuf field 1 under message number 497, laid out like
 * CG_MissionTimeOutCheck; the Specified flag tracks setter calls, not the value.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)497)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_AbandonMission
	{
		private bool MissionIdHasVal;
		public int _MissionId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "MissionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MissionId
		{
			get { return this._MissionId; }
			set {MissionIdHasVal = true;  this._MissionId = value; }
		}
		public bool MissionIdSpecified
		{
			get { bool ret = ((int)this.MissionId!=default(int)); return MissionIdHasVal;  }
		}
	}
}
