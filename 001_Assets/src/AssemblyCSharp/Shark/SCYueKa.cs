/*
 * Defines protobuf-net contracts in which SMDRoleYueKaInfo holds a long Guid, an int Recharge and
 * a list of SMDYueKaInfo entries, each with a YueKaId and a RewardNum. Each scalar setter also
 * raises a private flag that its Specified property reports, so a zero that was assigned can be
 * told apart from a field that was never set.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [Message(1919)] //月卡
    [global::ProtoBuf.ProtoContract()]
    public class SMDYueKaInfo
    {
        public SMDYueKaInfo()
        {
        }
		
		private bool YueKaIdHasVal;
		public int _YueKaId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int YueKaId
		{
			get { return _YueKaId; }
			set 
			{
				_YueKaId = value;
				YueKaIdHasVal = true;
			}
		}
		public bool YueKaIdSpecified { get { var val = YueKaId;
return YueKaIdHasVal; } }
		
		private bool RewardNumHasVal;
		public int _RewardNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int RewardNum
		{
			get { return _RewardNum; }
			set 
			{
				_RewardNum = value;
				RewardNumHasVal = true;
			}
		}
		public bool RewardNumSpecified { get { var val = RewardNum;
return RewardNumHasVal; } }
    }
    
    [Message(1920)] //用户月卡信息
    [global::ProtoBuf.ProtoContract()]
    public class SMDRoleYueKaInfo
    {
        public SMDRoleYueKaInfo()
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
		/// Has no Specified flag, so an empty list is the only sign that no entries were set; it is
		/// created here and so is not null on a newly constructed instance.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDYueKaInfo")]
		public List<global::Shark.SMDYueKaInfo> RebateItems = new List<global::Shark.SMDYueKaInfo>();
    }
}
