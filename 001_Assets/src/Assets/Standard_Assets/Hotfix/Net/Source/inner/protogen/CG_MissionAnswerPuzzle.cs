/*
 * Pairs a mission id with an answer id as protobuf fields 1 and 2 under message number 503; each
 * Specified flag turns true once its setter runs, whatever the value.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)503)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_MissionAnswerPuzzle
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
		private bool AnswerIdHasVal;
		public int _AnswerId;
		/// <summary>
		/// The field 2 varint tag byte is 0x10, so an AnswerId of 5 is written as 0x10 0x05.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "AnswerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int AnswerId
		{
			get { return this._AnswerId; }
			set {AnswerIdHasVal = true;  this._AnswerId = value; }
		}
		public bool AnswerIdSpecified
		{
			get { bool ret = ((int)this.AnswerId!=default(int)); return AnswerIdHasVal;  }
		}
	}
}
