/*
 * Carries a round config id and a mission id as protobuf fields 1 and 2 under message number 504.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)504)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ShowPuzzleNext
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
		private bool MissionIdHasVal;
		public int _MissionId;
		/// <summary>
		/// MissionId is field 2 here but field 1 in the mission messages, so bytes from one layout
		/// decode into different members under the other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "MissionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MissionId
		{
			get { return this._MissionId; }
			set {MissionIdHasVal = true;  this._MissionId = value; }
		}
		public bool MissionIdSpecified
		{
			// Returns the setter flag, so a MissionId of 0 that was set explicitly still reports
			// true.
			get { bool ret = ((int)this.MissionId!=default(int)); return MissionIdHasVal;  }
		}
	}
}
