/*
 * Server-to-client message with seven required scalar fields and one required object. Exp is a
 * long at tag 1. OldLvl, OCMinute, PurpleEquipCount, OrangeEquipCount, DevourCount and NowLvl are
 * ints at tags 2 to 7, and RewardInfo is an SMDOfflineReward at tag 8. Each property's setter
 * stores the value and raises a private flag. The scalar Specified properties return that flag
 * alone, while RewardInfoSpecified also requires a non-null value.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    [MessageAttribute((UInt16)664)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_OfflineReward
    {
        public GC_OfflineReward() {}
        
        /// <summary>
        /// A long; a new instance holds 0L with ExpSpecified false until the Exp setter runs.
        /// </summary>
        private bool ExpHasVal = false;
        public long _Exp = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long Exp
        {
            get { return _Exp; }
            set {
                  _Exp = value;
                  ExpHasVal = true;
            }
        }
        
        public bool ExpSpecified
        {
            get { var dummy = Exp; return ExpHasVal; }
        }
        /// <summary>
        /// An int at tag 2; its flag is raised only through the OldLvl setter.
        /// </summary>
        private bool OldLvlHasVal = false;
        public int _OldLvl = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int OldLvl
        {
            get { return _OldLvl; }
            set {
                  _OldLvl = value;
                  OldLvlHasVal = true;
            }
        }
        
        public bool OldLvlSpecified
        {
            get { var dummy = OldLvl; return OldLvlHasVal; }
        }
        /// <summary>
        /// An int at tag 3 that follows the same flag rule; writing _OCMinute directly leaves
        /// OCMinuteSpecified false.
        /// </summary>
        private bool OCMinuteHasVal = false;
        public int _OCMinute = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int OCMinute
        {
            get { return _OCMinute; }
            set {
                  _OCMinute = value;
                  OCMinuteHasVal = true;
            }
        }
        
        public bool OCMinuteSpecified
        {
            get { var dummy = OCMinute; return OCMinuteHasVal; }
        }
        /// <summary>
        /// An int count at tag 4, with a flag raised only by its setter.
        /// </summary>
        private bool PurpleEquipCountHasVal = false;
        public int _PurpleEquipCount = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int PurpleEquipCount
        {
            get { return _PurpleEquipCount; }
            set {
                  _PurpleEquipCount = value;
                  PurpleEquipCountHasVal = true;
            }
        }
        
        public bool PurpleEquipCountSpecified
        {
            get { var dummy = PurpleEquipCount; return PurpleEquipCountHasVal; }
        }
        /// <summary>
        /// An int count at tag 5 that follows the same rule as PurpleEquipCount.
        /// </summary>
        private bool OrangeEquipCountHasVal = false;
        public int _OrangeEquipCount = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int OrangeEquipCount
        {
            get { return _OrangeEquipCount; }
            set {
                  _OrangeEquipCount = value;
                  OrangeEquipCountHasVal = true;
            }
        }
        
        public bool OrangeEquipCountSpecified
        {
            get { var dummy = OrangeEquipCount; return OrangeEquipCountHasVal; }
        }
        /// <summary>
        /// An int at tag 6; DevourCountSpecified stays false until the setter runs.
        /// </summary>
        private bool DevourCountHasVal = false;
        public int _DevourCount = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public int DevourCount
        {
            get { return _DevourCount; }
            set {
                  _DevourCount = value;
                  DevourCountHasVal = true;
            }
        }
        
        public bool DevourCountSpecified
        {
            get { var dummy = DevourCount; return DevourCountHasVal; }
        }
        /// <summary>
        /// An int at tag 7, paired by name with OldLvl at tag 2; the two are independent fields
        /// with their own flags.
        /// </summary>
        private bool NowLvlHasVal = false;
        public int _NowLvl = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public int NowLvl
        {
            get { return _NowLvl; }
            set {
                  _NowLvl = value;
                  NowLvlHasVal = true;
            }
        }
        
        public bool NowLvlSpecified
        {
            get { var dummy = NowLvl; return NowLvlHasVal; }
        }
        /// <summary>
        /// This field has no default initializer, so _RewardInfo starts as null.
        /// </summary>
        private bool RewardInfoHasVal = false;
        public SMDOfflineReward _RewardInfo;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
        public SMDOfflineReward RewardInfo
        {
            get { return _RewardInfo; }
            set {
                  _RewardInfo = value;
                  RewardInfoHasVal = true;
            }
        }
        
        public bool RewardInfoSpecified
        {
            // Requires both a non-null value and a setter call, so assigning null through
            // RewardInfo still leaves RewardInfoSpecified false.
            get { return RewardInfo != null && RewardInfoHasVal; }
        }
    }
}
