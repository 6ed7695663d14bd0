/*
 * Carries seven required scalars as protobuf fields 1 to 7 under MessageAttribute 1380: two int
 * counts, two bools, two long times and one int object id. Every property has the same shape. The
 * setter writes the public backing field and raises its private flag, and the Specified property
 * returns that flag. The flags are only ever raised, so a member stays specified once assigned.
 */
using ProtoBuf;

namespace Shark
{
    // 吃鸡游戏中同步
    // 1380_吃鸡游戏中同步
    [global::MessageAttribute(1380)]
    [ProtoContract()]
    public class GC_ChickenLittlePlayingSync
    {
        #region duang
        private bool ChickenNumHasVal;
        /// <summary>
        /// Backing fields are public, so code that writes _ChickenNum directly changes the value
        /// without raising ChickenNumHasVal.
        /// </summary>
        public int _ChickenNum;
        private bool EagleNumHasVal;
        public int _EagleNum;
        private bool IsBattleChickenHasVal;
        /// <summary>
        /// Bools use DataFormat Default and encode as a single varint byte, 0 or 1.
        /// </summary>
        public bool _IsBattleChicken;
        private bool IsEnergyMushroomHasVal;
        public bool _IsEnergyMushroom;
        private bool EnergyMushroomTimeHasVal;
        /// <summary>
        /// The two time members are longs. TwosComplement covers the whole long range, with
        /// negative values taking ten bytes.
        /// </summary>
        public long _EnergyMushroomTime;
        private bool EnergyChickenTimeHasVal;
        public long _EnergyChickenTime;
        private bool EnergyChickenObjIdHasVal;
        public int _EnergyChickenObjId;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ChickenNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ChickenNum
        {
            get { return _ChickenNum; }
            set
            {
                _ChickenNum = value;
                ChickenNumHasVal = true;
            }
        }
        /// <summary>
        /// An int is never null, so the first test always passes and the flag alone decides.
        /// </summary>
        public bool ChickenNumSpecified => (ChickenNum != null) && ChickenNumHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"EagleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int EagleNum
        {
            get { return _EagleNum; }
            set
            {
                _EagleNum = value;
                EagleNumHasVal = true;
            }
        }
        public bool EagleNumSpecified => (EagleNum != null) && EagleNumHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"IsBattleChicken", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsBattleChicken
        {
            get { return _IsBattleChicken; }
            set
            {
                _IsBattleChicken = value;
                IsBattleChickenHasVal = true;
            }
        }
        /// <summary>
        /// The same reduction holds for a bool, so this is IsBattleChickenHasVal.
        /// </summary>
        public bool IsBattleChickenSpecified => (IsBattleChicken != null) && IsBattleChickenHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"IsEnergyMushroom", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsEnergyMushroom
        {
            get { return _IsEnergyMushroom; }
            set
            {
                _IsEnergyMushroom = value;
                IsEnergyMushroomHasVal = true;
            }
        }
        public bool IsEnergyMushroomSpecified => (IsEnergyMushroom != null) && IsEnergyMushroomHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"EnergyMushroomTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long EnergyMushroomTime
        {
            get { return _EnergyMushroomTime; }
            set
            {
                _EnergyMushroomTime = value;
                EnergyMushroomTimeHasVal = true;
            }
        }
        public bool EnergyMushroomTimeSpecified => (EnergyMushroomTime != null) && EnergyMushroomTimeHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"EnergyChickenTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long EnergyChickenTime
        {
            get { return _EnergyChickenTime; }
            set
            {
                _EnergyChickenTime = value;
                EnergyChickenTimeHasVal = true;
            }
        }
        public bool EnergyChickenTimeSpecified => (EnergyChickenTime != null) && EnergyChickenTimeHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"EnergyChickenObjId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int EnergyChickenObjId
        {
            get { return _EnergyChickenObjId; }
            set
            {
                _EnergyChickenObjId = value;
                EnergyChickenObjIdHasVal = true;
            }
        }
        /// <summary>
        /// IsRequired = true on all seven members turns off protobuf-net's skipping of default
        /// values. As a result, an EnergyChickenObjId of 0 or an IsEnergyMushroom of false is not
        /// left out for being the default.
        /// </summary>
        public bool EnergyChickenObjIdSpecified => (EnergyChickenObjId != null) && EnergyChickenObjIdHasVal;
    }
}
