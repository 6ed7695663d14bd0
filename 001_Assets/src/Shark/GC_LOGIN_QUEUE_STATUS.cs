/*
 * A protobuf-net contract tagged with MessageAttribute 17 that reports a required status and index
 * plus an optional WaitSec. Each field has a HasVal flag that only its setter raises, exposed
 * through a Specified property.
 */
using UnityEngine;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)17)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_LOGIN_QUEUE_STATUS
    {
        private bool statusHasVal;
        public  int _status;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public  int status
        {
            get { return _status; }
            set { _status = value; statusHasVal = true; }
        }
        public bool statusSpecified { get { var ___hasVal = status; return statusHasVal; } }
        private bool indexHasVal;
        /// <summary>
        /// _index is public, but writing it directly skips the flag and leaves indexSpecified
        /// false.
        /// </summary>
        public  int _index;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public  int index
        {
            get { return _index; }
            set { _index = value; indexHasVal = true; }
        }
        public bool indexSpecified { get { var ___hasVal = index; return indexHasVal; } }
        private bool WaitSecHasVal;
        public  int _WaitSec;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public  int WaitSec
        {
            get { return _WaitSec; }
            set { _WaitSec = value; WaitSecHasVal = true; }
        }
        /// <summary>
        /// WaitSecSpecified separates an explicit WaitSec of 0 from one that was never set, since
        /// both read as 0 from the property.
        /// </summary>
        public bool WaitSecSpecified { get { var ___hasVal = WaitSec; return WaitSecHasVal; } }
    }
}
