/*
 * A protobuf-net contract tagged with MessageAttribute 16 that carries two required integers,
 * result and validateresult, a required session string, and two optional integers, QueuePos and
 * WaitSec. Every field records assignment in a private HasVal flag that only its setter sets. The
 * Specified properties expose those flags to protobuf-net, and for session they also require a
 * non-null value. Decoded messages set fields through the same setters, so Specified shows which
 * fields were present.
 */
using UnityEngine;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)16)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_LOGIN_RET
    {
        private bool resultHasVal;
        public  int _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public  int result
        {
            get { return _result; }
            set { _result = value; resultHasVal = true; }
        }
        public bool resultSpecified { get { var ___hasVal = result; return resultHasVal; } }
        private bool validateresultHasVal;
        public  int _validateresult;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public  int validateresult
        {
            get { return _validateresult; }
            set { _validateresult = value; validateresultHasVal = true; }
        }
        public bool validateresultSpecified { get { var ___hasVal = validateresult; return validateresultHasVal; } }
        private bool sessionHasVal;
        public  string _session = default(string);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public  string session
        {
            get { return _session; }
            set { _session = value; sessionHasVal = true; }
        }
        /// <summary>
        /// Assigning session = null raises the flag, but sessionSpecified still returns false.
        /// </summary>
        public bool sessionSpecified { get { return session != null && sessionHasVal; } }
        /// <summary>
        /// QueuePos and WaitSec are optional, so check their Specified flags before trusting a
        /// value of 0.
        /// </summary>
        private bool QueuePosHasVal;
        public  int _QueuePos;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public  int QueuePos
        {
            get { return _QueuePos; }
            set { _QueuePos = value; QueuePosHasVal = true; }
        }
        public bool QueuePosSpecified { get { var ___hasVal = QueuePos; return QueuePosHasVal; } }
        private bool WaitSecHasVal;
        public  int _WaitSec;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public  int WaitSec
        {
            get { return _WaitSec; }
            set { _WaitSec = value; WaitSecHasVal = true; }
        }
        public bool WaitSecSpecified { get { var ___hasVal = WaitSec; return WaitSecHasVal; } }
    }
}
