/*
 * A protobuf-net contract tagged with MessageAttribute 14 that carries a required integer
 * CommandId and up to three optional parameters: two ints and one long. Every field tracks
 * assignment with a HasVal flag that only its property setter sets. Its Specified property returns
 * that flag, so an unassigned parameter reads as 0 but is still reported as absent.
 */
using UnityEngine;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)14)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_GMCommand
    {
        private bool CommandIdHasVal;
        public  int _CommandId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public  int CommandId
        {
            get { return _CommandId; }
            set { _CommandId = value; CommandIdHasVal = true; }
        }
        public bool CommandIdSpecified { get { var ___hasVal = CommandId; return CommandIdHasVal; } }
        private bool Param1HasVal;
        public  int _Param1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public  int Param1
        {
            get { return _Param1; }
            set { _Param1 = value; Param1HasVal = true; }
        }
        /// <summary>
        /// Param1Specified lets a reader tell an explicit Param1 of 0 apart from one that was never
        /// set.
        /// </summary>
        public bool Param1Specified { get { var ___hasVal = Param1; return Param1HasVal; } }
        private bool Param2HasVal;
        public  int _Param2;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public  int Param2
        {
            get { return _Param2; }
            set { _Param2 = value; Param2HasVal = true; }
        }
        public bool Param2Specified { get { var ___hasVal = Param2; return Param2HasVal; } }
        private bool Param3HasVal;
        /// <summary>
        /// Unlike the other parameters, Param3 is 64-bit, so it can hold values beyond the int
        /// range.
        /// </summary>
        public  long _Param3;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public  long Param3
        {
            get { return _Param3; }
            set { _Param3 = value; Param3HasVal = true; }
        }
        public bool Param3Specified { get { var ___hasVal = Param3; return Param3HasVal; } }
    }
}
