/*
 * Message number 795 carrying two required strings, ret in tag 1 and orderId in tag 2.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)795)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_Recharge_Ret
	{
		private bool retHasVal;
		public string _ret;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public string ret
		{
			get {return _ret;}
			set {_ret = value;
			retHasVal = true;}
		}
		/// <summary>
		/// Both Specified checks return false for a null string, so assigning null through the
		/// setter still reads as unspecified.
		/// </summary>
		public bool retSpecified { get {return ret != null && retHasVal; } }

		private bool orderIdHasVal;
		public string _orderId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public string orderId
		{
			get {return _orderId;}
			set {_orderId = value;
			orderIdHasVal = true;}
		}
		public bool orderIdSpecified { get {return orderId != null && orderIdHasVal; } }

	}

}
