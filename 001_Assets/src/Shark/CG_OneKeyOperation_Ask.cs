/*
 * Request message 1791 carrying three required integers, Action, Param1 and Param2, as protobuf
 * fields 1 to 3. Each one has a public backing field, a private flag set by its setter, and a
 * Specified property that returns that flag. A member therefore counts as present only once its
 * property setter has run.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1791)]
    [global::ProtoBuf.ProtoContract]
    public class CG_OneKeyOperation_Ask  {
    
        private bool ActionHasVal;
        public int _Action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Action
        {
            get { return _Action; }
            set { _Action = value;ActionHasVal = true;}
        }
        /// <summary>
        /// Reading Action here does not change the result. A fresh message reports false even
        /// though Action reads as 0.
        /// </summary>
        public bool ActionSpecified
        {
            get
            {
                var _obj = Action;
                return ActionHasVal;
            }
        }

        private bool Param1HasVal;
        public int _Param1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Param1
        {
            get { return _Param1; }
            set { _Param1 = value;Param1HasVal = true;}
        }
        public bool Param1Specified
        {
            get
            {
                var _obj = Param1;
                return Param1HasVal;
            }
        }

        private bool Param2HasVal;
        public int _Param2;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int Param2
        {
            get { return _Param2; }
            set { _Param2 = value;Param2HasVal = true;}
        }
        public bool Param2Specified
        {
            get
            {
                var _obj = Param2;
                return Param2HasVal;
            }
        }

    }
}
