/*
 * Carries a single int as required protobuf-net field 1 of message number 211;
 * OperateResultIdSpecified turns true after the first assignment through the property.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)211)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_OperateResult
	{
		private bool OperateResultIdHasVal = false;
		public int _OperateResultId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int OperateResultId
		{
			get { return _OperateResultId; }
			set { _OperateResultId = value;OperateResultIdHasVal = true; }
		}
		public bool OperateResultIdSpecified
		{
			get { return (this.OperateResultId != null && OperateResultIdHasVal); }
		}

	}
}
