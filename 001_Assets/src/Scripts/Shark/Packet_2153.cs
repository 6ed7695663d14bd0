/*
 * Collects per-activity data in a protobuf-net message: required ints ActivityId, RechargeYuanBao
 * and DrawTimes, a repeated list of SMDDrawPrizeRecord in Records, and an int Group. Scalars use
 * setter-raised has-value flags read back by Specified getters; Records starts empty so callers
 * can append straight away.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace Shark
{
[global::MessageAttribute((ushort)2153)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDJuBaoPenData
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

        private bool RechargeYuanBaoHasVal = default(bool);
        
        public int _RechargeYuanBao;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int RechargeYuanBao
        {
            get { return _RechargeYuanBao; }
            set
            {
                _RechargeYuanBao = value;
                RechargeYuanBaoHasVal = true;
            }
        }
        
        public bool RechargeYuanBaoSpecified
        {
            get { var o = this.RechargeYuanBao; return RechargeYuanBaoHasVal; }
        }

        /// <summary>
        /// DrawTimes is not checked against any limit; negative or very large ints are stored as
        /// given.
        /// </summary>
        private bool DrawTimesHasVal = default(bool);
        
        public int _DrawTimes;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int DrawTimes
        {
            get { return _DrawTimes; }
            set
            {
                _DrawTimes = value;
                DrawTimesHasVal = true;
            }
        }
        
        public bool DrawTimesSpecified
        {
            get { var o = this.DrawTimes; return DrawTimesHasVal; }
        }

        
        /// <summary>
        /// Records keeps whatever order its elements are added in; the class neither sorts nor caps
        /// it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.SMDDrawPrizeRecord")]
        public List<global::Shark.SMDDrawPrizeRecord> Records = new List<global::Shark.SMDDrawPrizeRecord>();

        private bool GroupHasVal = default(bool);
        
        public int _Group;
        /// <summary>
        /// Group alone is marked IsRequired = false, so unlike the other scalars the contract
        /// treats it as optional on the wire; GroupSpecified still reports whether it was assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public int Group
        {
            get { return _Group; }
            set
            {
                _Group = value;
                GroupHasVal = true;
            }
        }
        
        public bool GroupSpecified
        {
            get { var o = this.Group; return GroupHasVal; }
        }

    }
}
