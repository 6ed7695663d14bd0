/*
 * Pairs a required int ActivityId with a repeated RecordList of SMDPrayRecordUnit entries in one
 * protobuf-net message.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace Shark
{
[global::MessageAttribute((ushort)2156)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDPrayRecordData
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
        /// Elements keep the order they are added in, and an empty list puts no tag-2 entries on
        /// the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.SMDPrayRecordUnit")]
        public List<global::Shark.SMDPrayRecordUnit> RecordList = new List<global::Shark.SMDPrayRecordUnit>();

    }
}
