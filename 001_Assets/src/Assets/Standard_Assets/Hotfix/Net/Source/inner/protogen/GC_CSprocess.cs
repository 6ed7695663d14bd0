/*
 * Reports a process as an id, a total count and a current count, as protobuf fields 1 to 3 under
 * message number 501. Each count has its own setter flag.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)501)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_CSprocess
	{
		private bool ProcessIdHasVal;
		public int _ProcessId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ProcessId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ProcessId
		{
			get { return this._ProcessId; }
			set {ProcessIdHasVal = true;  this._ProcessId = value; }
		}
		public bool ProcessIdSpecified
		{
			get { bool ret = ((int)this.ProcessId!=default(int)); return ProcessIdHasVal;  }
		}
		/// <summary>
		/// TotalNum and CurNum arrive as separate varints and nothing here ties one to the other,
		/// so any bound between them, or any handling of a TotalNum of 0, is left to the code that
		/// reads them.
		/// </summary>
		private bool TotalNumHasVal;
		public int _TotalNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "TotalNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TotalNum
		{
			get { return this._TotalNum; }
			set {TotalNumHasVal = true;  this._TotalNum = value; }
		}
		public bool TotalNumSpecified
		{
			get { bool ret = ((int)this.TotalNum!=default(int)); return TotalNumHasVal;  }
		}
		private bool CurNumHasVal;
		public int _CurNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "CurNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CurNum
		{
			get { return this._CurNum; }
			set {CurNumHasVal = true;  this._CurNum = value; }
		}
		public bool CurNumSpecified
		{
			get { bool ret = ((int)this.CurNum!=default(int)); return CurNumHasVal;  }
		}
	}
}
