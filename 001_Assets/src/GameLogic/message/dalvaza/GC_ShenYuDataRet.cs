/*
 * Protobuf contract tagged as message 1651, with fifteen required integers and one repeated
 * integer list. Tags 1 to 8 hold Camp, three colour point totals and four flag counts, the last of
 * them neutral. Tags 9 to 14 hold ShenYuPoint, DailyGetPoint, CaptureFlagCount, KillCount,
 * LastWeekPoint and LastWeekResult, and MaxDayCount takes tag 16. The list ShenYuFengHaoReward
 * fills tag 15. Each integer pairs a private flag, raised only by its setter, with a Specified
 * property that reports the flag.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1651)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ShenYuDataRet
    {

        /// <summary>
        /// Each private HasVal flag below starts false and is only ever set true, by its matching
        /// setter; nothing in this class clears one.
        /// </summary>
        private bool CampHasVal = false;
        /// <summary>
        /// The public backing fields such as _Camp carry no ProtoMember attribute, so the
        /// serializer goes through the properties. Writing _Camp directly leaves CampSpecified
        /// false.
        /// </summary>
        public int _Camp;
        private bool RedPointHasVal = false;
        public int _RedPoint;
        private bool BluePointHasVal = false;
        public int _BluePoint;
        private bool YellowPointHasVal = false;
        public int _YellowPoint;
        private bool RedFlagCountHasVal = false;
        public int _RedFlagCount;
        private bool BlueFlagCountHasVal = false;
        public int _BlueFlagCount;
        private bool YellowFlagCountHasVal = false;
        public int _YellowFlagCount;
        private bool NeutralFlagCountHasVal = false;
        public int _NeutralFlagCount;
        private bool ShenYuPointHasVal = false;
        public int _ShenYuPoint;
        private bool DailyGetPointHasVal = false;
        public int _DailyGetPoint;
        private bool CaptureFlagCountHasVal = false;
        public int _CaptureFlagCount;
        private bool KillCountHasVal = false;
        public int _KillCount;
        private bool LastWeekPointHasVal = false;
        public int _LastWeekPoint;
        private bool LastWeekResultHasVal = false;
        public int _LastWeekResult;
        private bool MaxDayCountHasVal = false;
        public int _MaxDayCount;
        /// <summary>
        /// Tag numbers, not names, identify fields on the wire. Renaming a property leaves the
        /// encoding unchanged, but changing its tag does not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Camp
        {
            get { return _Camp; }
            set { CampHasVal = true; _Camp = value; }
        }
        /// <summary>
        /// CampSpecified, like every Specified property here, has no setter and reads only the
        /// flag, so an assigned Camp of 0 still counts as specified.
        /// </summary>
        public bool CampSpecified { get { int val = Camp; return CampHasVal; } }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"RedPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RedPoint
        {
            get { return _RedPoint; }
            set { RedPointHasVal = true; _RedPoint = value; }
        }
        public bool RedPointSpecified { get { int val = RedPoint; return RedPointHasVal; } }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"BluePoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BluePoint
        {
            get { return _BluePoint; }
            set { BluePointHasVal = true; _BluePoint = value; }
        }
        public bool BluePointSpecified { get { int val = BluePoint; return BluePointHasVal; } }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"YellowPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int YellowPoint
        {
            get { return _YellowPoint; }
            set { YellowPointHasVal = true; _YellowPoint = value; }
        }
        public bool YellowPointSpecified { get { int val = YellowPoint; return YellowPointHasVal; } }
        /// <summary>
        /// Example: setting RedFlagCount = 3 raises RedFlagCountHasVal, while an untouched
        /// BlueFlagCount reads 0 with BlueFlagCountSpecified false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"RedFlagCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RedFlagCount
        {
            get { return _RedFlagCount; }
            set { RedFlagCountHasVal = true; _RedFlagCount = value; }
        }
        public bool RedFlagCountSpecified { get { int val = RedFlagCount; return RedFlagCountHasVal; } }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"BlueFlagCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BlueFlagCount
        {
            get { return _BlueFlagCount; }
            set { BlueFlagCountHasVal = true; _BlueFlagCount = value; }
        }
        public bool BlueFlagCountSpecified { get { int val = BlueFlagCount; return BlueFlagCountHasVal; } }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"YellowFlagCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int YellowFlagCount
        {
            get { return _YellowFlagCount; }
            set { YellowFlagCountHasVal = true; _YellowFlagCount = value; }
        }
        public bool YellowFlagCountSpecified { get { int val = YellowFlagCount; return YellowFlagCountHasVal; } }
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"NeutralFlagCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int NeutralFlagCount
        {
            get { return _NeutralFlagCount; }
            set { NeutralFlagCountHasVal = true; _NeutralFlagCount = value; }
        }
        public bool NeutralFlagCountSpecified { get { int val = NeutralFlagCount; return NeutralFlagCountHasVal; } }
        /// <summary>
        /// ShenYuPoint takes tag 9 here, whereas messages 1654 and 1655 carry a field of the same
        /// name at tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"ShenYuPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShenYuPoint
        {
            get { return _ShenYuPoint; }
            set { ShenYuPointHasVal = true; _ShenYuPoint = value; }
        }
        public bool ShenYuPointSpecified { get { int val = ShenYuPoint; return ShenYuPointHasVal; } }
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"DailyGetPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DailyGetPoint
        {
            get { return _DailyGetPoint; }
            set { DailyGetPointHasVal = true; _DailyGetPoint = value; }
        }
        public bool DailyGetPointSpecified { get { int val = DailyGetPoint; return DailyGetPointHasVal; } }
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"CaptureFlagCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CaptureFlagCount
        {
            get { return _CaptureFlagCount; }
            set { CaptureFlagCountHasVal = true; _CaptureFlagCount = value; }
        }
        public bool CaptureFlagCountSpecified { get { int val = CaptureFlagCount; return CaptureFlagCountHasVal; } }
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"KillCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int KillCount
        {
            get { return _KillCount; }
            set { KillCountHasVal = true; _KillCount = value; }
        }
        public bool KillCountSpecified { get { int val = KillCount; return KillCountHasVal; } }
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"LastWeekPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int LastWeekPoint
        {
            get { return _LastWeekPoint; }
            set { LastWeekPointHasVal = true; _LastWeekPoint = value; }
        }
        public bool LastWeekPointSpecified { get { int val = LastWeekPoint; return LastWeekPointHasVal; } }
        /// <summary>
        /// Encoded as a varint, so values from 0 to 127 take one byte and larger ones take more.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"LastWeekResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int LastWeekResult
        {
            get { return _LastWeekResult; }
            set { LastWeekResultHasVal = true; _LastWeekResult = value; }
        }
        public bool LastWeekResultSpecified { get { int val = LastWeekResult; return LastWeekResultHasVal; } }
        /// <summary>
        /// MaxDayCount takes tag 16, skipping 15, which the list below uses. A tag of 16 or more
        /// needs a two-byte field key, while tags 1 to 15 fit in one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"MaxDayCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MaxDayCount
        {
            get { return _MaxDayCount; }
            set { MaxDayCountHasVal = true; _MaxDayCount = value; }
        }
        public bool MaxDayCountSpecified { get { int val = MaxDayCount; return MaxDayCountHasVal; } }
        /// <summary>
        /// ShenYuFengHaoReward is tag 15, declared last although numbered before MaxDayCount. It
        /// starts empty rather than null and has no Specified flag, so an empty list is the only
        /// sign of no entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, Name = @"ShenYuFengHaoReward", TypeName = "Shark.int", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<int> ShenYuFengHaoReward = new List<int>();
    }

}
