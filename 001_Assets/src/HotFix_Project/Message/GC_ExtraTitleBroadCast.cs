/*
 * Message number 802 with two optional fields, a long lSenderGuid in tag 1 and an int
 * nExtraTitleId in tag 2; neither is required, so either may be absent.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)802)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ExtraTitleBroadCast
	{
		private bool lSenderGuidHasVal;
		public long _lSenderGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public long lSenderGuid
		{
			get {return _lSenderGuid;}
			set {_lSenderGuid = value;
			lSenderGuidHasVal = true;}
		}
		public bool lSenderGuidSpecified { get {_ = lSenderGuid; return lSenderGuidHasVal;} }

		/// <summary>
		/// nExtraTitleIdSpecified is the way to tell an unset title id from one explicitly set to
		/// 0.
		/// </summary>
		private bool nExtraTitleIdHasVal;
		public int _nExtraTitleId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int nExtraTitleId
		{
			get {return _nExtraTitleId;}
			set {_nExtraTitleId = value;
			nExtraTitleIdHasVal = true;}
		}
		public bool nExtraTitleIdSpecified { get {_ = nExtraTitleId; return nExtraTitleIdHasVal;} }

	}

}
