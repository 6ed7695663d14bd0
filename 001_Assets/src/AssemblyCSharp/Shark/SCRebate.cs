/*
 * Defines two protobuf-net contracts: SMDRoleRechargeInfo carries a long Guid, an int Recharge, an
 * int RebatePrice and a list of SMDRechargeNumInfo entries, each of which pairs an ItemId with a
 * Count. Every scalar setter stores its backing field and raises a private flag, and the matching
 * Specified property returns that flag. A value therefore counts as present only once it has been
 * assigned through the property or by the deserializer.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [Message(1917)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDRechargeNumInfo
    {
        public SMDRechargeNumInfo()
        {
        }
		
		/// <summary>
		/// Stays false until the ItemId setter runs, so assigning the public _ItemId field directly
		/// leaves ItemIdSpecified reporting the value as absent.
		/// </summary>
		private bool ItemIdHasVal;
		public int _ItemId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int ItemId
		{
			get { return _ItemId; }
			set 
			{
				_ItemId = value;
				ItemIdHasVal = true;
			}
		}
		public bool ItemIdSpecified { get { var val = ItemId;
return ItemIdHasVal; } }
		
		private bool CountHasVal;
		public int _Count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Count
		{
			get { return _Count; }
			set 
			{
				_Count = value;
				CountHasVal = true;
			}
		}
		public bool CountSpecified { get { var val = Count;
return CountHasVal; } }
    }
    
    
    [Message(1918)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDRoleRechargeInfo
    {
        public SMDRoleRechargeInfo()
        {
        }
		
		private bool GuidHasVal;
		public long _Guid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long Guid
		{
			get { return _Guid; }
			set 
			{
				_Guid = value;
				GuidHasVal = true;
			}
		}
		public bool GuidSpecified { get { var val = Guid;
return GuidHasVal; } }
		
		private bool RechargeHasVal;
		public int _Recharge;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Recharge
		{
			get { return _Recharge; }
			set 
			{
				_Recharge = value;
				RechargeHasVal = true;
			}
		}
		public bool RechargeSpecified { get { var val = Recharge;
return RechargeHasVal; } }
		    
		/// <summary>
		/// Uses tag 4 even though it is declared above tag 3, because protobuf-net identifies
		/// members by tag and not by their order in the class; the list starts empty rather than
		/// null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, TypeName = "Shark.SMDRechargeNumInfo")]
		public List<global::Shark.SMDRechargeNumInfo> RebateItems = new List<global::Shark.SMDRechargeNumInfo>();
		
		private bool RebatePriceHasVal;
		public int _RebatePrice;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int RebatePrice
		{
			get { return _RebatePrice; }
			set 
			{
				_RebatePrice = value;
				RebatePriceHasVal = true;
			}
		}
		public bool RebatePriceSpecified { get { var val = RebatePrice;
return RebatePriceHasVal; } }
    }
}
