/*
 * Message number 801 wrapping one required SMDVIPInfo object in tag 1; VipInfoSpecified needs both
 * a setter call and a non-null value.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)801)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_VipLevel
	{
		private bool VipInfoHasVal;
		public SMDVIPInfo _VipInfo;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public SMDVIPInfo VipInfo
		{
			get {return _VipInfo;}
			set {_VipInfo = value;
			VipInfoHasVal = true;}
		}
		public bool VipInfoSpecified { get {return VipInfo != null && VipInfoHasVal;} }

	}

}
