/*
 * Defines a seven-field protobuf-net message: required ints ActivityId, BaseId, WorldLv, Kind and
 * Group, then required longs StartTime and EndTime at tags 6 and 7. Every member follows one
 * pattern, a public backing field, a setter that stores the value and raises a private flag, and a
 * Specified getter that returns the flag, so each can report whether it was ever assigned.
 */
using ProtoBuf;
namespace Shark
{
[global::MessageAttribute((ushort)2158)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDActivityTrigger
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
        /// BaseId is distinct from ActivityId and both are required; nothing here checks that
        /// either is non-zero.
        /// </summary>
        private bool BaseIdHasVal = default(bool);
        
        public int _BaseId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int BaseId
        {
            get { return _BaseId; }
            set
            {
                _BaseId = value;
                BaseIdHasVal = true;
            }
        }
        
        public bool BaseIdSpecified
        {
            get { var o = this.BaseId; return BaseIdHasVal; }
        }

        private bool WorldLvHasVal = default(bool);
        
        /// <summary>
        /// Example: a new instance has WorldLv 0 and WorldLvSpecified false; setting WorldLv = 0
        /// leaves the value 0 but makes WorldLvSpecified true.
        /// </summary>
        public int _WorldLv;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int WorldLv
        {
            get { return _WorldLv; }
            set
            {
                _WorldLv = value;
                WorldLvHasVal = true;
            }
        }
        
        public bool WorldLvSpecified
        {
            get { var o = this.WorldLv; return WorldLvHasVal; }
        }

        /// <summary>
        /// Kind is a bare int; the class gives it no enumeration or allowed range.
        /// </summary>
        private bool KindHasVal = default(bool);
        
        public int _Kind;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int Kind
        {
            get { return _Kind; }
            set
            {
                _Kind = value;
                KindHasVal = true;
            }
        }
        
        public bool KindSpecified
        {
            get { var o = this.Kind; return KindHasVal; }
        }

        private bool GroupHasVal = default(bool);
        
        /// <summary>
        /// Group is required here at tag 5, while SMDJuBaoPenData marks its Group optional; the two
        /// are unrelated fields in separate contracts.
        /// </summary>
        public int _Group;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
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

        private bool StartTimeHasVal = default(bool);
        
        /// <summary>
        /// StartTime and EndTime are 64-bit longs with no ordering check, so an EndTime below
        /// StartTime is stored unchanged.
        /// </summary>
        public long _StartTime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public long StartTime
        {
            get { return _StartTime; }
            set
            {
                _StartTime = value;
                StartTimeHasVal = true;
            }
        }
        
        public bool StartTimeSpecified
        {
            get { var o = this.StartTime; return StartTimeHasVal; }
        }

        private bool EndTimeHasVal = default(bool);
        
        /// <summary>
        /// Tag 7 is the highest used here; a new member needs tag 8 or above to avoid clashing with
        /// an existing key.
        /// </summary>
        public long _EndTime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public long EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                EndTimeHasVal = true;
            }
        }
        
        public bool EndTimeSpecified
        {
            get { var o = this.EndTime; return EndTimeHasVal; }
        }

    }
}
