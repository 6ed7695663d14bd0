/*
 * Protobuf-net contract, marked with MessageAttribute 57, carrying a required int objId at tag 1,
 * a repeated long ownerList at tag 2, a repeated int delIndexs at tag 3 and an optional long
 * pickupGuid at tag 4.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(57)]
    [ProtoBuf.ProtoContract()]
    public class GC_UpdateDropItem {
        [ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
        public List<long> ownerList = new List<long>();
        [ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
        public List<int> delIndexs = new List<int>();
        private bool objIdHasVal = false;
        public int _objId = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int objId
        {
            get { return _objId; }
            set {
                _objId = value;
                objIdHasVal = true;
            }
        }
        public bool objIdSpecified { get { { var _ = objId; } return objIdHasVal;} }
        /// <summary>
        /// pickupGuid is the only optional member. On a message where it was never set,
        /// pickupGuidSpecified is false and the value reads 0.
        /// </summary>
        private bool pickupGuidHasVal = false;
        public long _pickupGuid = default(long);
        [ProtoBuf.ProtoMember(4, IsRequired = false)]
        public long pickupGuid
        {
            get { return _pickupGuid; }
            set {
                _pickupGuid = value;
                pickupGuidHasVal = true;
            }
        }
        public bool pickupGuidSpecified { get { { var _ = pickupGuid; } return pickupGuidHasVal;} }
    }
}
