/*
 * Message number 815 carrying one required long, TodayConsumption, in tag 1; because it is a long,
 * it holds totals beyond the int limit of 2,147,483,647.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)815)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_TodayConsumption
	{
		private bool TodayConsumptionHasVal;
		public long _TodayConsumption;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long TodayConsumption
		{
			get {return _TodayConsumption;}
			set {_TodayConsumption = value;
			TodayConsumptionHasVal = true;}
		}
		public bool TodayConsumptionSpecified { get {_ = TodayConsumption; return TodayConsumptionHasVal;} }

	}

}
