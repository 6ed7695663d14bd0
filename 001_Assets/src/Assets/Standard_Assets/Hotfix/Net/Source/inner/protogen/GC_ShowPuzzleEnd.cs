/*
 * Carries one round config id as protobuf field 1 under message number 505. GC_ShowPuzzleNext uses
 * the same field number for this id and adds MissionId as field 2.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)505)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ShowPuzzleEnd
	{
		private bool MissionRoundConfigIdHasVal;
		public int _MissionRoundConfigId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "MissionRoundConfigId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MissionRoundConfigId
		{
			get { return this._MissionRoundConfigId; }
			set {MissionRoundConfigIdHasVal = true;  this._MissionRoundConfigId = value; }
		}
		public bool MissionRoundConfigIdSpecified
		{
			get { bool ret = ((int)this.MissionRoundConfigId!=default(int)); return MissionRoundConfigIdHasVal;  }
		}
	}
}
