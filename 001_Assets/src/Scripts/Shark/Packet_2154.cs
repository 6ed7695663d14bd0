/*
 * Describes an activity's time window as a protobuf-net message: a required int BaseActivityId, a
 * required long StartTime and an optional long EndTime, each with a setter-raised has-value flag.
 */
using ProtoBuf;
namespace Shark
{
[global::MessageAttribute((ushort)2154)]
[global::ProtoBuf.ProtoContract()]
    public partial class ActivityTimeInfo
    {
        private bool BaseActivityIdHasVal = default(bool);
        
        public int _BaseActivityId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int BaseActivityId
        {
            get { return _BaseActivityId; }
            set
            {
                _BaseActivityId = value;
                BaseActivityIdHasVal = true;
            }
        }
        
        public bool BaseActivityIdSpecified
        {
            get { var o = this.BaseActivityId; return BaseActivityIdHasVal; }
        }

        private bool StartTimeHasVal = default(bool);
        
        public long _StartTime;
        /// <summary>
        /// No check ties StartTime to EndTime; an EndTime earlier than StartTime is stored
        /// unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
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
        
        public long _EndTime;
        /// <summary>
        /// EndTime is the only member with IsRequired = false; EndTimeSpecified stays false until
        /// EndTime is assigned, which lets a reader tell a missing end from an explicit 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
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
