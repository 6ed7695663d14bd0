/*
 * Gathers one activity's state in a protobuf-net message: a required int ActivityId, three
 * repeated lists (MissionBonus and TreasureBonus of SMDBonusStatus, ShopBonus of SMDShopStatus)
 * and required ints TreasureTimes and WorldLevel. Scalars record assignment through setter-raised
 * flags; lists start empty and are encoded element by element.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace Shark
{
[global::MessageAttribute((ushort)2147)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDTreasureHuntData
    {
        private bool ActivityIdHasVal = default(bool);
        
        public int _ActivityId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ActivityId
        {
            get { return _ActivityId; }
            set
            {
                _ActivityId = value;
                ActivityIdHasVal = true;
            }
        }
        
        public bool ActivityIdSpecified
        {
            get { var o = this.ActivityId; return ActivityIdHasVal; }
        }

        
        /// <summary>
        /// Shares the SMDBonusStatus element type with TreasureBonus but uses tag 2, so the two
        /// lists stay separate on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.SMDBonusStatus")]
        public List<global::Shark.SMDBonusStatus> MissionBonus = new List<global::Shark.SMDBonusStatus>();

        /// <summary>
        /// Tag 3 sits between the two SMDBonusStatus lists; tags, not declaration order, decide
        /// which list a decoded element joins.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.SMDShopStatus")]
        public List<global::Shark.SMDShopStatus> ShopBonus = new List<global::Shark.SMDShopStatus>();

        [global::ProtoBuf.ProtoMember(4, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.SMDBonusStatus")]
        public List<global::Shark.SMDBonusStatus> TreasureBonus = new List<global::Shark.SMDBonusStatus>();

        /// <summary>
        /// The setter only sets this to true and no member declared here clears it, so once
        /// TreasureTimes is assigned, TreasureTimesSpecified stays true.
        /// </summary>
        private bool TreasureTimesHasVal = default(bool);
        
        public int _TreasureTimes;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int TreasureTimes
        {
            get { return _TreasureTimes; }
            set
            {
                _TreasureTimes = value;
                TreasureTimesHasVal = true;
            }
        }
        
        public bool TreasureTimesSpecified
        {
            get { var o = this.TreasureTimes; return TreasureTimesHasVal; }
        }

        private bool WorldLevelHasVal = default(bool);
        
        public int _WorldLevel;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public int WorldLevel
        {
            get { return _WorldLevel; }
            set
            {
                _WorldLevel = value;
                WorldLevelHasVal = true;
            }
        }
        
        public bool WorldLevelSpecified
        {
            get { var o = this.WorldLevel; return WorldLevelHasVal; }
        }

    }
}
