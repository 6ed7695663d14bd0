/*
 * Carries nine scalars as protobuf fields 1 to 9 under MessageAttribute 1375: ints ActivityId,
 * Point, HpPercent and Identity; longs EndTime, BossRelifeTime, KickTime and EnergyMushroomTime;
 * and a bool, IsChickenLittleGaming. Fields 1 to 7 are optional and fields 8 and 9 are required.
 * Each property setter writes its public backing field and raises a private flag, and each
 * Specified property exposes that flag. This lets callers tell an unassigned member from one that
 * holds zero or false.
 */
using ProtoBuf;

namespace Shark
{
    // 开启跨服活动界面
    // 1375_开启跨服活动界面
    [global::MessageAttribute(1375)]
    [ProtoContract()]
    public class GC_KuaFuActivityData
    {
        #region duang
        private bool ActivityIdHasVal;
        /// <summary>
        /// An ActivityId of 0 and an unassigned one look the same by value; ActivityIdSpecified
        /// separates them.
        /// </summary>
        public int _ActivityId;
        private bool PointHasVal;
        public int _Point;
        private bool EndTimeHasVal;
        /// <summary>
        /// Time members are longs, so TwosComplement covers the full 64-bit range. For example, a
        /// value of 300 needs 9 bits and encodes in two varint bytes.
        /// </summary>
        public long _EndTime;
        private bool BossRelifeTimeHasVal;
        public long _BossRelifeTime;
        private bool HpPercentHasVal;
        /// <summary>
        /// HpPercent is a plain int. Nothing in this class clamps it to a percentage range, so 150
        /// or -5 pass through unchanged.
        /// </summary>
        public int _HpPercent;
        private bool KickTimeHasVal;
        public long _KickTime;
        private bool IdentityHasVal;
        public int _Identity;
        private bool EnergyMushroomTimeHasVal;
        public long _EnergyMushroomTime;
        private bool IsChickenLittleGamingHasVal;
        /// <summary>
        /// A bool defaults to false, which matches an unassigned member by value.
        /// IsChickenLittleGamingSpecified tells the two apart.
        /// </summary>
        public bool _IsChickenLittleGaming;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ActivityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ActivityId
        {
            get { return _ActivityId; }
            set
            {
                _ActivityId = value;
                ActivityIdHasVal = true;
            }
        }
        /// <summary>
        /// An int is never null, so the left test always holds and the result is ActivityIdHasVal.
        /// </summary>
        public bool ActivityIdSpecified => (ActivityId != null) && ActivityIdHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Point
        {
            get { return _Point; }
            set
            {
                _Point = value;
                PointHasVal = true;
            }
        }
        public bool PointSpecified => (Point != null) && PointHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                EndTimeHasVal = true;
            }
        }
        public bool EndTimeSpecified => (EndTime != null) && EndTimeHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"BossRelifeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long BossRelifeTime
        {
            get { return _BossRelifeTime; }
            set
            {
                _BossRelifeTime = value;
                BossRelifeTimeHasVal = true;
            }
        }
        public bool BossRelifeTimeSpecified => (BossRelifeTime != null) && BossRelifeTimeHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"HpPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HpPercent
        {
            get { return _HpPercent; }
            set
            {
                _HpPercent = value;
                // Raised on every assignment, including 0, and never lowered, so a later
                // assignment cannot make HpPercentSpecified false again.
                HpPercentHasVal = true;
            }
        }
        public bool HpPercentSpecified => (HpPercent != null) && HpPercentHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"KickTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long KickTime
        {
            get { return _KickTime; }
            set
            {
                _KickTime = value;
                KickTimeHasVal = true;
            }
        }
        public bool KickTimeSpecified => (KickTime != null) && KickTimeHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"Identity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Identity
        {
            get { return _Identity; }
            set
            {
                _Identity = value;
                IdentityHasVal = true;
            }
        }
        public bool IdentitySpecified => (Identity != null) && IdentityHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"EnergyMushroomTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long EnergyMushroomTime
        {
            get { return _EnergyMushroomTime; }
            set
            {
                _EnergyMushroomTime = value;
                EnergyMushroomTimeHasVal = true;
            }
        }
        /// <summary>
        /// Fields 8 and 9 are marked required, which turns off protobuf-net's skipping of default
        /// values, so they are not dropped for holding 0 or false.
        /// </summary>
        public bool EnergyMushroomTimeSpecified => (EnergyMushroomTime != null) && EnergyMushroomTimeHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"IsChickenLittleGaming", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsChickenLittleGaming
        {
            get { return _IsChickenLittleGaming; }
            set
            {
                _IsChickenLittleGaming = value;
                IsChickenLittleGamingHasVal = true;
            }
        }
        /// <summary>
        /// Reduces to IsChickenLittleGamingHasVal, since a bool compared with null is always true.
        /// </summary>
        public bool IsChickenLittleGamingSpecified => (IsChickenLittleGaming != null) && IsChickenLittleGamingHasVal;
    }
}
